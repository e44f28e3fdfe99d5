/*
 * Login pane that accepts only the fixed ID user, with a password checked by
 * ChangePassword.CheckPassword. On success it raises Login and then clears both fields.
 */
using System;
using System.Windows.Forms;

namespace DentoriKun
{
    public partial class LoginPane : UserControl
    {
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("ログインボタンが押された")]
        public event EventHandler<EventArgs> Login;

        public LoginPane()
        {
            InitializeComponent();

            this.labelVersion.Text = MainForm.GetVersionString();
        }

        private void Password_Enter(object sender, EventArgs e)
        {
            // 文字を選択する
            if (Password.Text.Length > 0)
            {
                // Selecting the existing password lets new typing replace it.
                Password.SelectAll();
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // ログイン可能かどうかチェック
            if (ID.Text != "user" || ChangePassword.CheckPassword(Password.Text) == false)
            {
                // The password is checked only when the ID matches, and either failure shows the
                // same message.
                CustomMessageBox.Show(this, "ログインID またはパスワードが違います", "でんとりくん");
                ID.Focus();
                return;
            }

            // 正しいログインアカウント
            if (Login != null)
                Login(this, new System.EventArgs());

            // Fields are cleared only after the Login handlers have run.
            ID.Text = "";
            Password.Text = "";
        }

        private void IDPass_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in either box presses the login button, and spaces are swallowed so neither
            // box receives them.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                btnLogin.PerformClick();
            }
            else if (e.KeyChar == ' ')
            {
                e.Handled = true;
            }
        }
    }
}
