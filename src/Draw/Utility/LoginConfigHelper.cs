using lanriTor.Word.AddIn.Draw.Model;
using System;
using System.IO;

namespace lanriTor.Word.AddIn.Draw.Utility
{
    /// <summary>
    /// Reads the login configuration (the servers' URLs) from the file at URL:LoginConfigUrl; a
    /// relative path is taken from the add-in's folder. Null when the file is missing.
    /// </summary>
    public static class LoginConfigHelper
    {
        public static LoginConfig GetLoginFullConfig()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CommonConfig.LoginConfigUrl);
            return ConfigManager.GetConfig<LoginConfig>(path);
        }
    }
}
