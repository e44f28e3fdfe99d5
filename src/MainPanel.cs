/*
 * Places a left menu pane beside eight subpanels kept in childPanels under Japanese labels and
 * shows one subpanel at a time. A menu choice arrives as MenuSelectionArgs, is mapped to a label,
 * checked against the licence for search and import, and handed to the target panel with any row
 * it carries. ChangeVisiblePanel then hides the rest, recomputes MinimumSize and raises
 * MinimumSizeChanged for the owning form, while logout goes to the owner through Logout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DentoriKun.Properties;
using DentoriKun.Data;

namespace DentoriKun
{
    public class MainPanel : UserControl
    {
        public event EventHandler Logout;
        public event EventHandler MinimumSizeChanged;
        Dictionary<string, SubPanel> childPanels = new Dictionary<string, SubPanel>();

        public MainPanel()
        {
           InitializeComponent();
           menuPane1.SetMainPanel(this);

            // editTrade1 is registered under both the new-trade and edit-trade labels; panels are
            // compared by reference, so either label shows the same control.
            childPanels = new Dictionary<string, SubPanel>()
            {
                {"取引管理",transactionManage1},
                {"検索・閲覧",searchTransactions1},
                {"インポート",importExport1},
                {"パスワード変更",changePassword1},
                {"取引新規登録",editTrade1},
                {"取引編集",editTrade1},
                {"取引データ管理",tradeDataManager},
                {"取引データ新規登録",addNewTradingData1},

            };

            foreach (var sp in childPanels)
            {   
                // Docking to fill overrides the scattered designer locations, so every subpanel
                // takes the area right of the menu.
                sp.Value.Location = new Point(0, 0);
                sp.Value.Dock = DockStyle.Fill;
            }

            // Selections raised by transactionManage1 go straight to the switch, without the
            // AskLeave check in SelectPanel.
            transactionManage1.SelectionChanged += menuPane1_SelectionChanged;

            ChangeVisiblePanel(childPanels["取引管理"]);


        }

        /// <summary>
        /// Clears the shared viewer before closing each subpanel; editTrade1's Closing runs twice
        /// because it has two keys.
        /// </summary>
        public void Closing()
        {
            ImageViewer.Viewer.URL = null;

            foreach (var sp in childPanels)
                sp.Value.Closing();
        }

        #region パネルサンボル

        private void ChangeVisiblePanel(SubPanel tobeVisible)
        {
            foreach (var lbl in childPanels.Keys)
            {
                var panel = childPanels[lbl];
                if (panel == tobeVisible)
                {
                    // Width adds the menu width to the panel's minimum and height takes the larger
                    // of the two; with a 270-wide menu 600 high and a 900 x 470 minimum, the
                    // result is 1170 x 600.
                    MinimumSize = new Size(menuPane1.Width + panel.MinimumSize.Width, Math.Max(menuPane1.Height, panel.MinimumSize.Height));
                    panel.Visible = true;
                    panel.PanelShow();
                    if (MinimumSizeChanged != null)
                        MinimumSizeChanged(this,new EventArgs());
                }
                else
                {
                    panel.Visible = false;
                }
            }

        }

        /// <summary>
        /// Returns the first visible subpanel in dictionary order, or null when none is shown.
        /// </summary>
        private SubPanel VisiblePanel()
        {
            foreach (var lbl in childPanels.Keys)
            {
                var panel = childPanels[lbl];
                if (panel.Visible)
                {
                    return panel;
                }
            }
            return null;
        }

        /// <summary>
        /// With no visible subpanel, leaving is allowed.
        /// </summary>
        public bool AskLeave()
        {
            var vp = VisiblePanel();
            if (vp == null) 
                return true;
            return vp.AskLeave();
        }

        public void SelectPanel(object sender, MenuSelectionArgs e)
        {
            var vp = VisiblePanel();

            // The prompt is skipped when the request comes from the visible subpanel itself or
            // from the menu pane; a false answer keeps the current panel.
            if (vp != sender as SubPanel && !(sender is MenuPane))
            {
               if (!vp.AskLeave())
                    return;
            }

            menuPane1_SelectionChanged(sender, e);

 
         }

        private void menuPane1_SelectionChanged(object sender, MenuSelectionArgs e)
        {
            var selection = "";
            switch (e.SelectedItem)
            {
                case SelectedMenuItem.TRADESELECT:
                    selection = "取引管理";
                    break;
                case SelectedMenuItem.SEARCH:
                    selection = "検索・閲覧";
                    // Without a stored licence the LicenseCode dialog is shown, and any result but
                    // OK cancels the switch and puts the menu back.
                    if (!LicenseCode.IsLicenseExists &&
                        new LicenseCode().ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    {
                        menuPane1.RestoreSelection();
                        return;
                    }
                    break;
                case SelectedMenuItem.IMPORT:
                    selection = "インポート";
                    if (!LicenseCode.IsLicenseExists &&
                        new LicenseCode().ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    {
                        menuPane1.RestoreSelection();
                        return;
                    }
                    break;
                case SelectedMenuItem.PASSWORD:
                    selection = "パスワード変更";
                    break;
                // No panel switch here; the owner replaces this panel when handling Logout.
                case SelectedMenuItem.LOGOUT:
                    if (Logout != null)
                        Logout(this, new EventArgs());
                    return;
                case SelectedMenuItem.TRADEMANAGE:
                    // Accepts a TradeRow directly or a DataRowView wrapping one; any other
                    // argument leaves the current panel showing.
                    if (e.Args != null && e.Args is TradesDataSet.TradeRow)
                    {  
                        selection = "取引データ管理";
                        tradeDataManager.SetID(e.Args as TradesDataSet.TradeRow);
                    }
                    else if (e.Args != null && e.Args is DataRowView && (e.Args as DataRowView).Row is TradesDataSet.TradeRow)
                    {
                        selection = "取引データ管理";
                        tradeDataManager.SetID((e.Args as DataRowView).Row as TradesDataSet.TradeRow);
                    }
                    else
                        return;
                    break;
                case SelectedMenuItem.ADDTRADE:
                    selection = "取引新規登録";
                    editTrade1.SetData(null);
                    break;
                case SelectedMenuItem.EDITTRADE:
                    selection = "取引編集";
                    editTrade1.SetData(e.Args);
                    break;
                case SelectedMenuItem.NEWDATA:
                    // A false result from SetData keeps the current panel.
                    if (!addNewTradingData1.SetData(e.Args))
                        return;
                    selection = "取引データ新規登録";
                    break;
                default:
                    return;
            }

            ChangeVisiblePanel(childPanels[selection]);
        }

        /// <summary>
        /// Runs on every show after login: the menu, disabled in the designer, is enabled and the
        /// view resets to 取引管理.
        /// </summary>
        private void MainPanel_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                menuPane1.Enabled = true;
                ChangeVisiblePanel(childPanels["取引管理"]);
            }
        }

        #endregion  

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private MenuPane menuPane1;
        private TransactionManage transactionManage1;
        private AddNewTradingData addNewTradingData1;
        private TradeDataItemManage tradeDataManager;
        private SearchTransactions searchTransactions1;
        private ChangePassword changePassword1;
        private ImportExport importExport1;
        private EditTrade editTrade1;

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
            this.importExport1 = new DentoriKun.ImportExport();
            this.changePassword1 = new DentoriKun.ChangePassword();
            this.searchTransactions1 = new DentoriKun.SearchTransactions();
            this.tradeDataManager = new DentoriKun.TradeDataItemManage();
            this.addNewTradingData1 = new DentoriKun.AddNewTradingData();
            this.transactionManage1 = new DentoriKun.TransactionManage();
            this.menuPane1 = new DentoriKun.MenuPane();
            this.editTrade1 = new DentoriKun.EditTrade();
            this.SuspendLayout();
            // 
            // importExport1
            // 
            this.importExport1.AllowDrop = true;
            this.importExport1.Location = new System.Drawing.Point(341, 75);
            this.importExport1.MinimumSize = new System.Drawing.Size(544, 253);
            this.importExport1.Name = "importExport1";
            this.importExport1.Size = new System.Drawing.Size(900, 470);
            this.importExport1.TabIndex = 7;
            // 
            // changePassword1
            // 
            this.changePassword1.Location = new System.Drawing.Point(333, 67);
            this.changePassword1.MinimumSize = new System.Drawing.Size(430, 320);
            this.changePassword1.Name = "changePassword1";
            this.changePassword1.Size = new System.Drawing.Size(900, 470);
            this.changePassword1.TabIndex = 6;
            // 
            // searchTransactions1
            // 
            this.searchTransactions1.Location = new System.Drawing.Point(325, 59);
            this.searchTransactions1.MinimumSize = new System.Drawing.Size(900, 470);
            this.searchTransactions1.Name = "searchTransactions1";
            this.searchTransactions1.Size = new System.Drawing.Size(900, 470);
            this.searchTransactions1.TabIndex = 5;
            // 
            // tradeDataManager
            // 
            this.tradeDataManager.Location = new System.Drawing.Point(317, 51);
            this.tradeDataManager.MinimumSize = new System.Drawing.Size(900, 470);
            this.tradeDataManager.Name = "tradeDataManager";
            this.tradeDataManager.Size = new System.Drawing.Size(900, 470);
            this.tradeDataManager.TabIndex = 4;
            // 
            // addNewTradingData1
            // 
            this.addNewTradingData1.AllowDrop = true;
            this.addNewTradingData1.Location = new System.Drawing.Point(298, 20);
            this.addNewTradingData1.MinimumSize = new System.Drawing.Size(370, 370);
            this.addNewTradingData1.Name = "addNewTradingData1";
            this.addNewTradingData1.Size = new System.Drawing.Size(900, 470);
            this.addNewTradingData1.TabIndex = 3;
            // 
            // transactionManage1
            // 
            this.transactionManage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.transactionManage1.Location = new System.Drawing.Point(276, 3);
            this.transactionManage1.MinimumSize = new System.Drawing.Size(900, 470);
            this.transactionManage1.Name = "transactionManage1";
            this.transactionManage1.Size = new System.Drawing.Size(900, 470);
            this.transactionManage1.TabIndex = 2;
            // 
            // menuPane1
            // 
            this.menuPane1.Dock = System.Windows.Forms.DockStyle.Left;
            this.menuPane1.Enabled = false;
            this.menuPane1.Location = new System.Drawing.Point(0, 0);
            this.menuPane1.MinimumSize = new System.Drawing.Size(270, 480);
            this.menuPane1.Name = "menuPane1";
            this.menuPane1.Size = new System.Drawing.Size(270, 600);
            this.menuPane1.TabIndex = 1;
            this.menuPane1.SelectionChanged += new DentoriKun.MenuEventHandler(this.menuPane1_SelectionChanged);
            // 
            // editTrade1
            // 
            this.editTrade1.Location = new System.Drawing.Point(334, 77);
            this.editTrade1.MinimumSize = new System.Drawing.Size(580, 430);
            this.editTrade1.Name = "editTrade1";
            this.editTrade1.Size = new System.Drawing.Size(900, 470);
            this.editTrade1.TabIndex = 8;
            // 
            // MainPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.editTrade1);
            this.Controls.Add(this.importExport1);
            this.Controls.Add(this.changePassword1);
            this.Controls.Add(this.searchTransactions1);
            this.Controls.Add(this.tradeDataManager);
            this.Controls.Add(this.addNewTradingData1);
            this.Controls.Add(this.transactionManage1);
            this.Controls.Add(this.menuPane1);
            this.MinimumSize = new System.Drawing.Size(1170, 470);
            this.Name = "MainPanel";
            this.Size = new System.Drawing.Size(1300, 600);
            this.VisibleChanged += new System.EventHandler(this.MainPanel_VisibleChanged);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
