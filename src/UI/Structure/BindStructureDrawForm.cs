using lanriTor.Word.AddIn.Draw.Utility;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace lanriTor.Word.AddIn.UI.Structure
{
    /// <summary>
    /// 绑定结构式（非模态）：显示导入或外部系统的结构式，确定后插入文档
    /// </summary>
    public partial class BindStructureDrawForm : Form
    {
        /// <summary>
        /// 绑定的molfile（已转义）
        /// </summary>
        public string BindDrawData { get; set; }

        /// <summary>
        /// 插入后显示分子式（写入标签的ChemChecked）
        /// </summary>
        public bool IsCheckedChem { get; set; }

        public BindStructureDrawForm()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     准备好绘图页面后显示窗体
        /// </summary>
        public async Task InitializeCoreWebView2Async()
        {
            await StructureDrawHelper.OpenDrawPageAsync(webView, BindDrawData);
            Show();
        }

        private async void comfirmButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (await StructureDrawHelper.ConfirmAsync(webView, false, IsCheckedChem, false) != null)
                {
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
            Close();
        }
    }
}
