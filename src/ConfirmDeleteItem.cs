/*
 * Shows a read-only summary of one stored transaction and asks whether deletion was approved under
 * the retention rules. Approving opens a second prompt, and only confirming that prompt sets the
 * form's result to Yes. The constructor fills the fields built by InitializeComponent, then passes
 * the invoice and file-name boxes to ControlMover.ResizeTextbox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DentoriKun
{
    public class ConfirmDeleteItem : Form
    {
        private IContainer components;

        private Label label1;

        private Label label2;

        private Label amount;

        private Label label3;

        private Label tradeDate;

        private Label label4;

        private Label type;

        private Label label5;

        private Label label6;

        private GradationPushButton btnCancel;

        private GradationPushButton btnRemove;

        private NoWordwrapMultilineTextBox invoice;

        private NoWordwrapMultilineTextBox filename;

        public ConfirmDeleteItem(decimal? valAmount, DateTime? valDateTime, string valType, string valInvoice, string valFilename)
        {
            InitializeComponent();
            // A missing amount is shown as 0 rather than left blank; "#,0" groups thousands and
            // shows no decimals, so 1234567 is shown as "1,234,567".
            if (!valAmount.HasValue)
            {
                valAmount = 0m;
            }
            amount.Text = valAmount.Value.ToString("#,0");
            // A missing date leaves the field empty instead of showing a default date.
            tradeDate.Text = (valDateTime.HasValue ? valDateTime.Value.ToString("yyyy-MM-dd") : "");
            type.Text = valType;
            invoice.Text = valInvoice;
            filename.Text = valFilename;
            ControlMover.ResizeTextbox(this, new List<TextBox> { invoice, filename });
        }

        /// <summary>
        /// Button2 makes cancel the default choice of the second prompt. Only OK from that prompt
        /// sets the form's result to Yes, which differs from the OK that btnRemove itself carries.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (CustomMessageBox.Show(this, "この取引を削除しますか？", "削除の確認", CustomMBButtons.ExecuteCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                DialogResult = DialogResult.Yes;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfirmDeleteItem));
            label1 = new Label();
            label2 = new Label();
            amount = new Label();
            label3 = new Label();
            tradeDate = new Label();
            label4 = new Label();
            type = new Label();
            label5 = new Label();
            label6 = new Label();
            btnCancel = new GradationPushButton();
            btnRemove = new GradationPushButton();
            invoice = new NoWordwrapMultilineTextBox();
            filename = new NoWordwrapMultilineTextBox();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label1.Location = new Point(24, 17);
            label1.Name = "label1";
            label1.Size = new Size(538, 72);
            label1.TabIndex = 1;
            label1.Text = "この電子取引データを削除する前に、「電子取引データの訂正および削除\r\nの防止に関する事務処理規定」に基づき、「取引情報訂正・削除申請書」\r\nを作成して削除許可を得ていますか？";
            label2.AutoSize = true;
            label2.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label2.Location = new Point(104, 110);
            label2.Name = "label2";
            label2.Size = new Size(93, 24);
            label2.TabIndex = 2;
            label2.Text = "金額 (円)：";
            amount.AutoSize = true;
            amount.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            amount.Location = new Point(203, 110);
            amount.Name = "amount";
            amount.Size = new Size(56, 24);
            amount.TabIndex = 3;
            amount.Text = "1,234";
            label3.AutoSize = true;
            label3.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label3.Location = new Point(139, 150);
            label3.Name = "label3";
            label3.Size = new Size(58, 24);
            label3.TabIndex = 4;
            label3.Text = "日付：";
            tradeDate.AutoSize = true;
            tradeDate.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            tradeDate.Location = new Point(203, 150);
            tradeDate.Name = "tradeDate";
            tradeDate.Size = new Size(104, 24);
            tradeDate.TabIndex = 5;
            tradeDate.Text = "2023-03-31";
            label4.AutoSize = true;
            label4.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label4.Location = new Point(139, 191);
            label4.Name = "label4";
            label4.Size = new Size(58, 24);
            label4.TabIndex = 6;
            label4.Text = "種別：";
            type.AutoSize = true;
            type.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            type.Location = new Point(203, 191);
            type.Name = "type";
            type.Size = new Size(74, 24);
            type.TabIndex = 7;
            type.Text = "見積もり";
            label5.AutoSize = true;
            label5.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label5.Location = new Point(59, 230);
            label5.Name = "label5";
            label5.Size = new Size(138, 24);
            label5.TabIndex = 8;
            label5.Text = "インボイス番号：";
            label6.AutoSize = true;
            label6.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label6.Location = new Point(91, 272);
            label6.Name = "label6";
            label6.Size = new Size(106, 24);
            label6.TabIndex = 10;
            label6.Text = "ファイル名：";
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCancel.BorderColor = Color.Lime;
            btnCancel.ButtonForeColor = Color.Silver;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.DisplayBorder = false;
            btnCancel.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            btnCancel.GradationRate = 80;
            btnCancel.Location = new Point(311, 328);
            btnCancel.Name = "btnCancel";
            btnCancel.Radius = 8;
            btnCancel.Size = new Size(140, 34);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "得ていない";
            btnCancel.UseVisualStyleBackColor = true;
            btnRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnRemove.BorderColor = Color.Lime;
            btnRemove.ButtonForeColor = Color.FromArgb(192, 0, 192);
            btnRemove.DialogResult = DialogResult.OK;
            btnRemove.DisplayBorder = false;
            btnRemove.Font = new Font("メイリオ", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            btnRemove.GradationRate = 60;
            btnRemove.Location = new Point(132, 328);
            btnRemove.Name = "btnRemove";
            btnRemove.Radius = 8;
            btnRemove.Size = new Size(140, 34);
            btnRemove.TabIndex = 12;
            btnRemove.Text = "得ている";
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += new EventHandler(btnRemove_Click);
            invoice.BackColor = SystemColors.Window;
            invoice.BorderStyle = BorderStyle.None;
            invoice.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            invoice.Location = new Point(203, 230);
            invoice.Multiline = true;
            invoice.Name = "invoice";
            invoice.ReadOnly = true;
            invoice.Size = new Size(359, 31);
            invoice.TabIndex = 9;
            invoice.Text = "invoice-number";
            filename.BackColor = SystemColors.Window;
            filename.BorderStyle = BorderStyle.None;
            filename.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            filename.Location = new Point(203, 272);
            filename.Multiline = true;
            filename.Name = "filename";
            filename.ReadOnly = true;
            filename.Size = new Size(359, 32);
            filename.TabIndex = 11;
            filename.Text = "filename";
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            CancelButton = btnCancel;
            ClientSize = new Size(584, 374);
            Controls.Add(filename);
            Controls.Add(invoice);
            Controls.Add(btnCancel);
            Controls.Add(btnRemove);
            Controls.Add(label6);
            Controls.Add(label5);
            Controls.Add(type);
            Controls.Add(label4);
            Controls.Add(tradeDate);
            Controls.Add(label3);
            Controls.Add(amount);
            Controls.Add(label2);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfirmDeleteItem";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "電子取引データの削除";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
