/*
 * Dialog that takes a 16-character license code, writes it to the file rdata in the user
 * configuration directory, and accepts it only if IsLicenseExists then reads that file back as
 * valid. IsLicenseExists decrypts the file with Util.Decrypt, requires a 12-character non-negative
 * number and caches a success in a static flag for the rest of the process.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace DentoriKun
{
    public class LicenseCode : Form
    {
        /// <summary>
        /// Set only after a successful check; failures are not cached, so the file is read again on
        /// the next call.
        /// </summary>
        private static bool TheLicenseExists = false;

        private IContainer components;
        private Label label1;
        private GradationPushButton btnOK;
        private GradationPushButton btnCancel;
        private MaskedTextBox txtLicense;

        public LicenseCode()
        {
            this.InitializeComponent();
        }

        private static string Filename
        {
            get
            {
                return Path.Combine(UserConfiguration.ConfigDirectory(), "rdata");
            }
        }

        public static bool IsLicenseExists
        {
            get
            {
                if (TheLicenseExists)
                {
                    return (true);
                }
                //---------------
                if (File.Exists(Filename))
                {
                    try
                    {
                        // ファイルを開く
                        using (StreamReader reader = new StreamReader(Filename))
                        {
                            // コードを読み込む
                            string sLicense = Util.Decrypt(reader.ReadToEnd());
                            // long.Parse throws on non-numeric text, and the catch below turns
                            // that and any read or decrypt failure into false. The checks need
                            // exactly 12 characters and a value from 0 to 999999999999, so leading
                            // zeros count toward the length.
                            long lLicense = long.Parse(sLicense);
                            // チェックする
                            if ((sLicense.Length != 12) || (lLicense < 0) || (lLicense >= 1000000000000))
                            {
                                // 不整合
                                return (false);
                            }
                            // 成功する
                            TheLicenseExists = true;
                            return (true);
                        };
                    }
                    catch
                    {
                        // 失敗する
                        return (false);
                    }
                }
                else
                {
                    // ファイルがない
                    return (false);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string newLicense = txtLicense.Text;
            // Removes the mask's literal gaps, so a fully filled entry of four groups of four is
            // 16 characters.
            newLicense = newLicense.Replace(" ", "");
            try
            {
                if (newLicense.Length == 16)
                {
                    // ライセンス書き出し
                    using (StreamWriter outfile = new StreamWriter(Filename, false))
                    {
                        // Replaces any earlier file; the check below reads this file back.
                        outfile.Write(newLicense);
                        outfile.Flush();
                    }
                    // 再チェック
                    if (IsLicenseExists)
                    {
                        CustomMessageBox.Show(this, "ライセンスを登録しました.", "でんとりくん");
                        this.DialogResult = DialogResult.OK;
                    }
                }
                // Reached without OK for a short entry or a failed check; setting None keeps the
                // modal form open for another try.
                if (this.DialogResult != DialogResult.OK)
                {
                    CustomMessageBox.Show(this, "ライセンスコードが違います.", "でんとりくん");
                    this.txtLicense.Focus();
                    this.DialogResult = DialogResult.None;
                }
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(this, "ライセンスコードを登録できませんでした.\n" + ex.Message, "でんとりくん");
                this.DialogResult = DialogResult.None;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager(typeof(LicenseCode));

            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new DentoriKun.GradationPushButton();
            this.btnCancel = new DentoriKun.GradationPushButton();
            this.txtLicense = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(30, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(399, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "16桁のライセンスコードを入力してください";
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.LightCyan;
            this.btnOK.ButtonForeColor = System.Drawing.Color.FromArgb(192, 0, 192);
            this.btnOK.DisplayBorder = false;
            this.btnOK.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOK.GradationRate = 60;
            this.btnOK.Location = new System.Drawing.Point(77, 135);
            this.btnOK.Name = "btnOK";
            this.btnOK.Radius = 8;
            this.btnOK.Size = new System.Drawing.Size(140, 37);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "設定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.LightCyan;
            this.btnCancel.ButtonForeColor = System.Drawing.Color.Silver;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DisplayBorder = false;
            this.btnCancel.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.GradationRate = 80;
            this.btnCancel.Location = new System.Drawing.Point(249, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new System.Drawing.Size(140, 37);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtLicense
            // 
            this.txtLicense.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLicense.Font = new System.Drawing.Font("Liberation Mono", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLicense.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtLicense.Location = new System.Drawing.Point(61, 73);
            this.txtLicense.Mask = " &&&&  &&&&  &&&&  &&&&";
            this.txtLicense.Name = "txtLicense";
            this.txtLicense.Size = new System.Drawing.Size(340, 28);
            this.txtLicense.TabIndex = 1;
            // 
            // LicenseCode
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(471, 191);
            this.Controls.Add(this.txtLicense);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseCode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ライセンスコード";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
