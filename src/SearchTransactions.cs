/*
 * 検索・閲覧. Each search copies the stored files that are not deleted, joined with their trade's
 * client and subject, into the results table, and narrows them with a RowFilter built from the
 * search fields; an empty field adds no condition. A row's view button shows its file in the
 * shared ImageViewer. The folder export hands the period in the date fields to
 * ImportExport_DirectoryExport, whose end is exclusive, so the to-date is handed on as the next
 * day. Column widths are restored at Load and saved at Closing under this panel's own section.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using DentoriKun.Data;

namespace DentoriKun
{
    public class SearchTransactions : SubPanel
    {
        /// <summary>The joined rows of the last search; the filter lives on gridView.</summary>
        DataTable results;
        /// <summary>
        /// The grid shows this sorted and filtered view. Its Count is the number of rows that pass
        /// RowFilter, which is what DataCount displays.
        /// </summary>
        DataView gridView;
        const string SAVE_SECTION = "SearchTransactions";
        const string SAVE_ENTRY = "DataGrid";

        private IContainer components = null;
        private Label label1;
        private Label label6;
        private DataGridView grid;
        private Panel panel2;
        private Label label7;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private TextBox editTradingName;
        private TextBox editCompany;
        private TextBox editDataType;
        private TextBox editDateFrom;
        private TextBox editDateTo;
        private TextBox editAmountFrom;
        private TextBox editAmountTo;
        private GradationPushButton btnSearch;
        private GradationPushButton btnClear;
        private GradationPushButton btnExportFolder;
        private FolderBrowserDialog folderBrowserDialog1;
        private Label dataCount;

        public SearchTransactions()
        {
            InitializeComponent();

            // The column order must match the order of values in FillResults' Rows.Add. The names
            // must match those used by InitGridView and the RowFilter clauses.
            results = new DataTable("Results");
            results.Columns.Add("ID", typeof(int));
            results.Columns.Add("SubID", typeof(int));
            results.Columns.Add("Client", typeof(string));
            results.Columns.Add("Subject", typeof(string));
            results.Columns.Add("TradeDate", typeof(DateTime));
            results.Columns.Add("Amount", typeof(decimal));
            results.Columns.Add("Type", typeof(string));
            results.Columns.Add("Invoice", typeof(string));
            results.Columns.Add("Filename", typeof(string));
            gridView = new DataView(results);
            // The newest trade date comes first, and this order holds through every filter change.
            gridView.Sort = "TradeDate DESC";
            grid.DataSource = gridView;

            // The panel handles both database events. The direct call with null arguments runs the
            // replaced-dataset path once, so the count reads 0 and autocomplete is ready before
            // the first search.
            TradingDatabase.Database.TradingDatabaseChanged += new EventHandler<EventArgs>(Database_TradingDatabaseChanged);
            TradingDatabase.Database.TradingDatabaseCountChanged += new EventHandler<EventArgs>(Database_TradingDatabaseCountChanged);
            Database_TradingDatabaseChanged(null, null);
        }
        void PrepareAutoComplete()
        {
            AutoCompleteTextBox.AutoCompleteSetter(editCompany, AutoCompleteTextBox.BehaviorType.Client);
            AutoCompleteTextBox.AutoCompleteSetter(editTradingName, AutoCompleteTextBox.BehaviorType.Subject);
        }
        /// <summary>
        /// A change in row count refreshes only the autocomplete lists; rows already copied into
        /// the results stay until the next search rebuilds them from the store.
        /// </summary>
        void Database_TradingDatabaseCountChanged(object sender, EventArgs e)
        {
            PrepareAutoComplete();
        }
        /// <summary>
        /// A replaced dataset leaves the earlier results behind, so the list empties until the next
        /// search.
        /// </summary>
        private void Database_TradingDatabaseChanged(object sender, EventArgs e)
        {
            results.Clear();
            DataCount();
            PrepareAutoComplete();
        }
        public override void PanelShow()
        {
            editTradingName.Focus();
            base.PanelShow();
        }
        /// <summary>
        /// Runs at Load. The columns are generated from the results table through gridView, the
        /// view button column is added after them, and saved widths are applied last so they
        /// replace the defaults set here.
        /// </summary>
        private void InitGridView()
        {
            Util.SetGridViewCellBorderStyle(grid);

            grid.DataSource = gridView;
            // ID and SubID are hidden but stay in each row, because the view button uses them to
            // find the item.
            grid.Columns["ID"].Visible = false;
            grid.Columns["SubID"].Visible = false;
            grid.Columns["Client"].HeaderText = "取引先";
            grid.Columns["Client"].Width = 140;
            grid.Columns["Subject"].HeaderText = "取引件名";
            grid.Columns["Subject"].Width = 140;
            grid.Columns["TradeDate"].HeaderText = "取引日";
            grid.Columns["TradeDate"].Width = 100;
            grid.Columns["TradeDate"].DefaultCellStyle.Format = "yyyy-MM-dd";
            grid.Columns["Amount"].HeaderText = "金額";
            grid.Columns["Amount"].Width = 100;
            grid.Columns["Amount"].DefaultCellStyle.Format = "#,0";
            grid.Columns["Amount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns["Type"].HeaderText = "種別";
            grid.Columns["Type"].Width = 80;
            grid.Columns["Invoice"].HeaderText = "インボイス番号";
            grid.Columns["Invoice"].Width = 140;
            grid.Columns["Filename"].HeaderText = "ファイル名";
            grid.Columns["Filename"].Width = 120;

            // 表示ボタン
            DataGridViewButtonColumn view_button = new DataGridViewButtonColumn();
            view_button.CellTemplate = new DentorikunDataGridViewButtonCell();
            view_button.HeaderText = "";
            view_button.Name = "view";
            // With UseColumnTextForButtonValue, every row's button shows the column Text rather
            // than a cell value.
            view_button.UseColumnTextForButtonValue = true;
            view_button.Text = "表示";
            view_button.Width = 60;
            view_button.FlatStyle = FlatStyle.Flat;
            view_button.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
            view_button.DefaultCellStyle.BackColor = System.Drawing.Color.LimeGreen;
            grid.Columns.Add(view_button);

            Util.GridViewSelectionColor(grid, new string[] { "view" });
            DataCount();

            Util.RetrieveColumnWidth(grid, SAVE_SECTION, SAVE_ENTRY);
            Util.SetRowHeight(grid, 1.25);
        }

        #region SubMenu
        public override void Closing()
        {
            // Widths are saved only once the panel has been shown, so unseen default widths never
            // replace the user's.
            if (PanelShown)
            {
                Util.SaveColumnWidth(grid, SAVE_SECTION, SAVE_ENTRY);
            }
            base.Closing();
        }
        #endregion

        #region フォーム
        private void SearchTransactions_Load(object sender, EventArgs e)
        {
            InitGridView();
        }
        #endregion

        /// <summary>
        /// This counts the view, not the table, so it follows the current filter: 50 copied rows of
        /// which 3 match show (3件).
        /// </summary>
        private void DataCount()
        {
            // 件数表示
            dataCount.Text = "(" + gridView.Count.ToString() + "件)";
        }

        #region キー入力イベントハンドラ
        // Enterキー制御用
        private void EnterKey_Pressed(object sender, KeyPressEventArgs e)
        {
            // Keys.Enter and Keys.Return have the same value, so either test alone would match the
            // Enter key.
            if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Return)
            {
                // 検索ボタンをクリックしたことと同じ
                btnSearch.PerformClick();
                e.Handled = true;   // 入力キーを消去
            }
        }
        #endregion

        #region 入力値の読み取り
        /// <summary>
        /// Reads the date fields as the period [start, end): an empty side is open (MinValue or
        /// MaxValue), and the to-date is included by ending at the next day. A date that can't be
        /// read is told to the user and gives false.
        /// </summary>
        private bool ReadPeriod(out DateTime start, out DateTime end)
        {
            // The open ends are the defaults. A failed TryParse also resets its out value, but
            // false is returned in that case.
            start = DateTime.MinValue;
            end = DateTime.MaxValue;
            var from = Util.ZenDigitToHanDigit(editDateFrom.Text.Trim());
            var to = Util.ZenDigitToHanDigit(editDateTo.Text.Trim());
            // TryParse follows the current culture. The from-date is read first, and a bad
            // from-date skips reading the to-date.
            if ((from.Length > 0 && !DateTime.TryParse(from, out start)) || (to.Length > 0 && !DateTime.TryParse(to, out end)))
            {
                CustomMessageBox.Show(this, "取引日は 2024/04/01 のように入力してください.", "でんとりくん");
                return false;
            }
            // A from-date with a time, such as 2024/04/01 15:00, still starts at midnight of that
            // day.
            start = start.Date;
            if (to.Length > 0)
            {
                // Example: a to-date of 2024/04/30 gives an end of 2024/05/01 00:00, so items at
                // any time on the 30th pass the < test. A to-date of 9999/12/31 stays MaxValue,
                // because adding a day would overflow.
                end = end.Date < DateTime.MaxValue.Date ? end.Date.AddDays(1) : DateTime.MaxValue;
            }
            return true;
        }

        /// <summary>
        /// Reads an amount field, full-width digits included; an empty field gives null.
        /// </summary>
        private bool ReadAmount(TextBox box, out decimal? amount)
        {
            amount = null;
            decimal value;
            var text = Util.ZenDigitToHanDigit(box.Text.Trim());
            if (text.Length == 0)
            {
                return true;
            }
            // TryParse uses the current culture and allows thousands separators, so 1,000 reads as
            // 1000.
            if (!decimal.TryParse(text, out value))
            {
                CustomMessageBox.Show(this, "金額は数字で入力してください.", "でんとりくん");
                // Focus moves to the field that failed, so the user can correct it at once.
                box.Focus();
                return false;
            }
            amount = value;
            return true;
        }
        #endregion

        /// <summary>
        /// Copies every stored file that is not deleted, with its trade's client and subject, into
        /// the results; items whose trade is missing are left out.
        /// </summary>
        private void FillResults()
        {
            results.Clear();
            // The row filter leaves out items whose Deleted column is true, and CurrentRows leaves
            // out rows that were removed but not yet accepted.
            DataView items = new DataView(TradingDatabase.Items, "NOT Deleted", "", DataViewRowState.CurrentRows);
            foreach (DataRowView rv in items)
            {
                TradesDataSet.TradeItemRow item = (TradesDataSet.TradeItemRow)rv.Row;
                // The trade is found by the item's ID alone, as the trades table's primary key;
                // items of one trade share its ID and differ by SubID.
                TradesDataSet.TradeRow trade = TradingDatabase.Trades.Rows.Find(item.ID) as TradesDataSet.TradeRow;
                if (trade != null)
                {
                    results.Rows.Add(item.ID, item.SubID, trade.Client, trade.Subject, item.TradeDate, item.Amount,
                        item.Type, item.Invoice, item.Filename);
                }
            }
        }

        #region 検索ボタンハンドラ
        /// <summary>
        /// All fields are read before anything changes. On a bad field the previous results and
        /// filter stay, and short-circuiting shows only the first error.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            DateTime start, end;
            decimal? amountFrom, amountTo;
            if (!ReadPeriod(out start, out end) || !ReadAmount(editAmountFrom, out amountFrom) || !ReadAmount(editAmountTo, out amountTo))
            {
                return;
            }

            // Each clause ends in a space and the next joins with AND; no clause shows every row.
            var tempRowFilter = new StringBuilder();
            // Example: a from-date of 2024/04/01 and an amount-from of 1000 give "TradeDate >=
            // '2024/04/01' AND Amount >= 1000 ".
            Action<string> and = clause => tempRowFilter.Append((tempRowFilter.Length != 0 ? "AND " : "") + clause + " ");
            if (start != DateTime.MinValue)
                and("TradeDate >= '" + start.ToString("yyyy/MM/dd") + "'");
            if (end != DateTime.MaxValue)
                and("TradeDate < '" + end.ToString("yyyy/MM/dd") + "'");
            if (amountFrom.HasValue)
                and("Amount >= " + amountFrom.Value.ToString(CultureInfo.InvariantCulture));
            if (amountTo.HasValue)
                and("Amount <= " + amountTo.Value.ToString(CultureInfo.InvariantCulture));
            foreach (var condition in new[] { new { Column = "Client", Box = editCompany }, new { Column = "Subject", Box = editTradingName },
                new { Column = "Type", Box = editDataType } })
            {
                var text = condition.Box.Text.Trim();
                if (text.Length > 0)
                    and(condition.Column + " LIKE '%" + Util.EscapeForLike(text) + "%'");
            }

            // The results are rebuilt from the store before the filter is set, so every search
            // sees rows added or removed since the last one.
            FillResults();
            gridView.RowFilter = tempRowFilter.ToString();
            DataCount();
        }
        #endregion

        #region クリアボタンハンドラ
        /// <summary>
        /// Only the fields are emptied; the shown results and their filter stay until the next
        /// search.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            foreach (var box in new[] { editTradingName, editCompany, editDataType, editDateFrom, editDateTo, editAmountFrom, editAmountTo })
            {
                box.Text = "";
            }
            editTradingName.Focus();
        }
        #endregion

        #region フォルダ出力ボタンハンドラ
        /// <summary>
        /// Only the date fields are read; the other search fields and the shown results play no
        /// part in the folder export.
        /// </summary>
        private void btnExportFolder_Click(object sender, EventArgs e)
        {
            DateTime start, end;
            if (!ReadPeriod(out start, out end))
            {
                return;
            }
            ImportExport_DirectoryExport export = new ImportExport_DirectoryExport();
            // The period is checked for data before the folder picker opens, so the user is not
            // asked for a folder when nothing would be written.
            if (!export.HaveDataCount(start, end))
            {
                CustomMessageBox.Show(this, "指定期間のデータがありません.", "でんとりくん");
                return;
            }
            // The dialog keeps the folder chosen last time.
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // The completion message appears only when the export returns true.
                if (export.ExportFilesToDirectory(this, start, end, folderBrowserDialog1.SelectedPath))
                {
                    CustomMessageBox.Show(this, "フォルダへの出力が完了しました.", "でんとりくん");
                }
            }
        }
        #endregion

        #region DataGridView_CellContentClick イベントハンドラ
        private void grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks come with a row index of -1, and clicks in other columns are ignored;
            // only the view column opens a file.
            if ((e.ColumnIndex >= 0 && e.ColumnIndex < grid.Columns.Count) &&
                (e.RowIndex >= 0 && e.RowIndex < grid.Rows.Count) &&
                grid.Columns[e.ColumnIndex].Name == "view")
            {
                // 表示ボタンが押されたら
                DataRowView row = (DataRowView)grid.Rows[e.RowIndex].DataBoundItem;
                // The key values are given in the order ID, SubID, matching the items table's
                // two-column primary key.
                TradeDataItemManage.ViewItem(this, (TradesDataSet.TradeItemRow)TradingDatabase.Items.Rows.Find(new object[] { row["ID"], row["SubID"] }));
            }
        }
        #endregion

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
        /// Every search text box and the panel itself send KeyPress to EnterKey_Pressed, so Enter
        /// in any field runs a search.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle gridCellStyle = new DataGridViewCellStyle();
            this.label1 = new Label();
            this.label6 = new Label();
            this.grid = new DataGridView();
            this.panel2 = new Panel();
            this.dataCount = new Label();
            this.label7 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.editTradingName = new TextBox();
            this.editCompany = new TextBox();
            this.editDataType = new TextBox();
            this.editDateFrom = new TextBox();
            this.editDateTo = new TextBox();
            this.editAmountFrom = new TextBox();
            this.editAmountTo = new TextBox();
            this.btnSearch = new GradationPushButton();
            this.btnClear = new GradationPushButton();
            this.btnExportFolder = new GradationPushButton();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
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
            this.label1.Size = new Size(119, 31);
            this.label1.TabIndex = 0;
            this.label1.Text = "検索・閲覧";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("メイリオ", 14.25F, FontStyle.Bold);
            this.label6.Location = new Point(6, 11);
            this.label6.Name = "label6";
            this.label6.Size = new Size(88, 28);
            this.label6.TabIndex = 0;
            this.label6.Text = "検索結果";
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
            this.grid.Size = new Size(881, 189);
            this.grid.TabIndex = 1;
            this.grid.CellContentClick += new DataGridViewCellEventHandler(this.grid_CellContentClick);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panel2.BackColor = Color.White;
            this.panel2.Controls.Add(this.dataCount);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.grid);
            this.panel2.Location = new Point(10, 228);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(882, 235);
            this.panel2.TabIndex = 20;
            // 
            // dataCount
            // 
            this.dataCount.AutoSize = true;
            this.dataCount.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.dataCount.Location = new Point(116, 15);
            this.dataCount.Name = "dataCount";
            this.dataCount.Size = new Size(42, 23);
            this.dataCount.TabIndex = 3;
            this.dataCount.Text = "(0件)";
            // 
            // label7
            // 
            this.label7.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label7.BackColor = Color.White;
            this.label7.Location = new Point(9, 48);
            this.label7.Name = "label7";
            this.label7.Size = new Size(882, 170);
            this.label7.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("メイリオ", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new Point(16, 48);
            this.label2.Name = "label2";
            this.label2.Size = new Size(88, 28);
            this.label2.TabIndex = 2;
            this.label2.Text = "検索条件";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = Color.MediumVioletRed;
            this.label3.Location = new Point(16, 89);
            this.label3.Name = "label3";
            this.label3.Size = new Size(74, 24);
            this.label3.TabIndex = 3;
            this.label3.Text = "取引件名";
            // 
            // editTradingName
            // 
            this.editTradingName.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.editTradingName.Location = new Point(96, 85);
            this.editTradingName.MaxLength = 200;
            this.editTradingName.Name = "editTradingName";
            this.editTradingName.Size = new Size(219, 31);
            this.editTradingName.TabIndex = 4;
            this.editTradingName.KeyPress += new KeyPressEventHandler(this.EnterKey_Pressed);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label4.ForeColor = Color.MediumVioletRed;
            this.label4.Location = new Point(340, 89);
            this.label4.Name = "label4";
            this.label4.Size = new Size(58, 24);
            this.label4.TabIndex = 5;
            this.label4.Text = "取引先";
            // 
            // editCompany
            // 
            this.editCompany.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.editCompany.Location = new Point(404, 85);
            this.editCompany.MaxLength = 200;
            this.editCompany.Name = "editCompany";
            this.editCompany.Size = new Size(219, 31);
            this.editCompany.TabIndex = 6;
            this.editCompany.KeyPress += new KeyPressEventHandler(this.EnterKey_Pressed);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label5.ForeColor = Color.MediumVioletRed;
            this.label5.Location = new Point(652, 89);
            this.label5.Name = "label5";
            this.label5.Size = new Size(42, 24);
            this.label5.TabIndex = 7;
            this.label5.Text = "種別";
            // 
            // editDataType
            // 
            this.editDataType.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.editDataType.Location = new Point(732, 85);
            this.editDataType.MaxLength = 200;
            this.editDataType.Name = "editDataType";
            this.editDataType.Size = new Size(149, 31);
            this.editDataType.TabIndex = 8;
            this.editDataType.KeyPress += new KeyPressEventHandler(this.EnterKey_Pressed);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label8.ForeColor = Color.MediumVioletRed;
            this.label8.Location = new Point(16, 128);
            this.label8.Name = "label8";
            this.label8.Size = new Size(58, 24);
            this.label8.TabIndex = 9;
            this.label8.Text = "取引日";
            // 
            // editDateFrom
            // 
            this.editDateFrom.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.editDateFrom.Location = new Point(96, 124);
            this.editDateFrom.MaxLength = 10;
            this.editDateFrom.Name = "editDateFrom";
            this.editDateFrom.Size = new Size(100, 31);
            this.editDateFrom.TabIndex = 10;
            this.editDateFrom.KeyPress += new KeyPressEventHandler(this.EnterKey_Pressed);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label9.Location = new Point(197, 128);
            this.label9.Name = "label9";
            this.label9.Size = new Size(24, 24);
            this.label9.TabIndex = 11;
            this.label9.Text = "～";
            // 
            // editDateTo
            // 
            this.editDateTo.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.editDateTo.Location = new Point(215, 124);
            this.editDateTo.MaxLength = 10;
            this.editDateTo.Name = "editDateTo";
            this.editDateTo.Size = new Size(100, 31);
            this.editDateTo.TabIndex = 12;
            this.editDateTo.KeyPress += new KeyPressEventHandler(this.EnterKey_Pressed);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label10.ForeColor = Color.MediumVioletRed;
            this.label10.Location = new Point(340, 128);
            this.label10.Name = "label10";
            this.label10.Size = new Size(42, 24);
            this.label10.TabIndex = 13;
            this.label10.Text = "金額";
            // 
            // editAmountFrom
            // 
            this.editAmountFrom.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.editAmountFrom.Location = new Point(404, 124);
            this.editAmountFrom.MaxLength = 20;
            this.editAmountFrom.Name = "editAmountFrom";
            this.editAmountFrom.Size = new Size(100, 31);
            this.editAmountFrom.TabIndex = 14;
            this.editAmountFrom.KeyPress += new KeyPressEventHandler(this.EnterKey_Pressed);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label11.Location = new Point(505, 128);
            this.label11.Name = "label11";
            this.label11.Size = new Size(24, 24);
            this.label11.TabIndex = 15;
            this.label11.Text = "～";
            // 
            // editAmountTo
            // 
            this.editAmountTo.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.editAmountTo.Location = new Point(523, 124);
            this.editAmountTo.MaxLength = 20;
            this.editAmountTo.Name = "editAmountTo";
            this.editAmountTo.Size = new Size(100, 31);
            this.editAmountTo.TabIndex = 16;
            this.editAmountTo.KeyPress += new KeyPressEventHandler(this.EnterKey_Pressed);
            // 
            // btnSearch
            // 
            this.btnSearch.BorderColor = Color.LightCyan;
            this.btnSearch.ButtonForeColor = Color.FromArgb(192, 0, 192);
            this.btnSearch.DisplayBorder = false;
            this.btnSearch.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnSearch.GradationRate = 60;
            this.btnSearch.Location = new Point(93, 170);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Radius = 8;
            this.btnSearch.Size = new Size(160, 34);
            this.btnSearch.TabIndex = 17;
            this.btnSearch.Text = "検索";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // btnClear
            // 
            this.btnClear.BorderColor = Color.LightCyan;
            this.btnClear.ButtonForeColor = Color.Silver;
            this.btnClear.DisplayBorder = false;
            this.btnClear.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnClear.GradationRate = 80;
            this.btnClear.Location = new Point(285, 170);
            this.btnClear.Name = "btnClear";
            this.btnClear.Radius = 8;
            this.btnClear.Size = new Size(160, 34);
            this.btnClear.TabIndex = 18;
            this.btnClear.Text = "検索条件をクリア";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // btnExportFolder
            // 
            this.btnExportFolder.BorderColor = Color.LightCyan;
            this.btnExportFolder.ButtonForeColor = Color.FromArgb(192, 0, 192);
            this.btnExportFolder.DisplayBorder = false;
            this.btnExportFolder.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnExportFolder.GradationRate = 60;
            this.btnExportFolder.Location = new Point(652, 170);
            this.btnExportFolder.Name = "btnExportFolder";
            this.btnExportFolder.Radius = 8;
            this.btnExportFolder.Size = new Size(229, 34);
            this.btnExportFolder.TabIndex = 19;
            this.btnExportFolder.Text = "期間のファイルをフォルダに出力";
            this.btnExportFolder.UseVisualStyleBackColor = true;
            this.btnExportFolder.Click += new EventHandler(this.btnExportFolder_Click);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "出力先のフォルダを選んでください";
            // 
            // SearchTransactions
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.editTradingName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.editCompany);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.editDataType);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.editDateFrom);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.editDateTo);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.editAmountFrom);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.editAmountTo);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnExportFolder);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.MinimumSize = new Size(900, 470);
            this.Name = "SearchTransactions";
            this.Size = new Size(900, 470);
            this.Load += new EventHandler(this.SearchTransactions_Load);
            this.KeyPress += new KeyPressEventHandler(this.EnterKey_Pressed);
            ((ISupportInitialize)(this.grid)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
