/*
 * Registers one PDF or image file under the trade handed on by TradeDataItemManage. The file is
 * dropped on the panel or chosen with a file dialog; amount (full-width digits accepted), date,
 * data type and invoice number are entered beside it. After ConfirmNewData answers OK the file is
 * copied into the registered-file folder under a stored name no other file has, the TradeItem row
 * is added and the store saved, and the panel returns to that trade's data list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DentoriKun.Data;

namespace DentoriKun
{
    public class AddNewTradingData : SubPanel
    {
        /// <summary>The data types a registered file can have.</summary>
        public static readonly string[] DataTypes = new string[] { "見積もり", "注文書", "契約書", "納品書", "請求書", "領収書", "その他" };
        /// <summary>
        /// IsAcceptable lower-cases a file's extension before looking it up here, so ".PDF" or
        /// ".Jpg" also pass. The file dialog's filter lists the same eight patterns.
        /// </summary>
        static readonly string[] Extensions = new string[] { ".pdf", ".png", ".jpg", ".jpeg", ".gif", ".bmp", ".tif", ".tiff" };

        /// <summary>
        /// Holds the row passed to SetData, or null when SetData got anything else. Cancel and
        /// Register both hand it back when they return to the trade list.
        /// </summary>
        TradesDataSet.TradeRow trade;
        /// <summary>The chosen file's full path, or "" before one is chosen.</summary>
        string filename = "";

        private IContainer components = null;
        private Label label1;
        private Label tradeName;
        private Label dropArea;
        private GradationPushButton btnSelectFile;
        private Label label2;
        private TextBox editAmount;
        private Label label3;
        private DateTimePicker dateTrade;
        private Label label4;
        private ComboBox comboDataType;
        private Label label5;
        private TextBox editInvoice;
        private GradationPushButton btnRegist;
        private GradationPushButton btnCancel;
        private OpenFileDialog openFileDialog1;

        public AddNewTradingData()
        {
            InitializeComponent();
            // Items follow DataTypes order, so SelectedIndex 0 in SetData picks the first entry.
            // The DropDownList style means comboDataType.Text is always one of these strings.
            comboDataType.Items.AddRange(DataTypes);
        }

        /// <summary>
        /// Takes the trade whose data is to be registered and empties the form; false for anything
        /// else.
        /// </summary>
        public bool SetData(object args)
        {
            // The "as" cast leaves trade null for any other argument, and the form is then left
            // untouched.
            trade = args as TradesDataSet.TradeRow;
            if (trade == null)
                return false;
            tradeName.Text = trade.Subject + "（" + trade.Client + "）";
            // Clears both filename and the drop label, so a file chosen for an earlier trade is
            // not carried into this one.
            SetFile("");
            editAmount.Text = "";
            dateTrade.Value = DateTime.Today;
            comboDataType.SelectedIndex = 0;
            editInvoice.Text = "";
            return true;
        }

        private void SetFile(string path)
        {
            filename = path;
            // With no path the drop prompt is shown. Otherwise only the name is shown, so
            // "C:\a\b\見積.pdf" appears as "見積.pdf".
            dropArea.Text = path.Length == 0 ? "ここにPDFまたは画像ファイルをドロップ" : Path.GetFileName(path);
        }

        private static bool IsAcceptable(string path)
        {
            // A path without an extension gives "", which is not in the list. A listed extension
            // still fails if the file is not there.
            return Extensions.Contains(Path.GetExtension(path).ToLowerInvariant()) && File.Exists(path);
        }

        private void AddNewTradingData_DragEnter(object sender, DragEventArgs e)
        {
            // One PDF or image file at a time.
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            // The Copy effect is offered only when exactly one path passes IsAcceptable. Any other
            // drag gets None, so the drop is refused.
            e.Effect = files != null && files.Length == 1 && IsAcceptable(files[0]) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void AddNewTradingData_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            // The same test runs again on the drop itself, so the file's existence is checked once
            // more at that moment.
            if (files != null && files.Length == 1 && IsAcceptable(files[0]))
            {
                SetFile(files[0]);
            }
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // Any result other than OK keeps the file already chosen, if any.
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                SetFile(openFileDialog1.FileName);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Returns to the same trade's list without copying or saving anything.
            Util.GetMainPanel(this).SelectPanel(this, new MenuSelectionArgs(SelectedMenuItem.TRADEMANAGE, trade));
        }

        private void btnRegist_Click(object sender, EventArgs e)
        {
            decimal amount;
            // For example, "12,340.5" parses as 12340.5. NumberStyles.Number with the invariant
            // culture takes "," as the thousands separator and "." as the decimal point whatever
            // the system locale, and also allows a leading sign. Empty text fails and is reported
            // below.
            bool amountGiven = decimal.TryParse(Util.ZenDigitToHanDigit(editAmount.Text.Trim()), NumberStyles.Number, CultureInfo.InvariantCulture, out amount);
            string errMsg = "";
            // Both problems are collected into one message, one per line, before anything is
            // shown.
            if (filename.Length == 0)
                errMsg += "ファイルを選択してください\r\n";
            if (!amountGiven)
                errMsg += "金額を入力してください\r\n";
            if (errMsg.Length > 0)
            {
                // TrimEnd drops the last line break. Focus goes to the file button when no file is
                // chosen, and to the amount box otherwise.
                CustomMessageBox.Show(this, errMsg.TrimEnd());
                (filename.Length == 0 ? (Control)btnSelectFile : editAmount).Focus();
                return;
            }
            // .Date drops the time of day, so only the picked day is stored.
            DateTime tradeDate = dateTrade.Value.Date;
            string type = comboDataType.Text;
            string invoice = editInvoice.Text.Trim();
            // Only the bare file name goes to the confirmation and into the row. The full path
            // stays in filename, which is the copy source.
            string original = Path.GetFileName(filename);

            ConfirmNewData form = new ConfirmNewData(amount, tradeDate, type, invoice, original);
            // Cancelling leaves the form as it is, and nothing has been copied yet.
            if (form.ShowDialog(this) != DialogResult.OK)
                return;

            // One timestamp serves both the stored name and the registration time passed to the
            // row, so the two agree.
            DateTime now = DateTime.Now;
            string stored;
            try
            {
                // The stored name keeps the original's, with the registration time and, when a
                // file of that name is already there, a number that makes it unique; Copy never
                // overwrites.
                string directory = TradingDatabase.Database.RegisteredFileDirectory();
                // "見積.pdf" becomes "見積_" plus the 14-digit time plus ".pdf". If that name is
                // taken, "_2" is inserted before the extension, then "_3", and so on.
                string stem = Path.GetFileNameWithoutExtension(original) + "_" + now.ToString("yyyyMMddHHmmss");
                string extension = Path.GetExtension(original);
                stored = stem + extension;
                for (int n = 2; File.Exists(Path.Combine(directory, stored)); n++)
                {
                    stored = stem + "_" + n + extension;
                }
                // Any failure here returns through the catch before the row is added, including a
                // missing source, an inaccessible folder or an existing target.
                File.Copy(filename, Path.Combine(directory, stored));
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(this, "ファイルを登録できませんでした。\r\n" + ex.Message, "でんとりくん", CustomMBButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            TradingDatabase.Items.AddTradeItemRow(trade, original, stored, "V" + typeof(AddNewTradingData).Assembly.GetName().Version.ToString(3),
                amount, tradeDate, type, invoice, now, false, DateTime.MinValue);
            // The row is added before Save. Whichever way Save goes, the copied file is not
            // removed here and the panel still returns to the list.
            if (TradingDatabase.Database.Save())
            {
                CustomMessageBox.Show(this, "登録が完了しました ", "でんとりくん");
            }
            else
            {
                CustomMessageBox.Show(this, "保存に失敗しました。", "でんとりくん", CustomMBButtons.OK, MessageBoxIcon.Warning);
            }
            Util.GetMainPanel(this).SelectPanel(this, new MenuSelectionArgs(SelectedMenuItem.TRADEMANAGE, trade));
        }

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
        /// The drop handlers are attached to both the drop label and the panel. AllowDrop is set on
        /// the label.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.tradeName = new Label();
            this.dropArea = new Label();
            this.btnSelectFile = new GradationPushButton();
            this.label2 = new Label();
            this.editAmount = new TextBox();
            this.label3 = new Label();
            this.dateTrade = new DateTimePicker();
            this.label4 = new Label();
            this.comboDataType = new ComboBox();
            this.label5 = new Label();
            this.editInvoice = new TextBox();
            this.btnRegist = new GradationPushButton();
            this.btnCancel = new GradationPushButton();
            this.openFileDialog1 = new OpenFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("メイリオ", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new Point(7, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(208, 31);
            this.label1.TabIndex = 0;
            this.label1.Text = "取引データ新規登録";
            // 
            // tradeName
            // 
            this.tradeName.AutoEllipsis = true;
            this.tradeName.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.tradeName.ForeColor = Color.MediumVioletRed;
            this.tradeName.Location = new Point(10, 44);
            this.tradeName.Name = "tradeName";
            this.tradeName.Size = new Size(350, 24);
            this.tradeName.TabIndex = 1;
            // 
            // dropArea
            // 
            this.dropArea.AutoEllipsis = true;
            this.dropArea.BackColor = Color.White;
            this.dropArea.BorderStyle = BorderStyle.FixedSingle;
            this.dropArea.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.dropArea.Location = new Point(10, 76);
            this.dropArea.Name = "dropArea";
            this.dropArea.AllowDrop = true;
            this.dropArea.Size = new Size(230, 60);
            this.dropArea.TabIndex = 2;
            this.dropArea.TextAlign = ContentAlignment.MiddleCenter;
            this.dropArea.DragDrop += new DragEventHandler(this.AddNewTradingData_DragDrop);
            this.dropArea.DragEnter += new DragEventHandler(this.AddNewTradingData_DragEnter);
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.BorderColor = Color.LightCyan;
            this.btnSelectFile.ButtonForeColor = Color.FromArgb(192, 0, 192);
            this.btnSelectFile.DisplayBorder = false;
            this.btnSelectFile.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnSelectFile.GradationRate = 60;
            this.btnSelectFile.Location = new Point(248, 89);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Radius = 8;
            this.btnSelectFile.Size = new Size(110, 34);
            this.btnSelectFile.TabIndex = 3;
            this.btnSelectFile.Text = "ファイル選択";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new EventHandler(this.btnSelectFile_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new Point(56, 151);
            this.label2.Name = "label2";
            this.label2.Size = new Size(93, 24);
            this.label2.TabIndex = 4;
            this.label2.Text = "金額 (円)：";
            // 
            // editAmount
            // 
            this.editAmount.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.editAmount.Location = new Point(155, 148);
            this.editAmount.MaxLength = 20;
            this.editAmount.Name = "editAmount";
            this.editAmount.Size = new Size(205, 31);
            this.editAmount.TabIndex = 5;
            this.editAmount.TextAlign = HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new Point(91, 191);
            this.label3.Name = "label3";
            this.label3.Size = new Size(58, 24);
            this.label3.TabIndex = 6;
            this.label3.Text = "日付：";
            // 
            // dateTrade
            // 
            this.dateTrade.CustomFormat = "yyyy-MM-dd";
            this.dateTrade.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.dateTrade.Format = DateTimePickerFormat.Custom;
            this.dateTrade.Location = new Point(155, 188);
            this.dateTrade.Name = "dateTrade";
            this.dateTrade.Size = new Size(205, 31);
            this.dateTrade.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new Point(91, 231);
            this.label4.Name = "label4";
            this.label4.Size = new Size(58, 24);
            this.label4.TabIndex = 8;
            this.label4.Text = "種別：";
            // 
            // comboDataType
            // 
            this.comboDataType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboDataType.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.comboDataType.FormattingEnabled = true;
            this.comboDataType.Location = new Point(155, 228);
            this.comboDataType.Name = "comboDataType";
            this.comboDataType.Size = new Size(205, 32);
            this.comboDataType.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new Point(11, 271);
            this.label5.Name = "label5";
            this.label5.Size = new Size(138, 24);
            this.label5.TabIndex = 10;
            this.label5.Text = "インボイス番号：";
            // 
            // editInvoice
            // 
            this.editInvoice.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.editInvoice.Location = new Point(155, 268);
            this.editInvoice.MaxLength = 200;
            this.editInvoice.Name = "editInvoice";
            this.editInvoice.Size = new Size(205, 31);
            this.editInvoice.TabIndex = 11;
            // 
            // btnRegist
            // 
            this.btnRegist.BorderColor = Color.LightCyan;
            this.btnRegist.ButtonForeColor = Color.FromArgb(192, 0, 192);
            this.btnRegist.DisplayBorder = false;
            this.btnRegist.Font = new Font("メイリオ", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.btnRegist.GradationRate = 60;
            this.btnRegist.Location = new Point(30, 318);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Radius = 8;
            this.btnRegist.Size = new Size(140, 34);
            this.btnRegist.TabIndex = 12;
            this.btnRegist.Text = "登録";
            this.btnRegist.UseVisualStyleBackColor = true;
            this.btnRegist.Click += new EventHandler(this.btnRegist_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = Color.LightCyan;
            this.btnCancel.ButtonForeColor = Color.Silver;
            this.btnCancel.DisplayBorder = false;
            this.btnCancel.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.GradationRate = 80;
            this.btnCancel.Location = new Point(200, 318);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new Size(140, 34);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "PDF・画像ファイル|*.pdf;*.png;*.jpg;*.jpeg;*.gif;*.bmp;*.tif;*.tiff";
            this.openFileDialog1.Title = "登録するファイルを選択";
            // 
            // AddNewTradingData
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tradeName);
            this.Controls.Add(this.dropArea);
            this.Controls.Add(this.btnSelectFile);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.editAmount);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dateTrade);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboDataType);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.editInvoice);
            this.Controls.Add(this.btnRegist);
            this.Controls.Add(this.btnCancel);
            this.MinimumSize = new Size(370, 370);
            this.Name = "AddNewTradingData";
            this.Size = new Size(900, 470);
            this.DragDrop += new DragEventHandler(this.AddNewTradingData_DragDrop);
            this.DragEnter += new DragEventHandler(this.AddNewTradingData_DragEnter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
