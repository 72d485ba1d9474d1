using lanriTor.Word.AddIn.Draw.Enums;
using lanriTor.Word.AddIn.Draw.Model;
using System.Collections.Generic;

namespace lanriTor.Word.AddIn.Draw.Service
{
    /// <summary>
    /// Process-wide login state. Every member is static, so all callers share one session.
    /// </summary>
    public static class SaveLoginInfo
    {
        public static LoginSaveInfo loginSaveInfo { get; set; } = new LoginSaveInfo();
        public static LoginReturnDTO loginReturn { get; set; } = new LoginReturnDTO();
        public static string loginReponseInfo { get; set; } = string.Empty;
        /// <summary>
        /// Read live from loginSaveInfo, so replacing that object changes this value at once.
        /// </summary>
        public static bool IsLoginSuccess { get { return loginSaveInfo.IsSuccess; } }
        public static bool DisabledUpdateSigned { get; set; } = false;
        public static bool EnUpdateSigned { get; set; } = true;
        /// <summary>
        /// Builds a new dictionary on each call from the current loginSaveInfo. The eight keys are
        /// distinct, so Add never meets a duplicate.
        /// </summary>
        public static Dictionary<string, string> GetHeaderInfo()
        {
            Dictionary<string, string> hederInfo = new Dictionary<string, string>();
            var token = loginSaveInfo.Token;
            var identity = loginSaveInfo.Identity;
            var signature = loginSaveInfo.Signature;
            var timesamp = loginSaveInfo.Timesamp;
            var isSuccess = loginSaveInfo.IsSuccess;
            var uid = loginSaveInfo.UserID;
            var organCode = loginSaveInfo.OrgCode;
            var productType = loginSaveInfo.ProductType;
            // Header keys are sent exactly as written, including "Timesamp". Renaming one changes
            // the header that goes out.
            var loginClient = loginSaveInfo.LoginClient;(hederInfo).Add("Token", token);
            (hederInfo).Add("Uid", uid.ToString());
            (hederInfo).Add("Identity", identity);
           (hederInfo).Add("Organ", organCode);
            (hederInfo).Add("ProductType", productType);
            (hederInfo).Add("LoginClient", loginClient);
            (hederInfo).Add("Signature", signature);
            (hederInfo).Add("Timesamp", timesamp);
            return hederInfo;
        }
    }
}
