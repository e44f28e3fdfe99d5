namespace DentoriKun
{
    partial class ImportExport
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.ExportArea = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnExport = new GradationPushButton();
            this.label5 = new System.Windows.Forms.Label();
            this.ImportArea = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnImport = new GradationPushButton();
            this.label7 = new System.Windows.Forms.Label();
            this.ExtendedExportArea = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btnExtendedExport = new GradationPushButton();
            this.ExportArea.SuspendLayout();
            this.ImportArea.SuspendLayout();
            this.ExtendedExportArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("メイリオ", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(257, 31);
            this.label1.TabIndex = 0;
            this.label1.Text = "インポート/エクスポート";
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "エクスポートファイルの保存先を選択します";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "zip";
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "アーカイブ|*.zip|すべてのファイル|*.*";
            this.openFileDialog1.ReadOnlyChecked = true;
            // 
            // ExportArea
            // 
            this.ExportArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ExportArea.BackColor = System.Drawing.Color.White;
            this.ExportArea.Controls.Add(this.label4);
            this.ExportArea.Controls.Add(this.label2);
            this.ExportArea.Controls.Add(this.btnExport);
            this.ExportArea.Controls.Add(this.label5);
            this.ExportArea.Location = new System.Drawing.Point(21, 43);
            this.ExportArea.Name = "ExportArea";
            this.ExportArea.Size = new System.Drawing.Size(667, 130);
            this.ExportArea.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(30, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(346, 24);
            this.label4.TabIndex = 1;
            this.label4.Text = "でんとりくんが保持する電子取引データを含む\r\n";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(8, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(126, 28);
            this.label2.TabIndex = 0;
            this.label2.Text = "エクスポート";
            // 
            // btnExport
            // 
            this.btnExport.BorderColor = System.Drawing.Color.LightCyan;
            this.btnExport.ButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnExport.DisplayBorder = false;
            this.btnExport.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnExport.GradationRate = 60;
            this.btnExport.Location = new System.Drawing.Point(480, 44);
            this.btnExport.Name = "btnExport";
            this.btnExport.Radius = 8;
            this.btnExport.Size = new System.Drawing.Size(167, 34);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "エクスポート";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(30, 68);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(362, 24);
            this.label5.TabIndex = 2;
            this.label5.Text = "全データのバックアップファイルを出力します。";
            // 
            // ImportArea
            // 
            this.ImportArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ImportArea.BackColor = System.Drawing.Color.White;
            this.ImportArea.Controls.Add(this.label6);
            this.ImportArea.Controls.Add(this.label3);
            this.ImportArea.Controls.Add(this.btnImport);
            this.ImportArea.Controls.Add(this.label7);
            this.ImportArea.Location = new System.Drawing.Point(21, 193);
            this.ImportArea.Name = "ImportArea";
            this.ImportArea.Size = new System.Drawing.Size(667, 130);
            this.ImportArea.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(32, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(346, 24);
            this.label6.TabIndex = 1;
            this.label6.Text = "エクスポート機能で出力したファイルにより、";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(8, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 28);
            this.label3.TabIndex = 0;
            this.label3.Text = "インポート";
            // 
            // btnImport
            // 
            this.btnImport.BorderColor = System.Drawing.Color.LightCyan;
            this.btnImport.ButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnImport.DisplayBorder = false;
            this.btnImport.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnImport.GradationRate = 60;
            this.btnImport.Location = new System.Drawing.Point(480, 45);
            this.btnImport.Name = "btnImport";
            this.btnImport.Radius = 8;
            this.btnImport.Size = new System.Drawing.Size(167, 34);
            this.btnImport.TabIndex = 3;
            this.btnImport.Text = "インポート";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(32, 69);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(234, 24);
            this.label7.TabIndex = 2;
            this.label7.Text = "でんとりくんを再設定します。";
            // 
            // ExtendedExportArea
            // 
            this.ExtendedExportArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ExtendedExportArea.BackColor = System.Drawing.Color.White;
            this.ExtendedExportArea.Controls.Add(this.label12);
            this.ExtendedExportArea.Controls.Add(this.label11);
            this.ExtendedExportArea.Controls.Add(this.label10);
            this.ExtendedExportArea.Controls.Add(this.btnExtendedExport);
            this.ExtendedExportArea.Location = new System.Drawing.Point(21, 343);
            this.ExtendedExportArea.Name = "ExtendedExportArea";
            this.ExtendedExportArea.Size = new System.Drawing.Size(667, 130);
            this.ExtendedExportArea.TabIndex = 3;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.White;
            this.label12.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label12.Location = new System.Drawing.Point(32, 77);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(282, 24);
            this.label12.TabIndex = 2;
            this.label12.Text = "同時にでんとりくんから削除します。";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.White;
            this.label11.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label11.Location = new System.Drawing.Point(32, 53);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(442, 24);
            this.label11.TabIndex = 1;
            this.label11.Text = "指定期間までの電子取引データを抽出してエクスポートし、\r\n";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.White;
            this.label10.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.Location = new System.Drawing.Point(8, 11);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(164, 28);
            this.label10.TabIndex = 0;
            this.label10.Text = "拡張エクスポート";
            // 
            // btnExtendedExport
            // 
            this.btnExtendedExport.BorderColor = System.Drawing.Color.LightCyan;
            this.btnExtendedExport.ButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnExtendedExport.DisplayBorder = false;
            this.btnExtendedExport.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnExtendedExport.GradationRate = 60;
            this.btnExtendedExport.Location = new System.Drawing.Point(480, 53);
            this.btnExtendedExport.Name = "btnExtendedExport";
            this.btnExtendedExport.Radius = 8;
            this.btnExtendedExport.Size = new System.Drawing.Size(167, 34);
            this.btnExtendedExport.TabIndex = 3;
            this.btnExtendedExport.Text = "拡張エクスポート";
            this.btnExtendedExport.UseVisualStyleBackColor = true;
            this.btnExtendedExport.Click += new System.EventHandler(this.btnExtendedExport_Click);
            // 
            // ImportExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.ExtendedExportArea);
            this.Controls.Add(this.ImportArea);
            this.Controls.Add(this.ExportArea);
            this.Controls.Add(this.label1);
            this.MinimumSize = new System.Drawing.Size(630, 500);
            this.Name = "ImportExport";
            this.PanelShown = true;
            this.Size = new System.Drawing.Size(717, 500);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ImportExport_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ImportExport_DragEnter);
            this.ExportArea.ResumeLayout(false);
            this.ExportArea.PerformLayout();
            this.ImportArea.ResumeLayout(false);
            this.ImportArea.PerformLayout();
            this.ExtendedExportArea.ResumeLayout(false);
            this.ExtendedExportArea.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Panel ExportArea;
        private System.Windows.Forms.Panel ImportArea;
        private System.Windows.Forms.Panel ExtendedExportArea;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private GradationPushButton btnExport;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private GradationPushButton btnImport;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private GradationPushButton btnExtendedExport;
    }
}
