namespace lanriTor.Word.AddIn.UI.SystemSetting
{
    partial class InstructionForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.instructionTextBox = new System.Windows.Forms.TextBox();
            this.closeButton = new AntdUI.Button();
            this.SuspendLayout();
            // 
            // instructionTextBox
            // 
            this.instructionTextBox.BackColor = System.Drawing.Color.White;
            this.instructionTextBox.Location = new System.Drawing.Point(12, 12);
            this.instructionTextBox.Multiline = true;
            this.instructionTextBox.Name = "instructionTextBox";
            this.instructionTextBox.ReadOnly = true;
            this.instructionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.instructionTextBox.Size = new System.Drawing.Size(600, 400);
            this.instructionTextBox.TabIndex = 0;
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(517, 424);
            this.closeButton.Name = "closeButton";
            this.closeButton.Radius = 0;
            this.closeButton.Size = new System.Drawing.Size(95, 35);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "关闭";
            this.closeButton.Type = AntdUI.TTypeMini.Primary;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // InstructionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(624, 471);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.instructionTextBox);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InstructionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "使用说明";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox instructionTextBox;
        private AntdUI.Button closeButton;
    }
}
