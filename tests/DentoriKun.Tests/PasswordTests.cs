/*
 * Tests the password change panel end to end. Each case fills the current, new and repeated
 * password boxes, presses the change button, and compares the returned texts with the expected
 * message. It then asks ChangePassword.CheckPassword which of the old and new passwords is now
 * accepted. Both tests assume "password" is the current password when they start.
 */
using System.Windows.Forms;
using Xunit;

namespace DentoriKun.Tests
{
    public class PasswordTests
    {
        static string[] Change(ChangePassword panel, string current, string next, string repeat)
        {
            UI.Type(panel, "currentPassword", current);
            UI.Type(panel, "newPassword", next);
            UI.Type(panel, "newPasswordRepeat", repeat);
            return UI.Answering(() => UI.Click(panel, "btnChange"), DialogResult.OK).ToArray();
        }

        [Fact]
        public void ChangedPasswordLogsInAndOldOneIsRefused()
        {
            var panel = new ChangePassword();
            using (UI.Host(panel))
            {
                try
                {
                    Assert.Equal(new[] { "パスワードを変更しました" }, Change(panel, "password", "secret1", "secret1"));
                    // A successful change also empties the new-password box.
                    Assert.Equal("", UI.Get<TextBox>(panel, "newPassword").Text);
                    Assert.False(ChangePassword.CheckPassword("password"));
                    Assert.True(ChangePassword.CheckPassword("secret1"));
                }
                finally
                {
                    // This is in a finally block, so "password" is restored even when an assertion
                    // above fails, and the other test still finds it current.
                    Change(panel, "secret1", "password", "password");
                }
            }
        }

        [Fact]
        public void WrongCurrentOrDifferingRepeatChangesNothing()
        {
            var panel = new ChangePassword();
            using (UI.Host(panel))
            {
                Assert.Equal(new[] { "現在のパスワードが違います" }, Change(panel, "nope", "a", "a"));
                // Neither a wrong current password nor a mismatched repeat may replace "password",
                // and each gives exactly one message.
                Assert.Equal(new[] { "新しいパスワードが一致しません" }, Change(panel, "password", "a", "b"));
                Assert.True(ChangePassword.CheckPassword("password"));
            }
        }
    }
}
