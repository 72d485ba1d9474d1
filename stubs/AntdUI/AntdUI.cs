// Stand-in for the AntdUI WinForms control library (not served here): only the members that the
// add-in's forms use, over Windows Forms controls.
namespace AntdUI
{
    public class Label : System.Windows.Forms.Label
    {
    }
}
