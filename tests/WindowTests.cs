/*
 * Tests the windows by clicking their buttons from a WinForms timer. MsgBox.Show and the login
 * handlers block in a modal loop, so CloseNextBox is armed first. Its timer keeps ticking inside
 * that loop and clicks the named button once the box appears. The main-window test walks a refused
 * sign-in, a sign-in whose licence is refused, and sign-out on close.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Interface_Calderen = Comm.Interface.Interface_Calderen;

namespace KeywordCombi.Tests
{
    /// <summary>
    /// Windows under Xvfb: the message box and the main window.
    /// </summary>
    public class WindowTests
    {
        /// <summary>
        /// Clicks the button named buttonText in the first window that opens over owner.
        /// </summary>
        static void CloseNextBox(Form owner, string buttonText)
        {
            // The timer is a WinForms timer, so it ticks on the UI thread even while the modal box
            // is running its loop.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The box is the first visible open form other than the owner; until it appears,
                // each tick returns and polls again.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != owner && f.Visible);
                // Ampersands are removed because button text may carry mnemonic markers.
                Button button = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == buttonText);
                if (button == null)
                    return;
                // The timer is disposed before the click so that it cannot fire again on a later
                // box.
                timer.Dispose();
                button.PerformClick();
            };
            timer.Start();
        }

        [Fact]
        public void MessageBoxReturnsTheButtonThatClosesIt()
        {
            using (Form owner = new Form())
            {
                owner.Show();
                CloseNextBox(owner, "No");
                // The second button of a YesNo box returns No, and the box closes with that
                // result.
                Assert.Equal(DialogResult.No, Comm.MsgBox.MsgBox.Show(owner, "text", "caption", MessageBoxButtons.YesNo, MessageBoxIcon.Question));
                CloseNextBox(owner, "OK");
                Assert.Equal(DialogResult.OK, Comm.MsgBox.MsgBox.Show(owner, "text", "caption", MessageBoxIcon.Information));
            }
        }

        [Fact]
        public void MainWindowSignsInKeepsSearchOffOnRefusalAndSignsOutOnClose()
        {
            Form1 form = new Form1();
            form.Show();
            Assert.False(form.txtKeyword.Enabled || form.btnSearch.Enabled);

            // An empty ID is refused, so an error box opens and must be closed.
            CloseNextBox(form, "OK");
            form.btnLogin.PerformClick();
            Assert.Equal("", form.m_User.strAuthKey);

            form.txtUserID.Text = "user";
            // With an ID the sign-in succeeds, but the licence check is refused, so a warning box
            // opens and search stays off.
            CloseNextBox(form, "OK");
            form.btnLogin.PerformClick();
            string strAuthKey = form.m_User.strAuthKey;
            Assert.NotEqual("", strAuthKey);
            Assert.False(form.txtKeyword.Enabled || form.btnSearch.Enabled);

            form.Close();
            // Close fires FormClosed, which signs out; this second sign-out is refused, which
            // shows that the session was already ended.
            Assert.NotEqual(0, new Interface_Calderen().Logout(strAuthKey, "user", 1));
        }
    }
}
