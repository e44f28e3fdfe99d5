namespace DentoriKun
{
    partial class EditTrade
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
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
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.txtTradingName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.editClient = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboType = new System.Windows.Forms.ComboBox();
            this.editDescripton = new DentoriKun.NoWordwrapMultilineTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnRegist = new DentoriKun.GradationPushButton();
            this.btnCancel = new DentoriKun.GradationPushButton();
            this.btnDelete = new DentoriKun.GradationPushButton();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelTitle.Location = new System.Drawing.Point(7, 7);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(88, 28);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "取引管理";
            // 
            // txtTradingName
            // 
            this.txtTradingName.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtTradingName.Location = new System.Drawing.Point(112, 66);
            this.txtTradingName.MaxLength = 200;
            this.txtTradingName.Name = "txtTradingName";
            this.txtTradingName.Size = new System.Drawing.Size(430, 31);
            this.txtTradingName.TabIndex = 5;
            this.txtTradingName.WordWrap = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = System.Drawing.Color.Fuchsia;
            this.label3.Location = new System.Drawing.Point(32, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 24);
            this.label3.TabIndex = 4;
            this.label3.Text = "取引件名";
            // 
            // editClient
            // 
            this.editClient.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.editClient.Location = new System.Drawing.Point(112, 111);
            this.editClient.MaxLength = 200;
            this.editClient.Name = "editClient";
            this.editClient.Size = new System.Drawing.Size(430, 31);
            this.editClient.TabIndex = 7;
            this.editClient.WordWrap = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = System.Drawing.Color.Fuchsia;
            this.label2.Location = new System.Drawing.Point(32, 113);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 24);
            this.label2.TabIndex = 6;
            this.label2.Text = "取引先";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.ForeColor = System.Drawing.Color.Fuchsia;
            this.label4.Location = new System.Drawing.Point(32, 163);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 24);
            this.label4.TabIndex = 8;
            this.label4.Text = "売買区分";
            // 
            // comboType
            // 
            this.comboType.BackColor = System.Drawing.SystemColors.Window;
            this.comboType.DropDownHeight = 400;
            this.comboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboType.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboType.FormattingEnabled = true;
            this.comboType.IntegralHeight = false;
            this.comboType.Items.AddRange(new object[] {
            "売上",
            "仕入・購入"});
            this.comboType.Location = new System.Drawing.Point(112, 160);
            this.comboType.Name = "comboType";
            this.comboType.Size = new System.Drawing.Size(430, 32);
            this.comboType.TabIndex = 9;
            // 
            // editDescripton
            // 
            this.editDescripton.AcceptsReturn = true;
            this.editDescripton.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.editDescripton.Location = new System.Drawing.Point(112, 210);
            this.editDescripton.MaxLength = 1024;
            this.editDescripton.Multiline = true;
            this.editDescripton.Name = "editDescripton";
            this.editDescripton.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.editDescripton.Size = new System.Drawing.Size(430, 140);
            this.editDescripton.TabIndex = 11;
            this.editDescripton.Text = "Docker-Android is a docker image built to be used for everything related to Andro" +
    "id. It can be used for Application development and testing (native, web and hyb" +
    "rid-app).\r\n2\r\n3\r\n4\r\n5\r\n6\r\n7\r\n\r\n";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.ForeColor = System.Drawing.Color.Fuchsia;
            this.label5.Location = new System.Drawing.Point(32, 212);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 24);
            this.label5.TabIndex = 10;
            this.label5.Text = "備考";
            // 
            // btnRegist
            // 
            this.btnRegist.BorderColor = System.Drawing.Color.LightCyan;
            this.btnRegist.ButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnRegist.DisplayBorder = false;
            this.btnRegist.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRegist.GradationRate = 60;
            this.btnRegist.Location = new System.Drawing.Point(112, 374);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Radius = 8;
            this.btnRegist.Size = new System.Drawing.Size(115, 34);
            this.btnRegist.TabIndex = 12;
            this.btnRegist.Text = "登録";
            this.btnRegist.UseVisualStyleBackColor = true;
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.LightCyan;
            this.btnCancel.ButtonForeColor = System.Drawing.Color.Silver;
            this.btnCancel.DisplayBorder = false;
            this.btnCancel.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.GradationRate = 80;
            this.btnCancel.Location = new System.Drawing.Point(428, 374);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new System.Drawing.Size(114, 34);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "戻る";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BorderColor = System.Drawing.Color.LightCyan;
            this.btnDelete.ButtonForeColor = System.Drawing.Color.Silver;
            this.btnDelete.DisplayBorder = false;
            this.btnDelete.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDelete.GradationRate = 80;
            this.btnDelete.Location = new System.Drawing.Point(273, 374);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Radius = 8;
            this.btnDelete.Size = new System.Drawing.Size(111, 34);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.Text = "削除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // EditTrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRegist);
            this.Controls.Add(this.editDescripton);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboType);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.editClient);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtTradingName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelTitle);
            this.MinimumSize = new System.Drawing.Size(580, 430);
            this.Name = "EditTrade";
            this.PanelShown = true;
            this.Size = new System.Drawing.Size(580, 430);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DentoriKun.Data.TradesDataSet.TradeRow editingRow;

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TextBox txtTradingName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox editClient;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboType;
        private NoWordwrapMultilineTextBox editDescripton;
        private System.Windows.Forms.Label label5;
        private GradationPushButton btnRegist;
        private GradationPushButton btnCancel;
        private GradationPushButton btnDelete;
    }
}
