/*
 * Drives the main form from start-up. LoggedIn shows a new MainForm and pumps pending messages,
 * then returns the login pane nested inside the login panel. The tests log in with ID "user" and
 * password "password", confirm logout before returning to login, and refuse a wrong password or
 * another ID. The last test checks that window bounds saved through UserConfiguration decide where
 * the next form opens.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace DentoriKun.Tests
{
    public class StartTests
    {
        static MainForm LoggedIn(out LoginPane pane)
        {
            var form = new MainForm();
            form.Show();
            // DoEvents lets the messages queued by Show be handled before the nested controls are
            // looked up.
            Application.DoEvents();
            pane = UI.Get<LoginPane>(UI.Get<LoginPanel>(form, "loginPanel1"), "loginPane1");
            return form;
        }

        [Fact]
        public void LoginWithInitialPasswordOpensTradeManagement()
        {
            // Starting from an empty store is what makes the trade list read (0件) once login opens
            // it.
            UI.EmptyStore();
            LoginPane pane;
            using (var form = LoggedIn(out pane))
            {
                Assert.StartsWith("Ver  ", UI.Get<Label>(pane, "labelVersion").Text);
                UI.Type(pane, "ID", "user");
                UI.Type(pane, "Password", "password");
                UI.Click(pane, "btnLogin");

                var main = UI.Get<MainPanel>(form, "mainPanel");
                Assert.True(main.Visible);
                Assert.True(UI.Get<MenuPane>(main, "menuPane1").Enabled);
                var trades = UI.Get<TransactionManage>(main, "transactionManage1");
                Assert.True(trades.Visible);
                Assert.Equal("(0件)", UI.Get<Label>(trades, "dataCount").Text);
            }
        }

        [Fact]
        public void LogoutAsksFirstAndReturnsToLogin()
        {
            LoginPane pane;
            using (var form = LoggedIn(out pane))
            {
                UI.Type(pane, "ID", "user");
                UI.Type(pane, "Password", "password");
                UI.Click(pane, "btnLogin");
                var menu = UI.Get<MenuPane>(UI.Get<MainPanel>(form, "mainPanel"), "menuPane1");
                var logout = UI.Get<CheckBox>(menu, "gradationCheckBox5");
                // Cancel comes first: the main panel must stay visible after it. Only the
                // following OK returns to the login panel, so the order of the two answers
                // matters.
                foreach (var answer in new[] { DialogResult.Cancel, DialogResult.OK })
                {
                    // The logout check box is passed as the sender of the menu's click handler,
                    // and each answer must be preceded by the same question.
                    var said = UI.Answering(() => UI.Call(menu, "ButtonClicked", logout, System.EventArgs.Empty), answer);
                    Assert.Equal(new[] { "ログアウトしますか？" }, said);
                    Assert.Equal(answer == DialogResult.OK, UI.Get<LoginPanel>(form, "loginPanel1").Visible);
                    Assert.Equal(answer != DialogResult.OK, UI.Get<MainPanel>(form, "mainPanel").Visible);
                }
            }
        }

        [Fact]
        public void WrongPasswordOrOtherIdStaysOnLogin()
        {
            LoginPane pane;
            using (var form = LoggedIn(out pane))
            {
                // "user" with a wrong password and "admin" with the right password both fail, so
                // login checks the ID as well as the password.
                foreach (var id in new[] { "user", "admin" })
                {
                    UI.Type(pane, "ID", id);
                    UI.Type(pane, "Password", id == "user" ? "wrong" : "password");
                    var said = UI.Answering(() => UI.Click(pane, "btnLogin"), DialogResult.OK);
                    Assert.Equal(new[] { "ログインID またはパスワードが違います" }, said);
                    Assert.False(UI.Get<MainPanel>(form, "mainPanel").Visible);
                }
            }
        }

        [Fact]
        public void WindowBoundsAreKeptForTheNextStart()
        {
            using (var form = new MainForm())
            {
                form.Show();
                // Bounds are set after Show and then the form is closed, so closing is when the
                // rectangle reaches the configuration.
                form.DesktopBounds = new Rectangle(40, 50, 900, 600);
                form.Close();
            }
            using (var form = new MainForm())
            {
                // The stored entry is read from the configuration directly, and the second form
                // must switch to a manual start position to use it.
                Assert.Equal(new Rectangle(40, 50, 900, 600), UserConfiguration.Config["MainWindow", "Location", "Rect"].Rect);
                Assert.Equal(FormStartPosition.Manual, form.StartPosition);
            }
        }
    }
}
