namespace lanriTor.Word.AddIn.UI.Login
{
    partial class LoginForm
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
            this.titleLabel = new AntdUI.Label();
            this.accountLabel = new AntdUI.Label();
            this.accountInput = new AntdUI.Input();
            this.passwordLabel = new AntdUI.Label();
            this.passwordInput = new AntdUI.Input();
            this.messageLabel = new AntdUI.Label();
            this.loginButton = new AntdUI.Button();
            this.cancelButton = new AntdUI.Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.titleLabel.Location = new System.Drawing.Point(30, 20);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(320, 36);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "登录 lanriTor Draw";
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // accountLabel
            // 
            this.accountLabel.Location = new System.Drawing.Point(30, 78);
            this.accountLabel.Name = "accountLabel";
            this.accountLabel.Size = new System.Drawing.Size(50, 32);
            this.accountLabel.TabIndex = 1;
            this.accountLabel.Text = "账号";
            this.accountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // accountInput
            // 
            this.accountInput.Location = new System.Drawing.Point(85, 76);
            this.accountInput.Name = "accountInput";
            this.accountInput.PlaceholderText = "请输入账号";
            this.accountInput.Radius = 0;
            this.accountInput.Size = new System.Drawing.Size(265, 34);
            this.accountInput.TabIndex = 2;
            // 
            // passwordLabel
            // 
            this.passwordLabel.Location = new System.Drawing.Point(30, 128);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(50, 32);
            this.passwordLabel.TabIndex = 3;
            this.passwordLabel.Text = "密码";
            this.passwordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // passwordInput
            // 
            this.passwordInput.Location = new System.Drawing.Point(85, 126);
            this.passwordInput.Name = "passwordInput";
            this.passwordInput.PlaceholderText = "请输入密码";
            this.passwordInput.Radius = 0;
            this.passwordInput.Size = new System.Drawing.Size(265, 34);
            this.passwordInput.TabIndex = 4;
            this.passwordInput.UseSystemPasswordChar = true;
            // 
            // messageLabel
            // 
            this.messageLabel.ForeColor = System.Drawing.Color.Red;
            this.messageLabel.Location = new System.Drawing.Point(85, 166);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(265, 24);
            this.messageLabel.TabIndex = 5;
            // 
            // loginButton
            // 
            this.loginButton.Location = new System.Drawing.Point(85, 198);
            this.loginButton.Name = "loginButton";
            this.loginButton.Radius = 0;
            this.loginButton.Size = new System.Drawing.Size(125, 36);
            this.loginButton.TabIndex = 6;
            this.loginButton.Text = "登录";
            this.loginButton.Type = AntdUI.TTypeMini.Primary;
            this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(225, 198);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Radius = 0;
            this.cancelButton.Size = new System.Drawing.Size(125, 36);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "取消";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.loginButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(384, 260);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.loginButton);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.passwordInput);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.accountInput);
            this.Controls.Add(this.accountLabel);
            this.Controls.Add(this.titleLabel);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.ResumeLayout(false);
        }

        private AntdUI.Label titleLabel;
        private AntdUI.Label accountLabel;
        private AntdUI.Input accountInput;
        private AntdUI.Label passwordLabel;
        private AntdUI.Input passwordInput;
        private AntdUI.Label messageLabel;
        private AntdUI.Button loginButton;
        private AntdUI.Button cancelButton;
    }
}
