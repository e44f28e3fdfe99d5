/*
 * Shows a fixed-size modal message saying the export finished and naming the backup file to import
 * to undo the data deletion. The designer text of the message box is a template with {0} and {1}
 * placeholders. The public constructor first runs the designer setup through the protected
 * constructor, then fills both placeholders. OK or Enter sets DialogResult to OK, which ends a
 * ShowDialog call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DentoriKun
{
    public class ExportAndDeleteSuccessDialog : Form
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private NoWordwrapMultilineTextBox message;
        private GradationPushButton btnOK;

        /// <summary>
		/// Standard constructor
		/// </summary>
		protected ExportAndDeleteSuccessDialog()
        {
            // 
            // 必須のデザイナ サポート
            // 
            InitializeComponent();
        }

        public ExportAndDeleteSuccessDialog(string export, string backup) : this()
        {
            // Only bare file names are inserted, so "exports\a.csv" becomes "a.csv".
            message.Text = string.Format(message.Text, Path.GetFileName(export), Path.GetFileName(backup));
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportAndDeleteSuccessDialog));
            this.btnOK = new GradationPushButton();
            this.message = new NoWordwrapMultilineTextBox();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.LightCyan;
            this.btnOK.ButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnOK.DisplayBorder = false;
            this.btnOK.Font = new System.Drawing.Font("メイリオ", 12.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOK.GradationRate = 60;
            this.btnOK.Location = new System.Drawing.Point(326, 214);
            this.btnOK.Name = "btnOK";
            this.btnOK.Radius = 8;
            this.btnOK.Size = new System.Drawing.Size(151, 31);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // message
            // 
            this.message.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.message.BackColor = System.Drawing.SystemColors.Control;
            this.message.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.message.Font = new System.Drawing.Font("メイリオ", 12.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.message.Location = new System.Drawing.Point(39, 24);
            this.message.Multiline = true;
            this.message.Name = "message";
            this.message.ReadOnly = true;
            this.message.Size = new System.Drawing.Size(719, 170);
            this.message.TabIndex = 1;
            this.message.Text = "{0}\r\nファイルにエクスポートを完了しました。\r\nでんとりくんのデータ削除を取り消したい場合は、併せて出力した\r\n{1}\r\nをインポートして下さい。";
            // 
            // ExportAndDeleteSuccessDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(789, 257);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportAndDeleteSuccessDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "でんとりくん";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
