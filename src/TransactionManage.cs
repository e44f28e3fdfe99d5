/*
 * Lists rows of TradingDatabase.Trades through a DataView sorted by ModifiedTime, newest first,
 * and narrows them with a RowFilter built from the search fields. The view starts with the filter
 * "ID = -1", so the grid stays empty until a search runs. A database-changed event points the
 * view at the new table, keeping the grid's columns, and resets that filter. A count-changed
 * event only refreshes autocomplete and the count label. Row buttons and the new-trade button
 * raise SelectionChanged with a MenuSelectionArgs, and the host decides what to open. Column
 * widths are restored at Load and saved at Closing under the same section and entry keys.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DentoriKun
{
    public class TransactionManage : SubPanel
    {
        /// <summary>
        /// The search filter lives on this view, so whenever it is rebuilt the filter returns to
        /// the hide-all state and earlier results are lost.
        /// </summary>
        DataView gridView;
        /// <summary>
        /// Util.RetrieveColumnWidth and Util.SaveColumnWidth both use this section and entry pair,
        /// so widths saved on close are the ones read back at Load.
        /// </summary>
        const string SAVE_SECTION = "TransactionManager";
        const string SAVE_ENTRY = "DataGrid";

        private IContainer components = null;
        private Label label1;
        private Label label6;
        private GradationPushButton btnNewTrade;
        private DataGridView grid;
        private Panel panel2;
        private Label label7;
        private Label label2;
        private Label label3;
        private Label label5;
        private TextBox editTradingName;
        private GradationPushButton btnClear;
        private TextBox editCompany;
        private ComboBox comboTradingType;
        private Label label4;
        private GradationPushButton btnSearch;
        private Label dataCount;

        /// <summary>
        /// Every raise checks for null first, so with no subscriber the button clicks do nothing.
        /// </summary>
        [Browsable(true)]
        [Description("選択状態が変化した")]
        public event MenuEventHandler SelectionChanged;
        
        public TransactionManage()
        {
            InitializeComponent();
            comboTradingType.Items.AddRange(TradeTypes.TradeType);

            // データベースが変更されたときのイベントハンドラを登録
            TradingDatabase.Database.TradingDatabaseChanged += new EventHandler<EventArgs>(Database_TradingDatabaseChanged);
            // The count handler leaves the view and its filter as they are and only refreshes
            // autocomplete and the count label.
            TradingDatabase.Database.TradingDatabaseCountChanged += new EventHandler<EventArgs>(Database_TradingDatabaseCountChanged);
            
            // データベースのロードが終わってる可能性を考え、このタイミングで強制的にイベントハンドラを呼ぶ
            Database_TradingDatabaseChanged(null, null);
        }
        void PrepareAutoComplete()
        {
            AutoCompleteTextBox.AutoCompleteSetter(editCompany, AutoCompleteTextBox.BehaviorType.Client);
            AutoCompleteTextBox.AutoCompleteSetter(editTradingName, AutoCompleteTextBox.BehaviorType.Subject);
        }
        void Database_TradingDatabaseCountChanged(object sender, EventArgs e)
        {
            PrepareAutoComplete();
            DataCount();
        }
        /// <summary>
        /// The subject box gets focus before the base class finishes showing the panel.
        /// </summary>
        public override void PanelShow()
        {
            editTradingName.Focus();
            base.PanelShow();
        }
        /// <summary>
        /// The constructor also calls this, so gridView already exists by the time Load runs
        /// InitGridView.
        /// </summary>
        private void Database_TradingDatabaseChanged(object sender, EventArgs e)
        {
            if (gridView == null) gridView = new DataView(TradingDatabase.Trades);
            else gridView.Table = TradingDatabase.Trades;
            grid.DataSource = gridView;
            
            gridView.Sort = "ModifiedTime DESC";     // ソート
            gridView.RowFilter = "ID = -1";    // フィルターを適用。はじめはトレードログは全て非表示にする
            DataCount();
            PrepareAutoComplete();
        }
        private void InitGridView()
        {
            // DataGridView のセルの枠線を消去
            Util.SetGridViewCellBorderStyle(grid);

            // Binding here makes the grid generate columns from the table, so the name lookups
            // below can find them. A missing name returns null, and setting a property on it
            // throws.
            grid.DataSource = gridView;
            grid.Columns["ID"].Visible = false;
            grid.Columns["Subject"].HeaderText = "取引件名";
            grid.Columns["Subject"].Width = 200;
            grid.Columns["Client"].HeaderText = "取引先";
            grid.Columns["Client"].Width = 200;
            grid.Columns["Type"].HeaderText = "売買区分";
            grid.Columns["Description"].Visible = false;
            grid.Columns["RegisteredTime"].Visible = false;
            grid.Columns["ModifiedTime"].HeaderText = "更新日時";
            grid.Columns["ModifiedTime"].DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss";

            // 編集ボタン
            DataGridViewButtonColumn edit_button = new DataGridViewButtonColumn();
            edit_button.CellTemplate = new DentorikunDataGridViewButtonCell();
            edit_button.HeaderText = "";
            edit_button.Name = "edit";
            // Each row shows the column's Text rather than a cell value, because the bound table
            // has no value for this column.
            edit_button.UseColumnTextForButtonValue = true;
            edit_button.Text = "編集";
            edit_button.FlatStyle = FlatStyle.Flat;
            edit_button.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
            edit_button.DefaultCellStyle.BackColor = System.Drawing.Color.LimeGreen;
            // The names "edit" and "manage" are matched in CellContentClick, so a rename must be
            // made in both places.
            grid.Columns.Add(edit_button);

            // 取引データ管理ボタン
            DataGridViewButtonColumn data_manage = new DataGridViewButtonColumn();
            data_manage.CellTemplate = new DentorikunDataGridViewButtonCell();
            data_manage.HeaderText = "";
            data_manage.Name = "manage";
            data_manage.UseColumnTextForButtonValue = true;
            data_manage.Text = "取引データ管理";
            data_manage.FlatStyle = FlatStyle.Flat;
            data_manage.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
            data_manage.DefaultCellStyle.BackColor = System.Drawing.Color.LimeGreen;
            grid.Columns.Add(data_manage);

            Util.GridViewSelectionColor(grid, new string[] { "edit", "manage" });

            // Sort and filter are applied again here, so the grid is empty and the count reads
            // (0件) when the panel first appears.
            gridView.Sort = "ModifiedTime DESC";     // ソート
            gridView.RowFilter = "ID = -1";    // フィルターを適用。はじめはトレードログは全て非表示にする
            DataCount();

            // Widths are restored after the button columns are added, so their saved widths apply
            // too.
            Util.RetrieveColumnWidth(grid, SAVE_SECTION, SAVE_ENTRY);
            Util.SetRowHeight(grid, 1.25);
        }

        #region SubMenu
        public override void Closing()
        {
            // Widths are saved only while the panel is shown.
            if (PanelShown)
            {
                Util.SaveColumnWidth(grid, SAVE_SECTION, SAVE_ENTRY);
            }
            base.Closing();
        }
        #endregion

        #region フォーム
        private void TransactionManage_Load(object sender, EventArgs e)
        {
            InitGridView();
        }
        #endregion

        /// <summary>
        /// gridView.Count counts only the rows that pass the filter. With three matches the label
        /// reads (3件).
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
            if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Return)
            {
                // 検索ボタンをクリックしたことと同じ
                btnSearch.PerformClick();
                e.Handled = true;   // 入力キーを消去
            }
        }
        #endregion

        #region 新規登録ボタンハンドラ
        /// <summary>
        /// ADDTRADE carries no row, unlike the edit and manage events.
        /// </summary>
        private void btnNewTrade_Click(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, new MenuSelectionArgs(SelectedMenuItem.ADDTRADE));
            }
        }
        #endregion

        #region 検索ボタンハンドラ
        private void btnSearch_Click(object sender, EventArgs e)
        {
            var subject = this.editTradingName.Text.Trim();
            var clientName = this.editCompany.Text.Trim();
            // When SelectedIndex is -1, SelectedItem is null, so type becomes "" and adds no
            // condition.
            var type = this.comboTradingType.SelectedItem as string ?? "";

            // Example: subject "abc" with a selected type T builds "Subject LIKE '%abc%' AND Type
            // LIKE '%T%' ". With all fields empty the filter is an empty string, which shows every
            // row instead of none.
            var tempRowFilter = new System.Text.StringBuilder();
            
            if (subject.Length > 0)
            {
                // Each clause ends in a space, so the next "AND " joins onto it cleanly. The
                // Length check adds AND only after a clause already exists.
                tempRowFilter.Append("Subject LIKE '%" + Util.EscapeForLike(subject) + "%' ");
            }
            if (clientName.Length > 0)
            {
                tempRowFilter.Append((tempRowFilter.Length != 0 ? "AND " : "") + "Client LIKE '%" + Util.EscapeForLike(clientName) + "%' ");
            }
            if (type.Length > 0)
            {
                tempRowFilter.Append((tempRowFilter.Length != 0 ? "AND " : "") + "Type LIKE '%" + Util.EscapeForLike(type) + "%' ");
            }

            gridView.RowFilter = tempRowFilter.ToString();
            DataCount();
        }
        #endregion

        #region クリアボタンハンドラ
        /// <summary>
        /// Only the inputs are cleared. The grid keeps its last filter until Search is pressed
        /// again.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            editTradingName.Text = "";
            editCompany.Text = "";
            comboTradingType.SelectedIndex = -1;
            editTradingName.Focus();
        }
        #endregion

        #region DataGridView_CellContentClick イベントハンドラ
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row give RowIndex -1, and the bounds check skips them.
            if ((e.ColumnIndex >= 0 && e.ColumnIndex < grid.Columns.Count) &&
                (e.RowIndex >= 0 && e.RowIndex < grid.Rows.Count))
            {
                // The bound item is the row's entry in gridView. It is handed to subscribers
                // unchanged, so they read the record from it.
                object SelectRow = grid.Rows[e.RowIndex].DataBoundItem;
                DataGridViewColumn ThisColumn = grid.Columns[e.ColumnIndex];

                if (ThisColumn.Name == "edit")
                {
                    // 編集ボタンだったら
                    MenuSelectionArgs Args = new MenuSelectionArgs(SelectedMenuItem.EDITTRADE, SelectRow);
                    if (SelectionChanged != null)
                        SelectionChanged(this, Args);
                }
                else if (ThisColumn.Name == "manage")
                {
                    // 取引データ管理ボタンが押されたら
                    MenuSelectionArgs Args = new MenuSelectionArgs(SelectedMenuItem.TRADEMANAGE, SelectRow);
                    if (SelectionChanged != null)
                        SelectionChanged(this, Args);
                }
            }
        }
        #endregion

        /// <summary>
        /// components is null here, so only the base disposal does any work.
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
        /// Hooks up the grid's CellContentClick, the button Click handlers, the Load handler that
        /// runs InitGridView, and EnterKey_Pressed on the two text boxes, the combo box and the panel.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle gridCellStyle = new DataGridViewCellStyle();
            this.label1 = new Label();
            this.label6 = new Label();
            this.grid = new DataGridView();
            this.btnNewTrade = new GradationPushButton();
            this.panel2 = new Panel();
            this.dataCount = new Label();
            this.label7 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label5 = new Label();
            this.editTradingName = new TextBox();
            this.btnClear = new GradationPushButton();
            this.editCompany = new TextBox();
            this.comboTradingType = new ComboBox();
            this.label4 = new Label();
            this.btnSearch = new GradationPushButton();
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
            this.label1.Size = new Size(98, 31);
            this.label1.TabIndex = 0;
            this.label1.Text = "取引管理";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("メイリオ", 14.25F, FontStyle.Bold);
            this.label6.Location = new Point(6, 11);
            this.label6.Name = "label6";
            this.label6.Size = new Size(88, 28);
            this.label6.TabIndex = 0;
            this.label6.Text = "取引一覧";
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
            this.grid.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // btnNewTrade
            // 
            this.btnNewTrade.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnNewTrade.BorderColor = Color.LightCyan;
            this.btnNewTrade.ButtonForeColor = Color.FromArgb(192, 0, 192);
            this.btnNewTrade.DisplayBorder = false;
            this.btnNewTrade.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnNewTrade.GradationRate = 60;
            this.btnNewTrade.Location = new Point(730, 5);
            this.btnNewTrade.Name = "btnNewTrade";
            this.btnNewTrade.Radius = 8;
            this.btnNewTrade.Size = new Size(141, 34);
            this.btnNewTrade.TabIndex = 2;
            this.btnNewTrade.Text = "新規登録";
            this.btnNewTrade.UseVisualStyleBackColor = true;
            this.btnNewTrade.Click += new EventHandler(this.btnNewTrade_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panel2.BackColor = Color.White;
            this.panel2.Controls.Add(this.dataCount);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.btnNewTrade);
            this.panel2.Controls.Add(this.grid);
            this.panel2.Location = new Point(10, 228);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(882, 235);
            this.panel2.TabIndex = 11;
            // 
            // dataCount
            // 
            this.dataCount.AutoSize = true;
            this.dataCount.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.dataCount.Location = new Point(116, 15);
            this.dataCount.Name = "dataCount";
            this.dataCount.Size = new Size(42, 23);
            this.dataCount.TabIndex = 3;
            this.dataCount.Text = "(25)";
            // 
            // label7
            // 
            this.label7.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label7.BackColor = Color.White;
            this.label7.Location = new Point(9, 48);
            this.label7.Name = "label7";
            this.label7.Size = new Size(882, 154);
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
            this.label3.Location = new Point(16, 94);
            this.label3.Name = "label3";
            this.label3.Size = new Size(74, 24);
            this.label3.TabIndex = 3;
            this.label3.Text = "取引件名";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label5.ForeColor = Color.MediumVioletRed;
            this.label5.Location = new Point(652, 93);
            this.label5.Name = "label5";
            this.label5.Size = new Size(74, 24);
            this.label5.TabIndex = 7;
            this.label5.Text = "売買区分";
            // 
            // editTradingName
            // 
            this.editTradingName.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.editTradingName.Location = new Point(96, 90);
            this.editTradingName.MaxLength = 200;
            this.editTradingName.Name = "editTradingName";
            this.editTradingName.Size = new Size(219, 31);
            this.editTradingName.TabIndex = 4;
            this.editTradingName.KeyPress += new KeyPressEventHandler(this.EnterKey_Pressed);
            // 
            // btnClear
            // 
            this.btnClear.BorderColor = Color.LightCyan;
            this.btnClear.ButtonForeColor = Color.Silver;
            this.btnClear.DisplayBorder = false;
            this.btnClear.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnClear.GradationRate = 80;
            this.btnClear.Location = new Point(285, 150);
            this.btnClear.Name = "btnClear";
            this.btnClear.Radius = 8;
            this.btnClear.Size = new Size(160, 34);
            this.btnClear.TabIndex = 10;
            this.btnClear.Text = "検索条件をクリア";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // editCompany
            // 
            this.editCompany.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.editCompany.Location = new Point(404, 90);
            this.editCompany.MaxLength = 200;
            this.editCompany.Name = "editCompany";
            this.editCompany.Size = new Size(219, 31);
            this.editCompany.TabIndex = 6;
            this.editCompany.KeyPress += new KeyPressEventHandler(this.EnterKey_Pressed);
            // 
            // comboTradingType
            // 
            this.comboTradingType.BackColor = SystemColors.Window;
            this.comboTradingType.DropDownHeight = 200;
            this.comboTradingType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboTradingType.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.comboTradingType.FormattingEnabled = true;
            this.comboTradingType.IntegralHeight = false;
            this.comboTradingType.Location = new Point(732, 89);
            this.comboTradingType.Name = "comboTradingType";
            this.comboTradingType.Size = new Size(149, 32);
            this.comboTradingType.TabIndex = 8;
            this.comboTradingType.KeyPress += new KeyPressEventHandler(this.EnterKey_Pressed);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label4.ForeColor = Color.MediumVioletRed;
            this.label4.Location = new Point(340, 94);
            this.label4.Name = "label4";
            this.label4.Size = new Size(58, 24);
            this.label4.TabIndex = 5;
            this.label4.Text = "取引先";
            // 
            // btnSearch
            // 
            this.btnSearch.BorderColor = Color.LightCyan;
            this.btnSearch.ButtonForeColor = Color.FromArgb(192, 0, 192);
            this.btnSearch.DisplayBorder = false;
            this.btnSearch.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnSearch.GradationRate = 60;
            this.btnSearch.Location = new Point(93, 150);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Radius = 8;
            this.btnSearch.Size = new Size(160, 34);
            this.btnSearch.TabIndex = 9;
            this.btnSearch.Text = "検索";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // TransactionManage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.editTradingName);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.editCompany);
            this.Controls.Add(this.comboTradingType);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.MinimumSize = new Size(900, 470);
            this.Name = "TransactionManage";
            this.PanelShown = true;
            this.Size = new Size(900, 470);
            this.Load += new EventHandler(this.TransactionManage_Load);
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
