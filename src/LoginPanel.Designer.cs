namespace DentoriKun
{
    partial class LoginPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dentoriKunUpperPanel1 = new DentoriKun.DentoriKunUpperPanel();
            this.loginPane1 = new DentoriKun.LoginPane();
            this.SuspendLayout();
            // 
            // dentoriKunUpperPanel1
            // 
            this.dentoriKunUpperPanel1.AutoSize = true;
            this.dentoriKunUpperPanel1.BackColor = System.Drawing.Color.LavenderBlush;
            this.dentoriKunUpperPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dentoriKunUpperPanel1.Location = new System.Drawing.Point(0, 0);
            this.dentoriKunUpperPanel1.Name = "dentoriKunUpperPanel1";
            this.dentoriKunUpperPanel1.Size = new System.Drawing.Size(710, 66);
            this.dentoriKunUpperPanel1.TabIndex = 2;
            // 
            // loginPane1
            // 
            this.loginPane1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.loginPane1.AutoScroll = true;
            this.loginPane1.AutoScrollMinSize = new System.Drawing.Size(400, 250);
            this.loginPane1.AutoSize = true;
            this.loginPane1.Location = new System.Drawing.Point(100, 119);
            this.loginPane1.MinimumSize = new System.Drawing.Size(400, 250);
            this.loginPane1.Name = "loginPane1";
            this.loginPane1.Size = new System.Drawing.Size(502, 250);
            this.loginPane1.TabIndex = 1;
            // 
            // LoginPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.dentoriKunUpperPanel1);
            this.Controls.Add(this.loginPane1);
            this.MinimumSize = new System.Drawing.Size(555, 333);
            this.Name = "LoginWindow";
            this.Size = new System.Drawing.Size(710, 439);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private LoginPane loginPane1;
        private DentoriKunUpperPanel dentoriKunUpperPanel1;
    }
}
