/*
 * Shows a read-only summary of a transaction about to be registered. Each button carries a
 * DialogResult, OK for 実行 and Cancel for キャンセル, and no click handler is attached. The constructor
 * fills the fields the same way as the deletion dialog, then passes the invoice and file-name
 * boxes to ControlMover.ResizeTextbox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DentoriKun
{
    public class ConfirmNewData : Form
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

        private GradationPushButton btnRegist;

        private NoWordwrapMultilineTextBox invoice;

        private NoWordwrapMultilineTextBox filename;

        public ConfirmNewData(decimal? valAmount, DateTime? valDateTime, string valType, string valInvoice, string valFilename)
        {
            InitializeComponent();
            // A null amount becomes 0, so amount.Text is never empty; a null date yields an empty
            // string instead.
            if (!valAmount.HasValue)
            {
                valAmount = 0m;
            }
            amount.Text = valAmount.Value.ToString("#,0");
            tradeDate.Text = (valDateTime.HasValue ? valDateTime.Value.ToString("yyyy-MM-dd") : "");
            type.Text = valType;
            invoice.Text = valInvoice;
            filename.Text = valFilename;
            // Called only after all texts are assigned, so it receives the two read-only boxes
            // with their final contents; no other control is passed.
            ControlMover.ResizeTextbox(this, new List<TextBox> { invoice, filename });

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfirmNewData));
            label1 = new Label();
            label2 = new Label();
            amount = new Label();
            label3 = new Label();
            tradeDate = new Label();
            label4 = new Label();
            type = new Label();
            label5 = new Label();
            label6 = new Label();
            filename = new NoWordwrapMultilineTextBox();
            invoice = new NoWordwrapMultilineTextBox();
            btnCancel = new GradationPushButton();
            btnRegist = new GradationPushButton();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Font = new Font("メイリオ", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label1.Location = new Point(52, 22);
            label1.Name = "label1";
            label1.Size = new Size(278, 28);
            label1.TabIndex = 0;
            label1.Text = "以下の内容で受け付けますか？";
            label2.AutoSize = true;
            label2.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label2.Location = new Point(66, 71);
            label2.Name = "label2";
            label2.Size = new Size(93, 24);
            label2.TabIndex = 1;
            label2.Text = "金額 (円)：";
            amount.AutoSize = true;
            amount.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            amount.Location = new Point(165, 71);
            amount.Name = "amount";
            amount.Size = new Size(56, 24);
            amount.TabIndex = 2;
            amount.Text = "1,234";
            label3.AutoSize = true;
            label3.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label3.Location = new Point(101, 111);
            label3.Name = "label3";
            label3.Size = new Size(58, 24);
            label3.TabIndex = 3;
            label3.Text = "日付：";
            tradeDate.AutoSize = true;
            tradeDate.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            tradeDate.Location = new Point(165, 111);
            tradeDate.Name = "tradeDate";
            tradeDate.Size = new Size(104, 24);
            tradeDate.TabIndex = 4;
            tradeDate.Text = "2023-03-31";
            label4.AutoSize = true;
            label4.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label4.Location = new Point(101, 152);
            label4.Name = "label4";
            label4.Size = new Size(58, 24);
            label4.TabIndex = 5;
            label4.Text = "種別：";
            type.AutoSize = true;
            type.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            type.Location = new Point(165, 152);
            type.Name = "type";
            type.Size = new Size(74, 24);
            type.TabIndex = 6;
            type.Text = "見積もり";
            label5.AutoSize = true;
            label5.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label5.Location = new Point(21, 191);
            label5.Name = "label5";
            label5.Size = new Size(138, 24);
            label5.TabIndex = 7;
            label5.Text = "インボイス番号：";
            label6.AutoSize = true;
            label6.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            label6.Location = new Point(53, 233);
            label6.Name = "label6";
            label6.Size = new Size(106, 24);
            label6.TabIndex = 9;
            label6.Text = "ファイル名：";
            filename.BackColor = SystemColors.Control;
            filename.BorderStyle = BorderStyle.None;
            filename.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            filename.Location = new Point(169, 230);
            filename.Multiline = true;
            filename.Name = "filename";
            filename.ReadOnly = true;
            filename.Size = new Size(350, 26);
            filename.TabIndex = 10;
            filename.Text = "filename";
            invoice.BackColor = SystemColors.Control;
            invoice.BorderStyle = BorderStyle.None;
            invoice.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            invoice.Location = new Point(169, 189);
            invoice.Multiline = true;
            invoice.Name = "invoice";
            invoice.ReadOnly = true;
            invoice.Size = new Size(350, 26);
            invoice.TabIndex = 8;
            invoice.Text = "Invoice";
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCancel.BorderColor = Color.LightCyan;
            btnCancel.ButtonForeColor = Color.Silver;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.DisplayBorder = false;
            btnCancel.Font = new Font("メイリオ", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
            btnCancel.GradationRate = 80;
            btnCancel.Location = new Point(276, 310);
            btnCancel.Name = "btnCancel";
            btnCancel.Radius = 8;
            btnCancel.Size = new Size(140, 34);
            btnCancel.TabIndex = 12;
            btnCancel.Text = "キャンセル";
            btnCancel.UseVisualStyleBackColor = true;
            btnRegist.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnRegist.BorderColor = Color.LightCyan;
            btnRegist.ButtonForeColor = Color.FromArgb(192, 0, 192);
            btnRegist.DialogResult = DialogResult.OK;
            btnRegist.DisplayBorder = false;
            btnRegist.Font = new Font("メイリオ", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
            btnRegist.GradationRate = 60;
            btnRegist.Location = new Point(97, 310);
            btnRegist.Name = "btnRegist";
            btnRegist.Radius = 8;
            btnRegist.Size = new Size(140, 34);
            btnRegist.TabIndex = 11;
            btnRegist.Text = "実行";
            btnRegist.UseVisualStyleBackColor = true;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(531, 356);
            Controls.Add(filename);
            Controls.Add(invoice);
            Controls.Add(btnCancel);
            Controls.Add(btnRegist);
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
            Name = "ConfirmNewData";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "電子取引データの確認";
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
