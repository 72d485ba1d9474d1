using lanriTor.Word.AddIn.Draw.AddInHelper;
using lanriTor.Word.AddIn.Draw.Model;
using lanriTor.Word.AddIn.Draw.Utility;
using Microsoft.Office.Interop.Word;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.IO;
using System.Windows.Forms;
using Task = System.Threading.Tasks.Task;

namespace lanriTor.Word.AddIn.UI.Structure
{
    /// <summary>
    /// What both drawing forms share: the drawing page in their WebView2, and putting its result
    /// into the active document. A structure is a picture content control whose Tag holds its
    /// ContentControlTag; the selection is a structure when Selection.Range.ParentContentControl is set.
    /// </summary>
    internal static class StructureDrawHelper
    {
        /// <summary>
        ///     打开绘图页面，加载完成后传入（已转义的）molfile
        /// </summary>
        public static async Task OpenDrawPageAsync(WebView2 webView, string bindDrawData)
        {
            await webView.EnsureCoreWebView2Async();
            webView.CoreWebView2.NavigationCompleted += async (sender, e) =>
            {
                if (e.IsSuccess && !string.IsNullOrWhiteSpace(bindDrawData))
                {
                    await webView.CoreWebView2.ExecuteScriptAsync($"setMolfile('{bindDrawData}')");
                }
            };
            webView.CoreWebView2.Navigate(CommonConfig.DRAW_Web);
        }

        /// <summary>
        ///     取绘图页面的结构式并插入文档；页面无结构式时提示并返回null
        /// </summary>
        public static async System.Threading.Tasks.Task<ContentControl> ConfirmAsync(WebView2 webView, bool imageSelected, bool chemChecked, bool editSelected)
        {
            // The page answers a JSON string, which ExecuteScriptAsync hands back JSON-encoded.
            var result = await webView.CoreWebView2.ExecuteScriptAsync("getMolfileImg()");
            var model = result.FromJson<string>()?.FromJson<MofileImgModel>();
            if (string.IsNullOrWhiteSpace(model?.Mofile) || string.IsNullOrWhiteSpace(model.Image))
            {
                MessageBox.Show("请先绘制结构式!", @"提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }

            return InsertStructure(model, imageSelected, chemChecked, editSelected);
        }

        /// <summary>
        ///     结构式插入文档：editSelected且选中结构式时原位更新（标识不变）；imageSelected时替换选中的图片；
        ///     否则在所选段落（选中结构式时为其名称、分子式行）之后另起一段
        /// </summary>
        public static ContentControl InsertStructure(MofileImgModel model, bool imageSelected, bool chemChecked, bool editSelected)
        {
            var application = Globals.DrawAddIn.Application;
            var document = application.ActiveDocument;
            var range = application.Selection.Range;
            var fileName = Path.Combine(CommonConfig.TempWebCacheDir, $"{Guid.NewGuid()}.png");
            try
            {
                File.WriteAllBytes(fileName, Convert.FromBase64String(model.Image));

                var control = editSelected ? range.ParentContentControl : null;
                if (control != null)
                {
                    document.InlineShapes.AddPicture(fileName, Range: control.Range);
                    control.Tag = ContentControlHelper.SetGuidMofile(control.Tag, string.Empty, model.Mofile);
                    ChemistryHelper.UpdateStructureLines(application, control);
                    return control;
                }

                if (imageSelected && range.InlineShapes.Count > 0)
                {
                    range = range.InlineShapes[1].Range;
                }
                else
                {
                    // A selected structure keeps its name and formula lines under it.
                    var primaryGuid = ContentControlHelper.GetControlTag(range.ParentContentControl?.Tag)?.PrimaryGuid;
                    foreach (ContentControl line in document.ContentControls)
                    {
                        if (!string.IsNullOrEmpty(primaryGuid) && ContentControlHelper.GetControlTag(line.Tag)?.PrimaryGuid == primaryGuid && line.Range.End > range.End)
                        {
                            range = line.Range;
                        }
                    }

                    // An empty paragraph takes the structure; otherwise a new one follows the selection.
                    var paragraph = range.Paragraphs.Last.Range;
                    if (paragraph.Text != "\r")
                    {
                        paragraph.InsertParagraphAfter();
                    }
                    range = document.Range(paragraph.End - 1, paragraph.End - 1);
                }

                control = document.ContentControls.Add(WdContentControlType.wdContentControlPicture, range);
                document.InlineShapes.AddPicture(fileName, Range: control.Range);
                var tag = ContentControlHelper.SetGuidMofile(string.Empty, Guid.NewGuid().ToString(), model.Mofile);
                control.Tag = ContentControlHelper.SetChemCheckbox(tag, chemChecked);
                ChemistryHelper.UpdateStructureLines(application, control);
                return control;
            }
            finally
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
        }
    }
}
