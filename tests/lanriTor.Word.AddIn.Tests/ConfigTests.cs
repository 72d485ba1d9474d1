/*
 * Checks three helpers that rest on shared settings and state. CommonConfig.GetConfig reads
 * colon-separated keys with a fallback. SignHelper.SetSignTime recomputes the timestamp and the
 * signature from the static login token. DirHelper.GetTempPath returns today's dated folder and
 * deletes old entries beside it.
 */
using lanriTor.Word.AddIn.Draw.Service;
using lanriTor.Word.AddIn.Draw.Utility;
using System;
using System.IO;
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
            // SaveLoginInfo.loginSaveInfo is static, so this token is seen by any other test that
            // reads it afterwards.
            SaveLoginInfo.loginSaveInfo.Token = "token-a";
            SignHelper.SetSignTime();
            var first = SaveLoginInfo.loginSaveInfo.Signature;
            Assert.False(string.IsNullOrEmpty(SaveLoginInfo.loginSaveInfo.Timesamp));
            SaveLoginInfo.loginSaveInfo.Token = "token-b";
            SignHelper.SetSignTime();
            Assert.NotEqual(first, SaveLoginInfo.loginSaveInfo.Signature);
        }

        [Fact]
        public void GetTempPath_gives_todays_folder_and_clears_week_old_files_and_dated_folders()
        {
            // This first call only finds the temp root, which is the parent of the dated folder it
            // returns.
            var root = Path.GetDirectoryName(DirHelper.GetTempPath("tempTest"));
            // The folder is named like a date (yyyyMMdd). Both entries are then backdated eight
            // days, past the one-week limit, so the next GetTempPath call must remove them.
            var oldFolder = Directory.CreateDirectory(Path.Combine(root, "20000101")).FullName;
            File.WriteAllText(Path.Combine(oldFolder, "a.png"), "a");
            var oldFile = Path.Combine(root, "b.png");
            File.WriteAllText(oldFile, "b");
            // Linux keeps no creation time; Mono reports the last write time when that is older.
            foreach (var path in new[] { oldFolder, oldFile })
            {
                File.SetCreationTime(path, DateTime.Now.AddDays(-8));
                File.SetLastWriteTime(path, DateTime.Now.AddDays(-8));
            }

            Assert.Equal(Path.Combine(root, DateTime.Now.ToString("yyyyMMdd")), DirHelper.GetTempPath("tempTest"));
            Assert.False(File.Exists(oldFile));
            Assert.False(Directory.Exists(oldFolder));
        }
    }
}
