/*
 * A side menu that holds five check-box buttons, each mapped to a menu item, and keeps exactly one
 * of them checked. A click first asks the main panel whether leaving is allowed, and for logout
 * also asks the user to confirm. Only then is the clicked box checked and the others cleared. A
 * box that becomes checked raises SelectionChanged with its mapped item. SetMainPanel must be
 * called before the first click, because ButtonClicked calls the panel directly.
 */
namespace DentoriKun
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class MenuPane : UserControl
    {
        public MenuPane()
        {
            InitializeComponent();
            this.labelVersion.Text = MainForm.GetVersionString();
            // Both handlers look up the sender here, so any box wired to them must be in this map.
            this.buttonDic = new Dictionary<Control, SelectedMenuItem>()
            {
                {this.gradationCheckBox1, SelectedMenuItem.TRADESELECT},
                {this.gradationCheckBox2, SelectedMenuItem.SEARCH},
                {this.gradationCheckBox3, SelectedMenuItem.IMPORT},
                {this.gradationCheckBox4, SelectedMenuItem.PASSWORD},
                {this.gradationCheckBox5, SelectedMenuItem.LOGOUT },
            };
        }

        public void SetMainPanel(MainPanel panel)
        {
            this._mainPanel = panel;
        }

        [Description("選択状態が変化した")]
        [Browsable(true)]
        public event MenuEventHandler SelectionChanged;

        private void ButtonClicked(object sender, EventArgs e)
        {
            if (!this._mainPanel.AskLeave())
            {
                return;
            }
            // Only an OK result lets logout go ahead; any other answer leaves the current
            // selection as it is.
            if (this.buttonDic.ContainsKey(sender as Control) 
                && this.buttonDic[sender as Control] == SelectedMenuItem.LOGOUT 
                && CustomMessageBox.Show(this, "ログアウトしますか？", "ログアウトの確認", CustomMBButtons.ExecuteCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) != DialogResult.OK)
            {
                return;
            }
            // Setting Checked to the value it already has raises no CheckedChanged. So if trade
            // was checked and is clicked again, no event fires on its own, and it is raised by
            // hand below. Re-clicking any other checked item raises nothing.
            bool firstChecked = this.gradationCheckBox1.Checked;
            foreach (var pair in this.buttonDic) 
            {
                if ((pair.Key as CheckBox).Checked)
                    this.previousChecked = pair.Key;
                (pair.Key as CheckBox).Checked = sender as Control == pair.Key;
            }
            if (firstChecked && this.gradationCheckBox1.Checked)
            {
                this.CheckedChanged(sender, e);
            }
        }

        private void CheckedChanged(object sender, EventArgs e)
        {
            var cbox = sender as CheckBox;
            // Boxes being unchecked in the loop also land here and are ignored, so each click
            // reports only the newly checked item.
            if (cbox != null && cbox.Checked && !this.restoring)
            {
                SelectionChanged?.Invoke(this, new MenuSelectionArgs(this.buttonDic[cbox]));
            }
        }

        /// <summary>
        /// Checks again the item that was checked before the last click, without raising
        /// SelectionChanged; for a selection the main panel refused.
        /// </summary>
        public void RestoreSelection()
        {
            this.restoring = true;
            foreach (var pair in this.buttonDic)
            {
                (pair.Key as CheckBox).Checked = pair.Key == this.previousChecked;
            }
            this.restoring = false;
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナによって生成されたコード

        /// <summary>
        /// The trade box starts checked before its handlers are attached, so no SelectionChanged
        /// fires for that first state.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MenuPane));
            this.pictureBox1 = new PictureBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.virticalGradationLine1 = new DentoriKun.VirticalGradationLine();
            this.gradationCheckBox5 = new DentoriKun.GradationCheckBox();
            this.gradationCheckBox4 = new DentoriKun.GradationCheckBox();
            this.lineControl2 = new LineControl();
            this.gradationCheckBox3 = new DentoriKun.GradationCheckBox();
            this.gradationCheckBox2 = new DentoriKun.GradationCheckBox();
            this.gradationCheckBox1 = new DentoriKun.GradationCheckBox();
            this.lineControl1 = new DentoriKun.LineControl();

            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = ImageLayout.None;
            
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(20,14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(230,53);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelVersion.ForeColor = System.Drawing.Color.MediumOrchid;
            this.labelVersion.Location = new System.Drawing.Point(182, 70);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(76, 20);
            this.labelVersion.TabIndex = 1;
            this.labelVersion.Text = "Ver  2.0.0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(16, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 24);
            this.label2.TabIndex = 3;
            this.label2.Text = "Menu";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(17, 302);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 15);
            this.label1.TabIndex = 8;
            this.label1.Text = "Account";
            // 
            // virticalGradationLine1
            // 
            this.virticalGradationLine1.Dock = System.Windows.Forms.DockStyle.Right;
            this.virticalGradationLine1.Location = new System.Drawing.Point(264, 0);
            this.virticalGradationLine1.Name = "virticalGradationLine1";
            this.virticalGradationLine1.Size = new System.Drawing.Size(6, 480);
            this.virticalGradationLine1.StartColor = System.Drawing.Color.DimGray;
            this.virticalGradationLine1.TabIndex = 11;
            // 
            // gradationCheckBox5
            // 
            this.gradationCheckBox5.AutoCheck = false;
            this.gradationCheckBox5.BorderColor = System.Drawing.SystemColors.Control;
            this.gradationCheckBox5.ButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.gradationCheckBox5.CheckedImage = global::DentoriKun.Properties.Resources.logout_white;
            this.gradationCheckBox5.DisplayBorder = false;
            this.gradationCheckBox5.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gradationCheckBox5.GradationRate = 60;
            this.gradationCheckBox5.Location = new System.Drawing.Point(20, 391);
            this.gradationCheckBox5.Name = "gradationCheckBox5";
            this.gradationCheckBox5.Radius = 10;
            this.gradationCheckBox5.Size = new System.Drawing.Size(229, 33);
            this.gradationCheckBox5.TabIndex = 10;
            this.gradationCheckBox5.Text = "ログアウト";
            this.gradationCheckBox5.UnCheckedImage = global::DentoriKun.Properties.Resources.logout_pink;
            this.gradationCheckBox5.UseVisualStyleBackColor = true;
            this.gradationCheckBox5.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            this.gradationCheckBox5.Click += new System.EventHandler(this.ButtonClicked);
            // 
            // gradationCheckBox4
            // 
            this.gradationCheckBox4.AutoCheck = false;
            this.gradationCheckBox4.BorderColor = System.Drawing.SystemColors.Control;
            this.gradationCheckBox4.ButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.gradationCheckBox4.CheckedImage = global::DentoriKun.Properties.Resources.pass_white;
            this.gradationCheckBox4.DisplayBorder = false;
            this.gradationCheckBox4.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gradationCheckBox4.GradationRate = 60;
            this.gradationCheckBox4.Location = new System.Drawing.Point(20, 343);
            this.gradationCheckBox4.Name = "gradationCheckBox4";
            this.gradationCheckBox4.Radius = 10;
            this.gradationCheckBox4.Size = new System.Drawing.Size(229, 33);
            this.gradationCheckBox4.TabIndex = 9;
            this.gradationCheckBox4.Text = "パスワード変更";
            this.gradationCheckBox4.UnCheckedImage = global::DentoriKun.Properties.Resources.pass_pink;
            this.gradationCheckBox4.UseVisualStyleBackColor = true;
            this.gradationCheckBox4.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            this.gradationCheckBox4.Click += new System.EventHandler(this.ButtonClicked);
            // 
            // lineControl2
            // 
            this.lineControl2.Location = new System.Drawing.Point(20, 320);
            this.lineControl2.MaximumSize = new System.Drawing.Size(512, 4);
            this.lineControl2.MinimumSize = new System.Drawing.Size(16, 4);
            this.lineControl2.Name = "lineControl2";
            this.lineControl2.Size = new System.Drawing.Size(230, 4);
            this.lineControl2.TabIndex = 7;
            // 
            // gradationCheckBox3
            // 
            this.gradationCheckBox3.AutoCheck = false;
            this.gradationCheckBox3.BorderColor = System.Drawing.SystemColors.Control;
            this.gradationCheckBox3.ButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.gradationCheckBox3.CheckedImage = global::DentoriKun.Properties.Resources.download_white;
            this.gradationCheckBox3.DisplayBorder = false;
            this.gradationCheckBox3.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gradationCheckBox3.GradationRate = 60;
            this.gradationCheckBox3.Location = new System.Drawing.Point(20, 242);
            this.gradationCheckBox3.Name = "gradationCheckBox3";
            this.gradationCheckBox3.Radius = 10;
            this.gradationCheckBox3.Size = new System.Drawing.Size(229, 33);
            this.gradationCheckBox3.TabIndex = 8;
            this.gradationCheckBox3.Text = "インポート/エクスポート";
            this.gradationCheckBox3.UnCheckedImage = global::DentoriKun.Properties.Resources.download_pink;
            this.gradationCheckBox3.UseVisualStyleBackColor = true;
            this.gradationCheckBox3.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            this.gradationCheckBox3.Click += new System.EventHandler(this.ButtonClicked);
            // 
            // gradationCheckBox2
            // 
            this.gradationCheckBox2.AutoCheck = false;
            this.gradationCheckBox2.BorderColor = System.Drawing.SystemColors.Control;
            this.gradationCheckBox2.ButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.gradationCheckBox2.CheckedImage = global::DentoriKun.Properties.Resources.search_white;
            this.gradationCheckBox2.DisplayBorder = false;
            this.gradationCheckBox2.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gradationCheckBox2.GradationRate = 60;
            this.gradationCheckBox2.Location = new System.Drawing.Point(20, 195);
            this.gradationCheckBox2.Name = "gradationCheckBox2";
            this.gradationCheckBox2.Radius = 10;
            this.gradationCheckBox2.Size = new System.Drawing.Size(229, 33);
            this.gradationCheckBox2.TabIndex = 5;
            this.gradationCheckBox2.Text = "検索・閲覧";
            this.gradationCheckBox2.UnCheckedImage = global::DentoriKun.Properties.Resources.search_pink;
            this.gradationCheckBox2.UseVisualStyleBackColor = true;
            this.gradationCheckBox2.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            this.gradationCheckBox2.Click += new System.EventHandler(this.ButtonClicked);
            // 
            // gradationCheckBox1
            // 
            this.gradationCheckBox1.AutoCheck = false;
            this.gradationCheckBox1.BorderColor = System.Drawing.Color.Transparent;
            this.gradationCheckBox1.ButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.gradationCheckBox1.Checked = true;
            this.gradationCheckBox1.CheckedImage = global::DentoriKun.Properties.Resources.note_white;
            this.gradationCheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.gradationCheckBox1.DisplayBorder = false;
            this.gradationCheckBox1.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gradationCheckBox1.GradationRate = 60;
            this.gradationCheckBox1.Location = new System.Drawing.Point(20, 143);
            this.gradationCheckBox1.Name = "gradationCheckBox1";
            this.gradationCheckBox1.Radius = 10;
            this.gradationCheckBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gradationCheckBox1.Size = new System.Drawing.Size(229, 33);
            this.gradationCheckBox1.TabIndex = 4;
            this.gradationCheckBox1.Text = "取引管理";
            this.gradationCheckBox1.UnCheckedImage = global::DentoriKun.Properties.Resources.note_pink;
            this.gradationCheckBox1.UseVisualStyleBackColor = true;
            this.gradationCheckBox1.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            this.gradationCheckBox1.Click += new System.EventHandler(this.ButtonClicked);
            // 
            // lineControl1
            // 
            this.lineControl1.Location = new System.Drawing.Point(20, 123);
            this.lineControl1.MaximumSize = new System.Drawing.Size(512, 4);
            this.lineControl1.MinimumSize = new System.Drawing.Size(16, 4);
            this.lineControl1.Name = "lineControl1";
            this.lineControl1.Size = new System.Drawing.Size(230, 4);
            this.lineControl1.TabIndex = 2;
            // 
            // MenuPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.virticalGradationLine1);
            this.Controls.Add(this.gradationCheckBox5);
            this.Controls.Add(this.gradationCheckBox4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lineControl2);
            this.Controls.Add(this.gradationCheckBox3);
            this.Controls.Add(this.gradationCheckBox2);
            this.Controls.Add(this.gradationCheckBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lineControl1);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.pictureBox1);
            this.Enabled = false;
            this.MinimumSize = new System.Drawing.Size(270, 480);
            this.Name = "MenuPane";
            this.Size = new System.Drawing.Size(270, 480);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion コンポーネント デザイナによって生成されたコード

        Dictionary<Control, SelectedMenuItem> buttonDic;
        private IContainer components;
        private PictureBox pictureBox1;
        private Label labelVersion;
        private Label label1;
        private LineControl lineControl1;
        private GradationCheckBox gradationCheckBox1;
        private GradationCheckBox gradationCheckBox2;
        private GradationCheckBox gradationCheckBox3;
        private Label label2;
        private LineControl lineControl2;
        private GradationCheckBox gradationCheckBox4;
        private GradationCheckBox gradationCheckBox5;
        private VirticalGradationLine virticalGradationLine1;
        /// <summary>
        /// This is null until SetMainPanel is called.
        /// </summary>
        MainPanel _mainPanel;
        Control previousChecked;
        bool restoring;
    }

    /// <summary>
    /// Carries the chosen menu item. Args stays null when the one-argument constructor is used.
    /// </summary>
    public class MenuSelectionArgs
    {
        public SelectedMenuItem SelectedItem { get; }
        public object Args { get; }

        public MenuSelectionArgs(SelectedMenuItem m)
        {
            this.SelectedItem = m;
        }

        public MenuSelectionArgs(SelectedMenuItem m, object arg)
        {
            this.SelectedItem = m;
            this.Args = arg;
        }
    }
}
