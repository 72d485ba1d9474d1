/*
 * Shows the usage text that is embedded in the add-in assembly, and closes when its button is
 * clicked; a null result from the resource lookup leaves the box empty.
 */
using lanriTor.Word.AddIn.Draw.AddInHelper;
using System;
using System.Windows.Forms;

namespace lanriTor.Word.AddIn.UI.SystemSetting
{
    /// <summary>
    /// 使用说明：说明文字随程序嵌入（Draw/Resources/Instruction.txt）
    /// </summary>
    public partial class InstructionForm : Form
    {
        public InstructionForm()
        {
            InitializeComponent();
            instructionTextBox.Text = ResourceHelper.GetStringResource(typeof(InstructionForm).Assembly, "Instruction.txt") ?? string.Empty;
            // Puts the caret at the start so that the text opens at its top with nothing selected.
            instructionTextBox.Select(0, 0);
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
