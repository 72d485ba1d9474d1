using lanriTor.Word.AddIn.Draw.Service;
using lanriTor.Word.AddIn.Draw.Utility;
using Xunit;

namespace lanriTor.Word.AddIn.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void GetConfig_reads_appsettings_and_falls_back_on_the_default()
        {
            Assert.Equal("loginConfig.json", CommonConfig.GetConfig("URL:LoginConfigUrl", "x"));
            Assert.Equal("fallback", CommonConfig.GetConfig("URL:NoSuchKey:Deeper", "fallback"));
            Assert.Equal("fallback", CommonConfig.GetConfig("URL:DocumentPath", "fallback"));
        }

        [Fact]
        public void SetSignTime_changes_time_and_signature_with_the_token()
        {
            SaveLoginInfo.loginSaveInfo.Token = "token-a";
            SignHelper.SetSignTime();
            var first = SaveLoginInfo.loginSaveInfo.Signature;
            Assert.False(string.IsNullOrEmpty(SaveLoginInfo.loginSaveInfo.Timesamp));
            SaveLoginInfo.loginSaveInfo.Token = "token-b";
            SignHelper.SetSignTime();
            Assert.NotEqual(first, SaveLoginInfo.loginSaveInfo.Signature);
        }
    }
}
