/*
 * パスワード変更: the password of the fixed login ID user, kept in UserConfiguration. The current
 * password must match and the new one must be typed twice alike; then it is stored and saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DentoriKun
{
    public class ChangePassword : SubPanel
    {
        /// <summary>
        /// These three names address the single setting that CheckPassword reads and
        /// btnChange_Click writes.
        /// </summary>
        private const string SECTION = "Account";
        private const string ENTRY = "user";
        private const string KEY = "Password";

        private Label labelTitle;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox currentPassword;
        private TextBox newPassword;
        private TextBox newPasswordRepeat;
        private GradationPushButton btnChange;

        public ChangePassword()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True when the text is the stored password of the ID user.
        /// </summary>
        public static bool CheckPassword(string password)
        {
            // With nothing stored yet, stored is null and every text, even "", is rejected.
            // Otherwise the comparison is an exact ==.
            ValueType stored = UserConfiguration.Config[SECTION, ENTRY, KEY];
            return stored != null && stored.Str == password;
        }

        public override void PanelShow()
        {
            // Focus is set before the base call, so typing starts in the current-password box.
            currentPassword.Focus();
            base.PanelShow();
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            // The current password is checked first. A wrong one stops here, before the new boxes
            // are looked at.
            if (!CheckPassword(currentPassword.Text))
            {
                CustomMessageBox.Show(this, "現在のパスワードが違います", "でんとりくん");
                currentPassword.Focus();
                return;
            }
            // An empty new password is refused, as is any difference from the repeat box. Focus
            // returns to the first new box.
            if (newPassword.Text.Length == 0 || newPassword.Text != newPasswordRepeat.Text)
            {
                CustomMessageBox.Show(this, "新しいパスワードが一致しません", "でんとりくん");
                newPassword.Focus();
                return;
            }
            // The setting is assigned before Save. A failed save returns without clearing the
            // boxes, so the user can try again.
            ValueType vt = new ValueType();
            vt.Str = newPassword.Text;
            UserConfiguration.Config[SECTION, ENTRY, KEY] = vt;
            if (!UserConfiguration.Config.Save())
            {
                CustomMessageBox.Show(this, "保存に失敗しました", "でんとりくん", CustomMBButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            CustomMessageBox.Show(this, "パスワードを変更しました", "でんとりくん");
            // The boxes are cleared only after a successful save.
            currentPassword.Text = "";
            newPassword.Text = "";
            newPasswordRepeat.Text = "";
            currentPassword.Focus();
        }

        /// <summary>
        /// All three boxes share this handler through PasswordBox.
        /// </summary>
        private void Password_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter presses the change button and spaces are swallowed, as on the login pane.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                // PerformClick runs btnChange_Click, so Enter in any of the three boxes attempts
                // the change.
                btnChange.PerformClick();
            }
            else if (e.KeyChar == ' ')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Builds a box at x=200 on row y, limited to 30 characters. UseSystemPasswordChar takes
        /// precedence over PasswordChar, so the system mask is shown.
        /// </summary>
        private TextBox PasswordBox(string name, int y, int tabIndex)
        {
            var box = new TextBox();
            box.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            box.Location = new Point(200, y);
            box.MaxLength = 30;
            box.Name = name;
            box.PasswordChar = '*';
            box.Size = new Size(194, 31);
            box.TabIndex = tabIndex;
            box.UseSystemPasswordChar = true;
            box.KeyPress += new KeyPressEventHandler(this.Password_KeyPress);
            return box;
        }

        private Label FieldLabel(string name, string text, int y)
        {
            var label = new Label();
            label.AutoSize = true;
            label.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            label.ForeColor = Color.Fuchsia;
            // The label sits 3 pixels below the y given to its box so that the texts line up.
            label.Location = new Point(20, y + 3);
            label.Name = name;
            label.Text = text;
            return label;
        }

        private void InitializeComponent()
        {
            this.labelTitle = new Label();
            this.label1 = FieldLabel("label1", "現在のパスワード", 70);
            this.currentPassword = PasswordBox("currentPassword", 70, 1);
            this.label2 = FieldLabel("label2", "新しいパスワード", 120);
            this.newPassword = PasswordBox("newPassword", 120, 2);
            this.label3 = FieldLabel("label3", "新しいパスワード (確認)", 170);
            this.newPasswordRepeat = PasswordBox("newPasswordRepeat", 170, 3);
            this.btnChange = new GradationPushButton();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new Font("メイリオ", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.labelTitle.Location = new Point(7, 7);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "パスワード変更";
            // 
            // btnChange
            // 
            this.btnChange.BorderColor = Color.LightCyan;
            this.btnChange.ButtonForeColor = Color.FromArgb(192, 0, 192);
            this.btnChange.DisplayBorder = false;
            this.btnChange.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btnChange.GradationRate = 60;
            this.btnChange.Location = new Point(24, 230);
            this.btnChange.Name = "btnChange";
            this.btnChange.Radius = 8;
            this.btnChange.Size = new Size(370, 36);
            this.btnChange.TabIndex = 4;
            this.btnChange.Text = "変更";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new EventHandler(this.btnChange_Click);
            // 
            // ChangePassword
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.newPasswordRepeat);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.newPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.currentPassword);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelTitle);
            this.MinimumSize = new Size(430, 320);
            this.Name = "ChangePassword";
            this.Size = new Size(430, 320);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
