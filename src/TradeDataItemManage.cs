/*
 * Shows one trade (subject, client, type) and lists its registered data, the TradeItem rows with
 * that trade's ID, through a DataView sorted by registration time, newest first. Deleted rows stay
 * in the list with their deletion time. Row buttons show a row's file in the shared ImageViewer or
 * delete the row after ConfirmDeleteItem answers Yes; deleting only marks the row Deleted with
 * DeletedTime and saves the store. New data and going back are asked of MainPanel. Column widths
 * are restored at Load and saved at Closing, as TransactionManage does.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DentoriKun.Data;

namespace DentoriKun
{
    public class TradeDataItemManage : SubPanel
    {
        /// <summary>
        /// Section and entry keys under which Util stores and restores this grid's column widths;
        /// changing either loses widths saved under the old keys.
        /// </summary>
        const string SAVE_SECTION = "TradeDataItemManage";
        const string SAVE_ENTRY = "DataGrid";

        /// <summary>The trade whose data is listed.</summary>
        TradesDataSet.TradeRow trade;
        /// <summary>
        /// View over TradingDatabase.Items that the grid shows; SetID narrows its filter to one
        /// trade and DataCount counts what passes it.
        /// </summary>
        DataView gridView;

        private IContainer components = null;
        private Label label1;
        private Label label7;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label subject;
        private Label client;
        private Label tradeType;
        private GradationPushButton btnBack;
        private Panel panel2;
        private Label label6;
        private Label dataCount;
        private GradationPushButton btnNewData;
        private DataGridView grid;

        public TradeDataItemManage()
        {
            InitializeComponent();
            // BindView needs the grid, so it must come after InitializeComponent.
            BindView();
        }

        /// <summary>
        /// Builds a fresh view on the current Items table and binds it; the filter matches only
        /// rows with ID -1 until SetID sets the real trade's ID.
        /// </summary>
        private void BindView()
        {
            gridView = new DataView(TradingDatabase.Items);
            gridView.Sort = "RegisteredTime DESC";
            gridView.RowFilter = "ID = -1";
            grid.DataSource = gridView;
        }

        /// <summary>
        /// Must be called before the panel shows a trade. It fills the header labels, rebinds if
        /// needed, then filters; for trade.ID 12 the filter becomes "ID = 12".
        /// </summary>
        public void SetID(TradesDataSet.TradeRow trade)
        {
            this.trade = trade;
            subject.Text = trade.Subject;
            client.Text = trade.Client;
            tradeType.Text = trade.Type;
            // The view is made anew only when an import has put another table in place.
            if (gridView.Table != TradingDatabase.Items)
            {
                BindView();
            }
            gridView.RowFilter = "ID = " + trade.ID;
            // Counted after the filter changes, so the number belongs to the new trade.
            DataCount();
        }

        private void InitGridView()
        {
            Util.SetGridViewCellBorderStyle(grid);

            // Binding here makes the grid generate its columns, so the name lookups below find them.
            grid.DataSource = gridView;
            grid.Columns["ID"].Visible = false;
            grid.Columns["SubID"].Visible = false;
            grid.Columns["FilenameStored"].Visible = false;
            grid.Columns["Version"].Visible = false;
            grid.Columns["Filename"].HeaderText = "ファイル名";
            grid.Columns["Filename"].Width = 200;
            grid.Columns["Amount"].HeaderText = "金額 (円)";
            grid.Columns["Amount"].DefaultCellStyle.Format = "#,0";
            grid.Columns["Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns["TradeDate"].HeaderText = "日付";
            grid.Columns["TradeDate"].DefaultCellStyle.Format = "yyyy-MM-dd";
            grid.Columns["Type"].HeaderText = "種別";
            grid.Columns["Invoice"].HeaderText = "インボイス番号";
            grid.Columns["RegisteredTime"].HeaderText = "登録日時";
            grid.Columns["RegisteredTime"].DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss";
            grid.Columns["RegisteredTime"].Width = 170;
            grid.Columns["Deleted"].HeaderText = "削除済";
            grid.Columns["DeletedTime"].HeaderText = "削除日時";
            grid.Columns["DeletedTime"].DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss";
            grid.Columns["DeletedTime"].Width = 170;

            // 表示ボタンと削除ボタン
            foreach (string[] button in new[] { new[] { "view", "表示" }, new[] { "delete", "削除" } })
            {
                DataGridViewButtonColumn column = new DataGridViewButtonColumn();
                column.CellTemplate = new DentorikunDataGridViewButtonCell();
                column.HeaderText = "";
                column.Name = button[0];
                // Every cell in the column shows column.Text, so no data value is needed for the
                // buttons.
                column.UseColumnTextForButtonValue = true;
                column.Text = button[1];
                column.FlatStyle = FlatStyle.Flat;
                column.DefaultCellStyle.ForeColor = Color.White;
                column.DefaultCellStyle.BackColor = Color.LimeGreen;
                grid.Columns.Add(column);
            }

            Util.GridViewSelectionColor(grid, new string[] { "view", "delete" });
            // Restores saved widths only after every column, the buttons included, exists.
            Util.RetrieveColumnWidth(grid, SAVE_SECTION, SAVE_ENTRY);
            Util.SetRowHeight(grid, 1.25);
        }

        public override void Closing()
        {
            // A grid that was never shown still has its default widths, so nothing is saved for
            // it.
            if (PanelShown)
            {
                Util.SaveColumnWidth(grid, SAVE_SECTION, SAVE_ENTRY);
            }
            base.Closing();
        }

        private void TradeDataItemManage_Load(object sender, EventArgs e)
        {
            InitGridView();
        }

        /// <summary>
        /// The view's Count includes deleted rows, since the filter is on ID alone; three rows give
        /// "(3件)".
        /// </summary>
        private void DataCount()
        {
            dataCount.Text = "(" + gridView.Count.ToString() + "件)";
        }

        /// <summary>
        /// A live row has no deletion time to show; a deleted row is greyed.
        /// </summary>
        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The bound item may not be a DataRowView, so a null row is treated like a live one.
            TradesDataSet.TradeItemRow row = (grid.Rows[e.RowIndex].DataBoundItem as DataRowView)?.Row as TradesDataSet.TradeItemRow;
            // IsNull is checked first because reading a typed DataSet's Deleted property on a
            // DBNull value throws.
            if (row == null || row.IsNull("Deleted") || !row.Deleted)
            {
                if (grid.Columns[e.ColumnIndex].Name == "DeletedTime")
                {
                    e.Value = "";
                    // Marks the value as final, so the grid does not format the blank further.
                    e.FormattingApplied = true;
                }
            }
            else if (grid.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)
            {
                // Only text columns turn grey; the button columns keep their white-on-green style.
                e.CellStyle.ForeColor = Color.Gray;
            }
        }

        private void btnNewData_Click(object sender, EventArgs e)
        {
            // The trade is passed along so the new-data panel knows which trade to register under.
            Util.GetMainPanel(this).SelectPanel(this, new MenuSelectionArgs(SelectedMenuItem.NEWDATA, trade));
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Util.GetMainPanel(this).SelectPanel(this, new MenuSelectionArgs(SelectedMenuItem.TRADESELECT));
        }

        private void grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1, and this check stops them before any row is
            // read.
            if ((e.ColumnIndex >= 0 && e.ColumnIndex < grid.Columns.Count) &&
                (e.RowIndex >= 0 && e.RowIndex < grid.Rows.Count))
            {
                TradesDataSet.TradeItemRow row = (grid.Rows[e.RowIndex].DataBoundItem as DataRowView).Row as TradesDataSet.TradeItemRow;
                if (grid.Columns[e.ColumnIndex].Name == "view")
                {
                    ViewItem(this, row);
                }
                else if (grid.Columns[e.ColumnIndex].Name == "delete")
                {
                    DeleteItem(row);
                }
            }
        }

        /// <summary>
        /// Shows a stored item's file in the shared viewer; the search panel views its rows through
        /// it too.
        /// </summary>
        internal static void ViewItem(Control owner, TradesDataSet.TradeItemRow row)
        {
            // The stored name is joined to the registration directory; an empty name is rejected
            // below together with a missing file.
            string path = Path.Combine(TradingDatabase.Database.RegisteredFileDirectory(), row.FilenameStored);
            if (row.FilenameStored.Length == 0 || !File.Exists(path))
            {
                CustomMessageBox.Show(owner, "ファイルが見つかりません。", "でんとりくん", CustomMBButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ImageViewer.Viewer.Title = row.Filename;
            ImageViewer.Viewer.URL = path;
        }

        private void DeleteItem(TradesDataSet.TradeItemRow row)
        {
            // A row already marked deleted gets a message and no dialog.
            if (row.Deleted)
            {
                CustomMessageBox.Show(this, "このデータは削除済みです。", "でんとりくん");
                return;
            }
            ConfirmDeleteItem form = new ConfirmDeleteItem(row.Amount, row.TradeDate, row.Type, row.Invoice, row.Filename);
            if (form.ShowDialog(this) == DialogResult.Yes)
            {
                // The row is marked in memory before the store is saved; when Save returns false
                // the marks stay on the row and only a warning is shown.
                row.Deleted = true;
                row.DeletedTime = DateTime.Now;
                if (TradingDatabase.Database.Save())
                {
                    CustomMessageBox.Show(this, "削除が完了しました ", "でんとりくん");
                }
                else
                {
                    CustomMessageBox.Show(this, "保存に失敗しました。", "でんとりくん", CustomMBButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Releases the designer container, if there is one, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード
        /// <summary>
        /// Lays out the header labels, the back and new-data buttons and a read-only,
        /// full-row-select grid with no user-added or user-deleted rows, and wires Load,
        /// CellContentClick, CellFormatting and the button clicks to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle gridCellStyle = new DataGridViewCellStyle();
            this.label1 = new Label();
            this.label7 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.subject = new Label();
            this.client = new Label();
            this.tradeType = new Label();
            this.btnBack = new GradationPushButton();
            this.panel2 = new Panel();
            this.label6 = new Label();
            this.dataCount = new Label();
            this.btnNewData = new GradationPushButton();
            this.grid = new DataGridView();
            ((ISupportInitialize)(this.grid)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("メイリオ", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new Point(7, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(164, 31);
            this.label1.TabIndex = 0;
            this.label1.Text = "取引データ管理";
            // 
            // label7
            // 
            this.label7.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label7.BackColor = Color.White;
            this.label7.Location = new Point(9, 48);
            this.label7.Name = "label7";
            this.label7.Size = new Size(882, 110);
            this.label7.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.White;
            this.label2.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = Color.MediumVioletRed;
            this.label2.Location = new Point(16, 58);
            this.label2.Name = "label2";
            this.label2.Size = new Size(74, 24);
            this.label2.TabIndex = 2;
            this.label2.Text = "取引件名";
            // 
            // subject
            // 
            this.subject.AutoEllipsis = true;
            this.subject.BackColor = Color.White;
            this.subject.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.subject.Location = new Point(104, 58);
            this.subject.Name = "subject";
            this.subject.Size = new Size(600, 24);
            this.subject.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.White;
            this.label3.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = Color.MediumVioletRed;
            this.label3.Location = new Point(16, 90);
            this.label3.Name = "label3";
            this.label3.Size = new Size(58, 24);
            this.label3.TabIndex = 4;
            this.label3.Text = "取引先";
            // 
            // client
            // 
            this.client.AutoEllipsis = true;
            this.client.BackColor = Color.White;
            this.client.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.client.Location = new Point(104, 90);
            this.client.Name = "client";
            this.client.Size = new Size(600, 24);
            this.client.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.White;
            this.label4.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label4.ForeColor = Color.MediumVioletRed;
            this.label4.Location = new Point(16, 122);
            this.label4.Name = "label4";
            this.label4.Size = new Size(74, 24);
            this.label4.TabIndex = 6;
            this.label4.Text = "売買区分";
            // 
            // tradeType
            // 
            this.tradeType.AutoSize = true;
            this.tradeType.BackColor = Color.White;
            this.tradeType.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.tradeType.Location = new Point(104, 122);
            this.tradeType.Name = "tradeType";
            this.tradeType.Size = new Size(0, 24);
            this.tradeType.TabIndex = 7;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnBack.BorderColor = Color.LightCyan;
            this.btnBack.ButtonForeColor = Color.Silver;
            this.btnBack.DisplayBorder = false;
            this.btnBack.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnBack.GradationRate = 80;
            this.btnBack.Location = new Point(740, 7);
            this.btnBack.Name = "btnBack";
            this.btnBack.Radius = 8;
            this.btnBack.Size = new Size(141, 34);
            this.btnBack.TabIndex = 8;
            this.btnBack.Text = "取引管理へ戻る";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("メイリオ", 14.25F, FontStyle.Bold);
            this.label6.Location = new Point(6, 11);
            this.label6.Name = "label6";
            this.label6.Size = new Size(148, 28);
            this.label6.TabIndex = 0;
            this.label6.Text = "取引データ一覧";
            // 
            // dataCount
            // 
            this.dataCount.AutoSize = true;
            this.dataCount.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.dataCount.Location = new Point(170, 15);
            this.dataCount.Name = "dataCount";
            this.dataCount.Size = new Size(42, 23);
            this.dataCount.TabIndex = 3;
            this.dataCount.Text = "(0件)";
            // 
            // btnNewData
            // 
            this.btnNewData.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnNewData.BorderColor = Color.LightCyan;
            this.btnNewData.ButtonForeColor = Color.FromArgb(192, 0, 192);
            this.btnNewData.DisplayBorder = false;
            this.btnNewData.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnNewData.GradationRate = 60;
            this.btnNewData.Location = new Point(730, 5);
            this.btnNewData.Name = "btnNewData";
            this.btnNewData.Radius = 8;
            this.btnNewData.Size = new Size(141, 34);
            this.btnNewData.TabIndex = 2;
            this.btnNewData.Text = "新規登録";
            this.btnNewData.UseVisualStyleBackColor = true;
            this.btnNewData.Click += new EventHandler(this.btnNewData_Click);
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.grid.BackgroundColor = SystemColors.ControlLightLight;
            this.grid.BorderStyle = BorderStyle.None;
            this.grid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridCellStyle.BackColor = SystemColors.Window;
            gridCellStyle.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            gridCellStyle.ForeColor = SystemColors.ControlText;
            gridCellStyle.SelectionBackColor = SystemColors.Highlight;
            gridCellStyle.SelectionForeColor = SystemColors.HighlightText;
            gridCellStyle.WrapMode = DataGridViewTriState.False;
            this.grid.DefaultCellStyle = gridCellStyle;
            this.grid.Location = new Point(0, 43);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.grid.RowHeadersVisible = false;
            this.grid.RowTemplate.Height = 21;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new Size(881, 255);
            this.grid.TabIndex = 1;
            this.grid.CellContentClick += new DataGridViewCellEventHandler(this.grid_CellContentClick);
            this.grid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panel2.BackColor = Color.White;
            this.panel2.Controls.Add(this.dataCount);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.btnNewData);
            this.panel2.Controls.Add(this.grid);
            this.panel2.Location = new Point(10, 166);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(882, 298);
            this.panel2.TabIndex = 9;
            // 
            // TradeDataItemManage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.subject);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.client);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tradeType);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.MinimumSize = new Size(900, 470);
            this.Name = "TradeDataItemManage";
            this.Size = new Size(900, 470);
            this.Load += new EventHandler(this.TradeDataItemManage_Load);
            ((ISupportInitialize)(this.grid)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
