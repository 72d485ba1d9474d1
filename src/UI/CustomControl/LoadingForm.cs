using System.Drawing;
using System.Windows.Forms;

namespace lanriTor.Word.AddIn.UI.CustomControl
{
    /// <summary>
    /// 等待窗体：显示在所属窗体中央
    /// </summary>
    public partial class LoadingForm : Form
    {
        public LoadingForm(Form owner)
        {
            InitializeComponent();

            // The owner may already be hidden (the capture form after it closes), so the form is
            // only placed over it, not owned by it.
            var area = owner != null && owner.Width > 0 ? owner.Bounds : Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Left + (area.Width - Width) / 2, area.Top + (area.Height - Height) / 2);
        }
    }
}
