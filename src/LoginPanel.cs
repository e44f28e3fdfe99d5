/*
 * Hosts a LoginPane under the header panel and re-raises its Login event as LoginApproved, with
 * this panel as sender.
 */
using System;
using System.Windows.Forms;

namespace DentoriKun
{
    public partial class LoginPanel : UserControl
    {
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("ログインボタンが押された")]
        public event EventHandler<EventArgs> LoginApproved;

        public LoginPanel()
        {
            InitializeComponent();

            // ログインボタンが押されたイベントをつかむ
            loginPane1.Login += new System.EventHandler<EventArgs>(this.LoginPane1_LoginApproved);
        }

        private void LoginPane1_LoginApproved(object sender, EventArgs e)
        {
            // Does nothing when no handler is subscribed.
            LoginApproved?.Invoke(this, e);
        }
    }
}
