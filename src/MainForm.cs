/*
 * Hosts the login panel and the main working panel in one window and swaps them: an approved login
 * hides the login panel and shows the main panel, while a logout discards the main panel, builds a
 * fresh hidden one and shows the login panel again. Window bounds are read from the user
 * configuration at start and written back on close. The form's AutoScrollMinSize follows whichever
 * panel is showing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using DentoriKun.Properties;
using System.Drawing.Imaging;

namespace DentoriKun
{
    public class MainForm : Form
    {
        private Dictionary<string, Control> childPanels;

        #region 重複起動防止
        const string mutex_name_of_multiple_launch_stoppper = @"Local\Mutex-of-DentoriKun-Disable-Multiple-Launch";
        const string window_handle_of_already_opened_window = @"Local\Shared-Window-Handle-of-DentoriKun-MainWindow";
        System.Threading.Mutex multi_launch_stopper;

        #endregion
        MainPanel mainPanel;

        #region 

        public MainForm()
        {
            if (!DisableMultiInstance()) return;

            InitializeComponent();
            
            // The saved bounds sit under the same three keys that MainForm_FormClosing writes, so
            // the node is null until a close has stored them.
            var rect_node = UserConfiguration.Config[
                "MainWindow",
                "Location", 
                "Rect"];

            if (rect_node != null)
            {
                this.SuspendLayout();
                var rect = rect_node.Rect;
                if (rect != null)
                {
                    // A manual start position is needed, or Windows Forms picks its own location
                    // and ignores the restored bounds.
                    StartPosition = FormStartPosition.Manual;
                    DesktopBounds = rect.Value;
                }
                this.ResumeLayout(true);
            }

            // Must follow InitializeComponent, because CreateMainPanel reads loginPanel1.TabIndex
            // and stores loginPanel1 in childPanels.
            CreateMainPanel();

            // The shared viewer must exist before any MainPanel.Closing call, since that method
            // sets its URL.
            ImageViewer.Viewer = new ImageViewer();
            loginPanel1.Dock = DockStyle.Fill;
            // The form scrolls instead of being squeezed below the login panel's 555 x 333
            // minimum.
            this.AutoScrollMinSize = loginPanel1.MinimumSize;
            loginPanel1.Visible = true;
        }

        public static string GetVersionString()
        {
            var asm = System.Reflection.Assembly.GetExecutingAssembly();
            var ver = FileVersionInfo.GetVersionInfo(asm.Location);
            return string.Format("Ver  {0}.{1}.{2}", ver.ProductMajorPart, ver.ProductMinorPart, ver.ProductBuildPart);
        }

        /// <summary>
        /// Runs at start and on every logout; an existing panel is closed and disposed first, so
        /// each login gets a fresh panel, and childPanels is rebuilt to point at the new instance.
        /// </summary>
        private MainPanel CreateMainPanel()
        {
            if (mainPanel != null)
            {
                mainPanel.Closing();
                mainPanel.Dispose();
            }
            mainPanel = new MainPanel();
            childPanels = new Dictionary<string, Control>()
			{
				{"Login",loginPanel1},
				{"MainPanel",mainPanel}
			};
            // 
            // MainPanel
            // 
            mainPanel.TabIndex = loginPanel1.TabIndex + 1;
            mainPanel.BackColor = System.Drawing.Color.White;
            mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            mainPanel.Location = new System.Drawing.Point(0, 0);
            mainPanel.AutoScrollMinSize = new System.Drawing.Size(1170, 470);
            mainPanel.Name = "MainPanel";
            mainPanel.Visible = false;
            mainPanel.Logout += Logout_process;
            mainPanel.MinimumSizeChanged += MainPanel_MinimumSizeChanged;
            this.Controls.Add(mainPanel);

            return mainPanel;
        }

        /// <summary>
        /// MainPanel raises this after switching subpanels, so the form's scroll limit tracks the
        /// subpanel now on show.
        /// </summary>
        private void MainPanel_MinimumSizeChanged(object sender, EventArgs e)
        {
            this.AutoScrollMinSize = mainPanel.MinimumSize;
        }

        /// <summary>
        /// Subpanels are closed before the bounds are stored and saved, so the next start restores
        /// this size and place.
        /// </summary>
        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            mainPanel.Closing();

            UserConfiguration.Config[
                    "MainWindow",
                    "Location",
                    "Rect"] = new RectObject() { Rect = this.DesktopBounds };

            UserConfiguration.Config.Save();

        }


        #endregion

        #region 

        public bool DisableMultiInstance()
        {
            return true;
        }

        public void Release()
        {
            try
            {
                if (multi_launch_stopper != null)
                {
                    multi_launch_stopper.ReleaseMutex();
                    multi_launch_stopper.Close();
                }
            }
            catch { }
        }

        #endregion

        #region 

        /// <summary>
        /// Showing the main panel raises its VisibleChanged, which enables the menu and opens the
        /// 取引管理 panel.
        /// </summary>
        private void loginPanel1_LoginApproved(object sender, EventArgs e)
        {
            childPanels["Login"].Visible = false;
            this.AutoScrollMinSize = childPanels["MainPanel"].MinimumSize;
            childPanels["MainPanel"].Visible = true;
        }

        /// <summary>
        /// The panel from CreateMainPanel is already hidden; the scroll limit is switched back
        /// before the login panel is shown.
        /// </summary>
        private void Logout_process(object sender, EventArgs e)
        {
            CreateMainPanel();
            childPanels["MainPanel"].Visible = false;
            this.AutoScrollMinSize = childPanels["Login"].MinimumSize;
            childPanels["Login"].Visible = true;
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private LoginPanel loginPanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.loginPanel1 = new DentoriKun.LoginPanel();
            this.SuspendLayout();
            // 
            // loginPanel1
            // 
            this.loginPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.loginPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginPanel1.Location = new System.Drawing.Point(0, 0);
            this.loginPanel1.MinimumSize = new System.Drawing.Size(555, 333);
            this.loginPanel1.Name = "loginPanel1";
            this.loginPanel1.Size = new System.Drawing.Size(1284, 561);
            this.loginPanel1.TabIndex = 0;
            this.loginPanel1.LoginApproved += new System.EventHandler<System.EventArgs>(this.loginPanel1_LoginApproved);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.ClientSize = new System.Drawing.Size(1284, 561);
            this.Controls.Add(this.loginPanel1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "でんとりくん　簡単！電子取引データ保存対策";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
