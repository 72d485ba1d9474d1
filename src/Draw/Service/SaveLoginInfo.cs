/*
 * Login state for the whole process, kept in static properties: the session record, the raw login
 * reply and the reply text. GetHeaderInfo builds the request header dictionary from loginSaveInfo
 * as it stands at call time. Later updates to the record therefore show up in the next call's
 * headers. Two signature flags are plain settable booleans.
 */
using lanriTor.Word.AddIn.Draw.Enums;
using lanriTor.Word.AddIn.Draw.Model;
using System.Collections.Generic;

namespace lanriTor.Word.AddIn.Draw.Service
{
    public static class SaveLoginInfo
    {
        /// <summary>
        /// One shared instance per process. It can be replaced whole or changed in place, and both
        /// are visible to every reader.
        /// </summary>
        public static LoginSaveInfo loginSaveInfo { get; set; } = new LoginSaveInfo();
        public static LoginReturnDTO loginReturn { get; set; } = new LoginReturnDTO();
        public static string loginReponseInfo { get; set; } = string.Empty;
        /// <summary>
        /// Read from whichever loginSaveInfo object is current, so replacing that object changes
        /// the answer.
        /// </summary>
        public static bool IsLoginSuccess { get { return loginSaveInfo.IsSuccess; } }
        public static bool DisabledUpdateSigned { get; set; } = false;
        public static bool EnUpdateSigned { get; set; } = true;
        /// <summary>
        /// Builds a new dictionary of eight keys on every call. Before login the Uid header is "0"
        /// and the string values are empty, since those are the record's defaults.
        /// </summary>
        public static Dictionary<string, string> GetHeaderInfo()
        {
            Dictionary<string, string> headerInfo = new Dictionary<string, string>();
            headerInfo.Add("Token", loginSaveInfo.Token);
            headerInfo.Add("Uid", loginSaveInfo.UserID.ToString());
            headerInfo.Add("Identity", loginSaveInfo.Identity);
            headerInfo.Add("Organ", loginSaveInfo.OrgCode);
            headerInfo.Add("ProductType", loginSaveInfo.ProductType);
            headerInfo.Add("LoginClient", loginSaveInfo.LoginClient);
            headerInfo.Add("Signature", loginSaveInfo.Signature);
            headerInfo.Add("Timesamp", loginSaveInfo.Timesamp);
            return headerInfo;
        }
    }
}
