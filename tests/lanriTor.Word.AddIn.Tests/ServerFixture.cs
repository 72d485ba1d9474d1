/*
 * Gives the tests in the "Server" collection one shared server. The constructor uses whatever
 * already answers on the login configuration's port; otherwise it finds the solution folder,
 * starts the newest built Server.dll with dotnet and waits for the port to answer. Login and Reset
 * work on the add-in's static SaveLoginInfo between tests. Dispose stops only a process this
 * fixture started.
 */
using lanriTor.Word.AddIn.Draw.Model;
using lanriTor.Word.AddIn.Draw.Service;
using lanriTor.Word.AddIn.Draw.Utility;
using lanriTor.Word.AddIn.UI.Login;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace lanriTor.Word.AddIn.Tests
{
    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }

    /// <summary>
    /// Starts the server stand-in (stubs/Server as the solution builds it) when the port of the
    /// add-in's login configuration does not answer, and stops it at the end if it started it.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        private readonly Process server;

        public ServerFixture()
        {
            // When the port already answers, server stays null, so Dispose leaves the outside
            // server running.
            var port = new Uri(CommonConfig.UC_API).Port;
            if (Answers(port))
            {
                return;
            }
            var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "lanriTor.Word.AddIn.sln")))
            {
                root = root.Parent;
            }
            // Several builds can sit under bin; the newest by write time wins, and First throws
            // when none exists.
            var dll = Directory.GetFiles(Path.Combine(root.FullName, "stubs", "Server", "bin"), "Server.dll", SearchOption.AllDirectories)
                .OrderByDescending(File.GetLastWriteTimeUtc).First();
            server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Standard output is redirected, so it is read asynchronously to keep the server from
            // stalling on a full pipe.
            server.BeginOutputReadLine();
            // Up to 150 checks 200 ms apart, about 30 s plus each check's wait; the constructor
            // returns even if the port never answers.
            for (var i = 0; i < 150 && !Answers(port); i++)
            {
                Thread.Sleep(200);
            }
        }

        private static bool Answers(int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    // Wait gives false after 500 ms; a refused connection throws and is caught
                    // below as false.
                    return client.ConnectAsync("127.0.0.1", port).Wait(500) && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Logs in through the add-in's own login form, which fills SaveLoginInfo; true on success.
        /// </summary>
        public static bool Login(string account = "demo", string password = "demo123")
        {
            using (var form = new LoginForm())
            {
                form.Show();
                // Find searches nested controls by name; indexing [0] throws if the name is
                // absent.
                form.Controls.Find("accountInput", true)[0].Text = account;
                form.Controls.Find("passwordInput", true)[0].Text = password;
                ((System.Windows.Forms.Button)form.Controls.Find("loginButton", true)[0]).PerformClick();
                return form.DialogResult == System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// Puts SaveLoginInfo back as it is before any login.
        /// </summary>
        public static void Reset()
        {
            SaveLoginInfo.loginSaveInfo = new LoginSaveInfo();
            SaveLoginInfo.loginReturn = new LoginReturnDTO();
            SaveLoginInfo.loginReponseInfo = string.Empty;
        }

        public void Dispose()
        {
            if (server != null && !server.HasExited)
            {
                server.Kill();
                // Kill does not wait for the process to end, so this waits up to 5 s.
                server.WaitForExit(5000);
            }
        }
    }
}
