using System;
using System.Windows.Forms;

namespace lanriTor.Word.AddIn.UI.SystemSetting
{
    /// <summary>
    /// 检查更新：显示已安装的版本（未配置更新服务器）
    /// </summary>
    public partial class CheckUpdateForm : Form
    {
        public CheckUpdateForm()
        {
            InitializeComponent();
            versionLabel.Text = "当前版本：" + typeof(CheckUpdateForm).Assembly.GetName().Version;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
