using lanriTor.Word.AddIn.Draw.Enums;
using lanriTor.Word.AddIn.Draw.Model;
using lanriTor.Word.AddIn.Draw.Service;
using lanriTor.Word.AddIn.Draw.Utility;
using System;
using System.Windows.Forms;

namespace lanriTor.Word.AddIn.UI.Login
{
    /// <summary>
    /// 登录窗体：账号密码登录用户中心（UC_API /account/login）
    /// </summary>
    public partial class LoginForm : Form
    {
        /// <summary>
        /// 登录完成（全局），功能区订阅后启动签名计时器
        /// </summary>
        public static event Action<bool> LoginCompleted;

        /// <summary>
        /// 登录完成（本窗体），调用方在登录成功后继续执行原功能
        /// </summary>
        public event Action<bool> VerifyLoginCompleted;

        public LoginForm()
        {
            InitializeComponent();
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            var account = accountInput.Text.Trim();
            var password = passwordInput.Text;

            // An empty field stops here, before any request; the form stays open.
            if (string.IsNullOrWhiteSpace(account) || string.IsNullOrEmpty(password))
            {
                messageLabel.Text = "请输入账号和密码";
                return;
            }

            messageLabel.Text = string.Empty;
            try
            {
                var loginRequest = new LoginRequest
                {
                    productType = LoginEnum.ProductTypeEnum.DRAW.GetDescription(),
                    loginClient = LoginEnum.LoginClentEnum.Office.GetDescription(),
                    account = account,
                    password = password
                };

                var result = HttpClientHelper.Post(CommonConfig.UC_API + "/account/login", loginRequest.ToJson());
                var response = string.IsNullOrWhiteSpace(result) ? null : result.FromJson<ResultResponseBase<LoginWithSignDTO>>();

                // A refused login shows the server's message and keeps the form open.
                if (response == null || response.ResultCode != LoginEnum.ResultCode.Success || response.ResponseBody?.loginReturn == null)
                {
                    messageLabel.Text = string.IsNullOrWhiteSpace(response?.ResultMessage) ? "登录失败" : response.ResultMessage;
                    return;
                }

                SaveLogin(response.ResponseBody, result);
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("login error", ex);
                messageLabel.Text = "登录失败，请检查网络连接";
                return;
            }

            // DialogResult is set before the events, since a VerifyLoginCompleted handler may
            // close and dispose this form.
            DialogResult = DialogResult.OK;
            LoginCompleted?.Invoke(true);
            VerifyLoginCompleted?.Invoke(true);
            if (!IsDisposed)
            {
                Close();
            }
        }

        /// <summary>
        /// 保存登录信息（请求头所用的Token、签名等）
        /// </summary>
        private static void SaveLogin(LoginWithSignDTO loginWithSign, string reponseInfo)
        {
            var loginReturn = loginWithSign.loginReturn;
            SaveLoginInfo.loginReturn = loginReturn;
            SaveLoginInfo.loginSaveInfo = new LoginSaveInfo
            {
                UserID = loginReturn.AccountInfo?.ID ?? 0,
                MobilePhone = loginReturn.AccountInfo?.MobilePhone ?? string.Empty,
                Email = loginReturn.AccountInfo?.Email ?? string.Empty,
                Token = loginReturn.Token ?? string.Empty,
                Identity = loginReturn.Identity ?? string.Empty,
                OrgCode = loginReturn.OrgCode ?? string.Empty,
                ProductType = loginReturn.ProductType ?? string.Empty,
                LoginClient = loginReturn.LoginClient ?? string.Empty,
                Signature = loginWithSign.signTime?.Signature ?? string.Empty,
                Timesamp = loginWithSign.signTime?.Timesamp ?? string.Empty,
                IsSuccess = true,
                InitLoginTime = DateTime.Now
            };
            SaveLoginInfo.loginReponseInfo = reponseInfo;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
