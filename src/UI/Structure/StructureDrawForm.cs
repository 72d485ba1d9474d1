using lanriTor.Word.AddIn.Draw.Utility;
using System;
using System.Windows.Forms;

namespace lanriTor.Word.AddIn.UI.Structure
{
    /// <summary>
    /// 结构式绘制（模态）：在绘图页面绘制或编辑结构式，确定后插入文档
    /// </summary>
    public partial class StructureDrawForm : Form
    {
        /// <summary>
        /// 绑定的molfile（已转义）；为空且选中结构式时编辑该结构式
        /// </summary>
        public string BindDrawData { get; set; }

        /// <summary>
        /// 结构式来自的选中名称
        /// </summary>
        public string NameSelected { get; set; }

        /// <summary>
        /// 结构式来自选中的图片，确定后替换该图片
        /// </summary>
        public bool ImageSelected { get; set; }

        /// <summary>
        /// 编辑选中的结构式（未绑定molfile时加载），确定后原位更新
        /// </summary>
        private bool editSelected;

        public StructureDrawForm()
        {
            InitializeComponent();
        }

        private async void StructureDrawForm_Load(object sender, EventArgs e)
        {
            try
            {
                nameLabel.Text = string.IsNullOrWhiteSpace(NameSelected) ? string.Empty : $"名称：{NameSelected}";
                if (string.IsNullOrWhiteSpace(BindDrawData))
                {
                    var mofile = ContentControlHelper.GetMofile(Globals.DrawAddIn.Application.Selection.Range.ParentContentControl?.Tag);
                    if (!string.IsNullOrWhiteSpace(mofile))
                    {
                        editSelected = true;
                        BindDrawData = HandleStrHelper.AddScape(mofile);
                    }
                }
                await StructureDrawHelper.OpenDrawPageAsync(webView, BindDrawData);
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }
        }

        private async void comfirmButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (await StructureDrawHelper.ConfirmAsync(webView, ImageSelected, false, editSelected) != null)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
