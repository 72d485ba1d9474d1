using lanriTor.Word.AddIn.Draw.Service;
using System;
using System.Security.Cryptography;
using System.Text;

namespace lanriTor.Word.AddIn.Draw.Utility
{
    /// <summary>
    /// Signs the login for the request headers: Timesamp is the time in Unix seconds, Signature the
    /// MD5 (upper-case hex) of token, time and Constant.signatureKey.
    /// </summary>
    public static class SignHelper
    {
        public static void SetSignTime()
        {
            var loginInfo = SaveLoginInfo.loginSaveInfo;
            var timesamp = ((DateTime.UtcNow.Ticks - Constant.TiksUtc1970) / TimeSpan.TicksPerSecond).ToString();
            loginInfo.Timesamp = timesamp;
            loginInfo.Signature = GetSignature(loginInfo.Token, timesamp);
        }

        public static string GetSignature(string token, string timesamp)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(token + timesamp + Constant.signatureKey));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }
}
