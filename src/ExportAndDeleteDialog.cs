/*
 * Extended export dialog: the user picks a date; the trade data dated before it is exported and
 * removed from the store by ExportAndDelete after a confirmation. With no such data a message says
 * so and the dialog stays open. A completed export closes the dialog with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DentoriKun
{
    public class ExportAndDeleteDialog : Form
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private DateTimePicker dateBefore;
        private GradationPushButton btnExecute;
        private GradationPushButton btnCancel;

        /// <summary>
        /// The picker starts at today, and ExportAndDelete keeps only the date and targets items
        /// dated strictly before it, so by default today's items stay in the store.
        /// </summary>
        public ExportAndDeleteDialog()
        {
            InitializeComponent();
            dateBefore.Value = DateTime.Today;
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            string date = dateBefore.Value.ToString("yyyy/MM/dd");
            // Creating ExportAndDelete collects its target items at once, so Count and the later
            // removal both use the store as it is at this click, and both file names get the
            // current time here.
            ExportAndDelete export = new ExportAndDelete(dateBefore.Value);
            if (export.Count <= 0)
            {
                CustomMessageBox.Show(this, date + " より前の電子取引データはありません.", "でんとりくん");
                return;
            }
            // Cancel is the default button, so pressing Enter does not remove data.
            if (CustomMessageBox.Show(this, date + " より前の電子取引データ " + export.Count + "件をエクスポートし、\nでんとりくんから削除しますか？",
                "確認", CustomMBButtons.ExecuteCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) != DialogResult.OK)
            {
                return;
            }
            // Execute shows its own error message and returns false on failure; the dialog then
            // stays open for another try, and only success closes it with OK.
            if (export.Execute(this))
            {
                DialogResult = DialogResult.OK;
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
            this.label1 = new Label();
            this.label2 = new Label();
            this.dateBefore = new DateTimePicker();
            this.btnExecute = new GradationPushButton();
            this.btnCancel = new GradationPushButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new Point(24, 17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(474, 48);
            this.label1.TabIndex = 0;
            this.label1.Text = "指定した日付より前の電子取引データを抽出してエクスポートし、\r\n同時にでんとりくんから削除します。";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new Point(60, 88);
            this.label2.Name = "label2";
            this.label2.Size = new Size(58, 24);
            this.label2.TabIndex = 1;
            this.label2.Text = "日付：";
            // 
            // dateBefore
            // 
            this.dateBefore.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.dateBefore.CustomFormat = "yyyy/MM/dd";
            this.dateBefore.Format = DateTimePickerFormat.Custom;
            this.dateBefore.Location = new Point(124, 84);
            this.dateBefore.Name = "dateBefore";
            this.dateBefore.Size = new Size(180, 31);
            this.dateBefore.TabIndex = 2;
            // 
            // btnExecute
            // 
            this.btnExecute.BorderColor = Color.LightCyan;
            this.btnExecute.ButtonForeColor = Color.FromArgb(192, 0, 192);
            this.btnExecute.DisplayBorder = false;
            this.btnExecute.Font = new Font("メイリオ", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.btnExecute.GradationRate = 60;
            this.btnExecute.Location = new Point(100, 140);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Radius = 8;
            this.btnExecute.Size = new Size(140, 37);
            this.btnExecute.TabIndex = 3;
            this.btnExecute.Text = "実行";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new EventHandler(this.btnExecute_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = Color.LightCyan;
            this.btnCancel.ButtonForeColor = Color.Silver;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.DisplayBorder = false;
            this.btnCancel.Font = new Font("メイリオ", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.GradationRate = 80;
            this.btnCancel.Location = new Point(272, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new Size(140, 37);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ExportAndDeleteDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(520, 200);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.dateBefore);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportAndDeleteDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "拡張エクスポート";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
