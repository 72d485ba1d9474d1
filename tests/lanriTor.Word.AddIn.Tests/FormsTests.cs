/*
 * Exercises two WinForms dialogs of the add-in directly, without going through the ribbon. The
 * login tests first reset the static SaveLoginInfo state and subscribe to LoginForm's static
 * LoginCompleted event and the instance VerifyLoginCompleted event. They then fill in the inputs,
 * click login, and read back the message label, the dialog result, and the saved token and
 * signature. The property form test builds the form from a bind-data object and checks each text
 * box, including how a long English name is cut to fit with an ellipsis.
 */
using lanriTor.Word.AddIn.Draw.Model;
using lanriTor.Word.AddIn.Draw.Service;
using lanriTor.Word.AddIn.Draw.Utility;
using lanriTor.Word.AddIn.UI.Login;
using lanriTor.Word.AddIn.UI.Structure;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace lanriTor.Word.AddIn.Tests
{
    /// <summary>
    /// The login form against the server stand-in (user demo/demo123), driven as the ribbon opens it.
    /// </summary>
    [Collection("Server")]
    public class LoginFormTests
    {
        /// <summary>
        /// Searches the whole control tree, not only top-level controls, and takes the first match.
        /// A missing name throws IndexOutOfRangeException rather than giving null.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>Types into the form, clicks login, and gives the form's message and the events raised.</summary>
        private static (LoginForm form, string message, List<string> events) Login(string account, string password)
        {
            // The static login state is cleared first so that a token or response left by an
            // earlier test cannot make a failed login look successful. The empty-password test
            // relies on loginReponseInfo staying exactly the empty string set here.
            SaveLoginInfo.loginSaveInfo = new LoginSaveInfo();
            SaveLoginInfo.loginReponseInfo = string.Empty;
            var events = new List<string>();
            // The static handler is kept in a variable so the same delegate can be removed in
            // finally. An inline lambda could not be unsubscribed, and it would fire on every
            // later login.
            System.Action<bool> onLogin = success => events.Add("static:" + success);
            LoginForm.LoginCompleted += onLogin;
            var form = new LoginForm();
            // Prefixes record which event fired and in what order, for example static:True
            // followed by verify:True on success.
            form.VerifyLoginCompleted += success => events.Add("verify:" + success);
            try
            {
                // PerformClick only raises Click on a button that can be selected, and that needs
                // the form to be visible.
                form.Show();
                Find<AntdUI.Input>(form, "accountInput").Text = account;
                Find<AntdUI.Input>(form, "passwordInput").Text = password;
                Find<Button>(form, "loginButton").PerformClick();
                // A successful login disposes the form, so the label is read only while the form
                // still exists. On success the message is null.
                var message = form.IsDisposed ? null : Find<AntdUI.Label>(form, "messageLabel").Text;
                return (form, message, events);
            }
            finally
            {
                LoginForm.LoginCompleted -= onLogin;
                // A form already closed by a good login is left alone, and any other form is
                // closed so windows do not pile up across tests.
                if (!form.IsDisposed) form.Close();
            }
        }

        [Fact]
        public void Good_login_fills_SaveLoginInfo_raises_both_events_and_closes_with_OK()
        {
            var (form, _, events) = Login("demo", "demo123");

            // The static event is expected before the instance event, and each is expected exactly
            // once.
            Assert.Equal(new[] { "static:True", "verify:True" }, events);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.True(form.IsDisposed);
            var info = SaveLoginInfo.loginSaveInfo;
            Assert.True(SaveLoginInfo.IsLoginSuccess);
            Assert.False(string.IsNullOrEmpty(info.Token));
            // The same token must reach the saved info, the parsed login return and the raw
            // response text.
            Assert.Equal(info.Token, SaveLoginInfo.loginReturn.Token);
            Assert.Contains(info.Token, SaveLoginInfo.loginReponseInfo);
            // The server's signature for the token and time is the one the add-in makes itself.
            Assert.Equal(SignHelper.GetSignature(info.Token, info.Timesamp), info.Signature);
        }

        [Fact]
        public void Wrong_password_shows_the_refusal_and_stays_logged_out()
        {
            var (form, message, events) = Login("demo", "wrong");

            // A refused login raises neither event, not even with false.
            Assert.Empty(events);
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
            Assert.False(SaveLoginInfo.IsLoginSuccess);
            Assert.False(string.IsNullOrWhiteSpace(message));
            Assert.DoesNotContain("网络", message);
        }

        [Fact]
        public void Empty_password_stops_before_any_request()
        {
            var (_, message, events) = Login("demo", "");

            // Validation stops before any request, so the raw response keeps the empty string set
            // at the start instead of becoming null or server text.
            Assert.Equal("请输入账号和密码", message);
            Assert.Empty(events);
            Assert.Equal(string.Empty, SaveLoginInfo.loginReponseInfo);
        }
    }

    /// <summary>
    /// Builds the property form from bind data and checks what each text box shows. It uses no
    /// login or server state.
    /// </summary>
    public class PropertyCalculationFormTests
    {
        [Fact]
        public void Shows_the_bound_values_and_shortens_a_long_name()
        {
            // The name is too wide for ENTextBox, which forces the shortening path.
            var name = "2-(acetyloxy)benzoic acid, also known as acetylsalicylic acid";
            var form = new PropertyCalculationForm(new PropertyCalculationBindData
            {
                EnName = name, ChemicalFormula = "C9H8O4", ChemicalFormulaNum = "180.16", MolecularNum = "180.04",
                ClogP = "1.31", tPSA = "63.6", HReceptorNum = "3", HDonorNum = "1", ChiralNeutralNum = null
            });
            try
            {
                form.Show();
                string Box(string boxName) => form.Controls.Find(boxName, true)[0].Text;

                Assert.Equal("C9H8O4", Box("ChemRichTextBox"));
                Assert.Equal("180.16", Box("ChemNumTextBox"));
                Assert.Equal("180.04", Box("MolecularTextBox"));
                Assert.Equal("1.31", Box("CLogPTextBox"));
                Assert.Equal("63.6", Box("tPSATextBox"));
                Assert.Equal("3", Box("HReceptorTextBox"));
                Assert.Equal("1", Box("HDonorTextBox"));
                // A null field is shown as an empty box.
                Assert.Equal(string.Empty, Box("ChiralNeutralTextBox"));
                var shown = Box("ENTextBox");
                Assert.EndsWith("...", shown);
                // The shown text, minus its three-dot tail, must be a prefix of the full name.
                Assert.StartsWith(shown.Substring(0, shown.Length - 3), name);
                var box = (TextBox)form.Controls.Find("ENTextBox", true)[0];
                // The kept part leaves room in the box for the "...".
                Assert.True(TextRenderer.MeasureText(shown.Substring(0, shown.Length - 3), box.Font).Width <= box.Width - TextRenderer.MeasureText("...", box.Font).Width);
            }
            finally
            {
                form.Close();
            }
        }
    }
}
