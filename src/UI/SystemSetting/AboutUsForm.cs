using System;
using System.Windows.Forms;

namespace lanriTor.Word.AddIn.UI.SystemSetting
{
    /// <summary>
    /// 关于我们：产品名称和版本
    /// </summary>
    public partial class AboutUsForm : Form
    {
        public AboutUsForm()
        {
            InitializeComponent();
            versionLabel.Text = "版本：" + typeof(AboutUsForm).Assembly.GetName().Version;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
