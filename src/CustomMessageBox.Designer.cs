namespace DentoriKun
{
    partial class CustomMessageBox
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Load's bitmap of the icon is not disposed with the PictureBox.
                iconImage.Image?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomMessageBox));
            this.button1 = new DentoriKun.GradationPushButton();
            this.iconImage = new System.Windows.Forms.PictureBox();
            this.button2 = new DentoriKun.GradationPushButton();
            this.button3 = new DentoriKun.GradationPushButton();
            this.messageText = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.iconImage)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BorderColor = System.Drawing.Color.LightCyan;
            this.button1.ButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.button1.DisplayBorder = false;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.GradationRate = 60;
            this.button1.Location = new System.Drawing.Point(44, 74);
            this.button1.Name = "button1";
            this.button1.Radius = 6;
            this.button1.Size = new System.Drawing.Size(120, 35);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.ButtonClick);
            // 
            // iconImage
            // 
            this.iconImage.Location = new System.Drawing.Point(8, 8);
            this.iconImage.Name = "iconImage";
            this.iconImage.Size = new System.Drawing.Size(48, 48);
            this.iconImage.TabIndex = 2;
            this.iconImage.TabStop = false;
            this.iconImage.Visible = false;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.BorderColor = System.Drawing.Color.LightCyan;
            this.button2.ButtonForeColor = System.Drawing.Color.Silver;
            this.button2.DisplayBorder = false;
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.GradationRate = 80;
            this.button2.Location = new System.Drawing.Point(188, 74);
            this.button2.Name = "button2";
            this.button2.Radius = 6;
            this.button2.Size = new System.Drawing.Size(120, 35);
            this.button2.TabIndex = 3;
            this.button2.Text = "いいえ";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.ButtonClick);
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.BorderColor = System.Drawing.Color.LightCyan;
            this.button3.ButtonForeColor = System.Drawing.Color.Silver;
            this.button3.DisplayBorder = false;
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.GradationRate = 80;
            this.button3.Location = new System.Drawing.Point(324, 74);
            this.button3.Name = "button3";
            this.button3.Radius = 6;
            this.button3.Size = new System.Drawing.Size(120, 35);
            this.button3.TabIndex = 4;
            this.button3.Text = "ｷｬﾝｾﾙ";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.ButtonClick);
            // 
            // messageText
            // 
            this.messageText.BackColor = System.Drawing.SystemColors.Control;
            this.messageText.Cursor = System.Windows.Forms.Cursors.Default;
            this.messageText.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.messageText.Location = new System.Drawing.Point(62, 8);
            this.messageText.Name = "messageText";
            this.messageText.Padding = new System.Windows.Forms.Padding(4);
            this.messageText.Size = new System.Drawing.Size(287, 52);
            this.messageText.TabIndex = 6;
            this.messageText.Text = "label";
            this.messageText.UseMnemonic = false;
            // 
            // CustomMessageBox
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(462, 120);
            this.Controls.Add(this.messageText);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.iconImage);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MessageBox";
            this.Load += new System.EventHandler(this.CustomMessageBox_Load);
            this.Shown += new System.EventHandler(this.CustomMessageBox_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.iconImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GradationPushButton button1;
        private System.Windows.Forms.PictureBox iconImage;
        private GradationPushButton button2;
        private GradationPushButton button3;
        private System.Windows.Forms.Label messageText;
    }
}
