namespace lanriTor.Word.AddIn.UI.External
{
    partial class ELNForm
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
            this.searchInput = new AntdUI.Input();
            this.SearchButton = new AntdUI.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pagination = new AntdUI.Pagination();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.comfirmButton = new System.Windows.Forms.Button();
            this.ELNDataTable = new AntdUI.Table();
            this.SNLabel = new AntdUI.Label();
            this.nextButton = new AntdUI.Button();
            this.previousButton = new AntdUI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchInput
            // 
            this.searchInput.BorderActive = System.Drawing.SystemColors.ActiveBorder;
            this.searchInput.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.searchInput.Location = new System.Drawing.Point(12, 12);
            this.searchInput.Name = "searchInput";
            this.searchInput.PlaceholderText = "请输入实验编号、标题、记录本、项目或任务";
            this.searchInput.Radius = 0;
            this.searchInput.Size = new System.Drawing.Size(558, 38);
            this.searchInput.TabIndex = 0;
            // 
            // SearchButton
            // 
            this.SearchButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SearchButton.Location = new System.Drawing.Point(585, 10);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Radius = 0;
            this.SearchButton.Size = new System.Drawing.Size(101, 40);
            this.SearchButton.TabIndex = 1;
            this.SearchButton.Text = "查询";
            this.SearchButton.Type = AntdUI.TTypeMini.Primary;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(758, 78);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(419, 405);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // pagination
            // 
            this.pagination.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pagination.Location = new System.Drawing.Point(12, 519);
            this.pagination.Name = "pagination";
            this.pagination.Size = new System.Drawing.Size(286, 35);
            this.pagination.TabIndex = 6;
            this.pagination.Text = "pagination1";
            this.pagination.ValueChanged += new AntdUI.Pagination.ValueEventHandler(this.pagination_ValueChanged);
            this.pagination.ShowTotalChanged += new AntdUI.Pagination.PageEventHandler(this.pagination_ShowTotalChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Controls.Add(this.comfirmButton);
            this.panel1.Location = new System.Drawing.Point(0, 560);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1191, 41);
            this.panel1.TabIndex = 9;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(1092, 9);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(80, 25);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "取消";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // comfirmButton
            // 
            this.comfirmButton.Location = new System.Drawing.Point(994, 9);
            this.comfirmButton.Name = "comfirmButton";
            this.comfirmButton.Size = new System.Drawing.Size(80, 25);
            this.comfirmButton.TabIndex = 9;
            this.comfirmButton.Text = "确定";
            this.comfirmButton.UseVisualStyleBackColor = true;
            this.comfirmButton.Click += new System.EventHandler(this.comfirmButton_Click);
            // 
            // ELNDataTable
            // 
            this.ELNDataTable.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ELNDataTable.Location = new System.Drawing.Point(12, 58);
            this.ELNDataTable.Name = "ELNDataTable";
            this.ELNDataTable.Size = new System.Drawing.Size(735, 425);
            this.ELNDataTable.TabIndex = 10;
            this.ELNDataTable.Text = "table1";
            this.ELNDataTable.CheckedChanged += new AntdUI.Table.CheckEventHandler(this.ELNDataTable_CheckedChanged);
            // 
            // SNLabel
            // 
            this.SNLabel.Location = new System.Drawing.Point(758, 49);
            this.SNLabel.Name = "SNLabel";
            this.SNLabel.Size = new System.Drawing.Size(161, 33);
            this.SNLabel.TabIndex = 21;
            this.SNLabel.Text = "NA";
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(1142, 246);
            this.nextButton.Name = "nextButton";
            this.nextButton.Radius = 15;
            this.nextButton.Size = new System.Drawing.Size(35, 35);
            this.nextButton.TabIndex = 20;
            this.nextButton.Text = ">";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // previousButton
            // 
            this.previousButton.Location = new System.Drawing.Point(758, 246);
            this.previousButton.Name = "previousButton";
            this.previousButton.Radius = 15;
            this.previousButton.Size = new System.Drawing.Size(35, 35);
            this.previousButton.TabIndex = 19;
            this.previousButton.Text = "<";
            this.previousButton.Click += new System.EventHandler(this.previousButton_Click);
            // 
            // ELNForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1184, 601);
            this.Controls.Add(this.SNLabel);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.previousButton);
            this.Controls.Add(this.ELNDataTable);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pagination);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.SearchButton);
            this.Controls.Add(this.searchInput);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ELNForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "lanriTor ELN";
            this.Load += new System.EventHandler(this.ELNForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private AntdUI.Input searchInput;
        private AntdUI.Button SearchButton;
        private System.Windows.Forms.PictureBox pictureBox1;
        private AntdUI.Pagination pagination;
        private AntdUI.Table ELNDataTable;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button comfirmButton;
        internal System.Windows.Forms.Panel panel1;
        private AntdUI.Label SNLabel;
        private AntdUI.Button nextButton;
        private AntdUI.Button previousButton;
    }
}
