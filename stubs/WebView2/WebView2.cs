// Stand-in for the WebView2 control (Microsoft.Web.WebView2): the Edge runtime does not run here.
// It plays the drawing page that the add-in's forms open: instead of a drawing canvas it shows the
// molfile in a text box that can be edited. It takes the page's two script calls:
//   setMolfile('<molfile as a JS string literal>')  shows that molfile;
//   getMolfileImg()  answers JSON.stringify({ Mofile, Image }) with the molfile in the box and a
//                    base64 PNG of it drawn by Debian's indigo-depict.
// As in WebView2, ExecuteScriptAsync hands back the script's result as JSON (a string result is
// JSON-encoded; anything else gives "null").
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        internal readonly TextBox molfileBox = new TextBox
        {
            Multiline = true,
            AcceptsReturn = true,
            ScrollBars = ScrollBars.Both,
            WordWrap = false,
            Dock = DockStyle.Fill,
            Font = new Font(FontFamily.GenericMonospace, 9F),
        };
        internal readonly Label sourceLabel = new Label { Dock = DockStyle.Top, Height = 20 };

        public WebView2()
        {
            Controls.Add(molfileBox);
            Controls.Add(sourceLabel);
        }

        public CoreWebView2 CoreWebView2 { get; private set; }

        public Task EnsureCoreWebView2Async()
        {
            CoreWebView2 ??= new CoreWebView2(this);
            return Task.CompletedTask;
        }
    }
}

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; internal set; }
    }

    public class CoreWebView2
    {
        private readonly WinForms.WebView2 view;

        internal CoreWebView2(WinForms.WebView2 view) => this.view = view;

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        /// <summary>"Loads" the drawing page: shows the address and raises NavigationCompleted.</summary>
        public void Navigate(string uri)
        {
            var ok = Uri.IsWellFormedUriString(uri, UriKind.Absolute);
            view.sourceLabel.Text = ok ? $"{uri}  (绘图页面替身：编辑 molfile)" : $"{uri}  (无法打开)";
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs { IsSuccess = ok });
        }

        public Task<string> ExecuteScriptAsync(string javaScript)
        {
            var call = Regex.Match(javaScript ?? string.Empty, @"^\s*(\w+)\((.*)\)\s*;?\s*$", RegexOptions.Singleline);
            switch (call.Groups[1].Value)
            {
                case "setMolfile":
                    view.molfileBox.Text = Unquote(call.Groups[2].Value.Trim()).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
                    return Task.FromResult("null");
                case "getMolfileImg":
                    var molfile = view.molfileBox.Text.Replace("\r\n", "\n");
                    return Task.Run(() => Json("{\"Mofile\":" + Json(molfile) + ",\"Image\":" + Json(Depict(molfile)) + "}"));
                default:
                    return Task.FromResult("null");
            }
        }

        /// <summary>The value of a quoted JS string literal.</summary>
        private static string Unquote(string literal)
        {
            var builder = new StringBuilder();
            for (var i = 1; i < literal.Length - 1; i++)
            {
                var c = literal[i];
                if (c == '\\' && i + 1 < literal.Length - 1)
                {
                    c = literal[++i];
                    c = c == 'n' ? '\n' : c == 'r' ? '\r' : c == 't' ? '\t' : c;
                }
                builder.Append(c);
            }
            return builder.ToString();
        }

        private static string Json(string text)
        {
            var builder = new StringBuilder("\"");
            foreach (var c in text)
            {
                if (c == '"' || c == '\\') builder.Append('\\').Append(c);
                else if (c < ' ') builder.AppendFormat("\\u{0:x4}", (int)c);
                else builder.Append(c);
            }
            return builder.Append('"').ToString();
        }

        /// <summary>PNG (base64) of the molfile by indigo-depict; empty when it cannot draw it.</summary>
        private static string Depict(string molfile)
        {
            // indigo-depict reads a reaction only from a .rxn file.
            var molPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + (molfile.TrimStart().StartsWith("$RXN") ? ".rxn" : ".mol"));
            var pngPath = Path.ChangeExtension(molPath, ".png");
            try
            {
                File.WriteAllText(molPath, molfile);
                using (var process = Process.Start(new ProcessStartInfo("indigo-depict", $"\"{molPath}\" \"{pngPath}\" -bond 40 -margins 20 20 -bgcolor 255 255 255")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                }))
                {
                    process.WaitForExit();
                }
                return File.Exists(pngPath) ? Convert.ToBase64String(File.ReadAllBytes(pngPath)) : string.Empty;
            }
            finally
            {
                File.Delete(molPath);
                File.Delete(pngPath);
            }
        }
    }
}
