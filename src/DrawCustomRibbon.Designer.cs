namespace lanriTor.Word.AddIn
{
    partial class DrawCustomRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        private System.ComponentModel.IContainer components;
        internal Microsoft.Office.Tools.Ribbon.RibbonTab drawTab;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup FileGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup StructureGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup ExternalGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup SystemGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ImpoertFileButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ExportFileButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton PrintScreenButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton StructuralDrawButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu SwitchDisplayMenu;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton PropertyCalculationButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton NameConvertStructureButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ImageConvertStructureButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ElNButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton CMSButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton loginButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton InstructionsButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton AboutUSButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton CheckUpdatesButton;

        public DrawCustomRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.drawTab = this.Factory.CreateRibbonTab();
            this.FileGroup = this.Factory.CreateRibbonGroup();
            this.ImpoertFileButton = this.Factory.CreateRibbonButton();
            this.ExportFileButton = this.Factory.CreateRibbonButton();
            this.PrintScreenButton = this.Factory.CreateRibbonButton();
            this.StructureGroup = this.Factory.CreateRibbonGroup();
            this.StructuralDrawButton = this.Factory.CreateRibbonButton();
            this.SwitchDisplayMenu = this.Factory.CreateRibbonMenu();
            this.PropertyCalculationButton = this.Factory.CreateRibbonButton();
            this.NameConvertStructureButton = this.Factory.CreateRibbonButton();
            this.ImageConvertStructureButton = this.Factory.CreateRibbonButton();
            this.ExternalGroup = this.Factory.CreateRibbonGroup();
            this.ElNButton = this.Factory.CreateRibbonButton();
            this.CMSButton = this.Factory.CreateRibbonButton();
            this.SystemGroup = this.Factory.CreateRibbonGroup();
            this.loginButton = this.Factory.CreateRibbonButton();
            this.InstructionsButton = this.Factory.CreateRibbonButton();
            this.AboutUSButton = this.Factory.CreateRibbonButton();
            this.CheckUpdatesButton = this.Factory.CreateRibbonButton();
            this.drawTab.SuspendLayout();
            this.FileGroup.SuspendLayout();
            this.StructureGroup.SuspendLayout();
            this.ExternalGroup.SuspendLayout();
            this.SystemGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // drawTab
            // 
            this.drawTab.Groups.Add(this.FileGroup);
            this.drawTab.Groups.Add(this.StructureGroup);
            this.drawTab.Groups.Add(this.ExternalGroup);
            this.drawTab.Groups.Add(this.SystemGroup);
            this.drawTab.Label = "DrawTab";
            this.drawTab.Name = "drawTab";
            // 
            // FileGroup
            // 
            this.FileGroup.Items.Add(this.ImpoertFileButton);
            this.FileGroup.Items.Add(this.ExportFileButton);
            this.FileGroup.Items.Add(this.PrintScreenButton);
            this.FileGroup.Label = "文件";
            this.FileGroup.Name = "FileGroup";
            // 
            // ImpoertFileButton
            // 
            this.ImpoertFileButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.ImpoertFileButton.Image = Properties.Resources.DrawImport;
            this.ImpoertFileButton.Label = "导入";
            this.ImpoertFileButton.Name = "ImpoertFileButton";
            this.ImpoertFileButton.ShowImage = true;
            this.ImpoertFileButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ImpoertFileButton_Click);
            // 
            // ExportFileButton
            // 
            this.ExportFileButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.ExportFileButton.Image = Properties.Resources.DrawExport;
            this.ExportFileButton.Label = "导出";
            this.ExportFileButton.Name = "ExportFileButton";
            this.ExportFileButton.ShowImage = true;
            this.ExportFileButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ExportFileButton_Click);
            // 
            // PrintScreenButton
            // 
            this.PrintScreenButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.PrintScreenButton.Image = Properties.Resources.PrintScreen;
            this.PrintScreenButton.Label = "截图识别";
            this.PrintScreenButton.Name = "PrintScreenButton";
            this.PrintScreenButton.ShowImage = true;
            this.PrintScreenButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.PrintScreenButton_Click);
            // 
            // StructureGroup
            // 
            this.StructureGroup.Items.Add(this.StructuralDrawButton);
            this.StructureGroup.Items.Add(this.SwitchDisplayMenu);
            this.StructureGroup.Items.Add(this.PropertyCalculationButton);
            this.StructureGroup.Items.Add(this.NameConvertStructureButton);
            this.StructureGroup.Items.Add(this.ImageConvertStructureButton);
            this.StructureGroup.Label = "结构式";
            this.StructureGroup.Name = "StructureGroup";
            // 
            // StructuralDrawButton
            // 
            this.StructuralDrawButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.StructuralDrawButton.Image = Properties.Resources.StructuralDraw;
            this.StructuralDrawButton.Label = "插入结构式";
            this.StructuralDrawButton.Name = "StructuralDrawButton";
            this.StructuralDrawButton.ShowImage = true;
            this.StructuralDrawButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.StructuralDrawButton_Click);
            // 
            // SwitchDisplayMenu
            // 
            this.SwitchDisplayMenu.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.SwitchDisplayMenu.Dynamic = true;
            this.SwitchDisplayMenu.Image = Properties.Resources.SwitchDisplay;
            this.SwitchDisplayMenu.Label = "切换显示";
            this.SwitchDisplayMenu.Name = "SwitchDisplayMenu";
            this.SwitchDisplayMenu.ScreenTip = "Switch Display Menu";
            this.SwitchDisplayMenu.ShowImage = true;
            this.SwitchDisplayMenu.ItemsLoading += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SwitchDisplayMenu_ItemsLoading);
            // 
            // PropertyCalculationButton
            // 
            this.PropertyCalculationButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.PropertyCalculationButton.Image = Properties.Resources.PropertyCalculation;
            this.PropertyCalculationButton.Label = "性质计算";
            this.PropertyCalculationButton.Name = "PropertyCalculationButton";
            this.PropertyCalculationButton.ShowImage = true;
            this.PropertyCalculationButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.PropertyCalculationButton_Click);
            // 
            // NameConvertStructureButton
            // 
            this.NameConvertStructureButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.NameConvertStructureButton.Image = Properties.Resources.NameConvertStructure;
            this.NameConvertStructureButton.Label = "名称转结构";
            this.NameConvertStructureButton.Name = "NameConvertStructureButton";
            this.NameConvertStructureButton.ShowImage = true;
            this.NameConvertStructureButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.NameConvertStructureButton_Click);
            // 
            // ImageConvertStructureButton
            // 
            this.ImageConvertStructureButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.ImageConvertStructureButton.Image = Properties.Resources.ImageConvertStructure;
            this.ImageConvertStructureButton.Label = "图片转结构";
            this.ImageConvertStructureButton.Name = "ImageConvertStructureButton";
            this.ImageConvertStructureButton.ShowImage = true;
            this.ImageConvertStructureButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ImageConvertStructureButton_Click);
            // 
            // ExternalGroup
            // 
            this.ExternalGroup.Items.Add(this.ElNButton);
            this.ExternalGroup.Items.Add(this.CMSButton);
            this.ExternalGroup.Label = "获取结构式";
            this.ExternalGroup.Name = "ExternalGroup";
            // 
            // ElNButton
            // 
            this.ElNButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.ElNButton.Image = Properties.Resources.ELN;
            this.ElNButton.Label = "从ELN获取";
            this.ElNButton.Name = "ElNButton";
            this.ElNButton.ShowImage = true;
            this.ElNButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ElNButton_Click);
            // 
            // CMSButton
            // 
            this.CMSButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.CMSButton.Image = Properties.Resources.RegMSLogo;
            this.CMSButton.Label = "从RegMS获取";
            this.CMSButton.Name = "CMSButton";
            this.CMSButton.ShowImage = true;
            this.CMSButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CMSButton_Click);
            // 
            // SystemGroup
            // 
            this.SystemGroup.Items.Add(this.loginButton);
            this.SystemGroup.Items.Add(this.InstructionsButton);
            this.SystemGroup.Items.Add(this.AboutUSButton);
            this.SystemGroup.Items.Add(this.CheckUpdatesButton);
            this.SystemGroup.Label = "系统";
            this.SystemGroup.Name = "SystemGroup";
            // 
            // loginButton
            // 
            this.loginButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.loginButton.Image = Properties.Resources.login;
            this.loginButton.Label = "登录";
            this.loginButton.Name = "loginButton";
            this.loginButton.ShowImage = true;
            this.loginButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.loginButton_Click);
            // 
            // InstructionsButton
            // 
            this.InstructionsButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.InstructionsButton.Image = Properties.Resources.Instructions;
            this.InstructionsButton.Label = "使用说明";
            this.InstructionsButton.Name = "InstructionsButton";
            this.InstructionsButton.ShowImage = true;
            this.InstructionsButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.InstructionsButton_Click);
            // 
            // AboutUSButton
            // 
            this.AboutUSButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.AboutUSButton.Image = Properties.Resources.AboutUS;
            this.AboutUSButton.Label = "关于我们";
            this.AboutUSButton.Name = "AboutUSButton";
            this.AboutUSButton.ShowImage = true;
            this.AboutUSButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.AboutUSButton_Click);
            // 
            // CheckUpdatesButton
            // 
            this.CheckUpdatesButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.CheckUpdatesButton.Image = Properties.Resources.CheckUpdates;
            this.CheckUpdatesButton.Label = "检查更新";
            this.CheckUpdatesButton.Name = "CheckUpdatesButton";
            this.CheckUpdatesButton.ShowImage = true;
            this.CheckUpdatesButton.Visible = false;
            this.CheckUpdatesButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CheckUpdatesButton_Click);
            // 
            // DrawCustomRibbon
            // 
            this.Name = "DrawCustomRibbon";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.drawTab);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.DrawCustomRibbon_Load);
            this.drawTab.ResumeLayout(false);
            this.drawTab.PerformLayout();
            this.FileGroup.ResumeLayout(false);
            this.FileGroup.PerformLayout();
            this.StructureGroup.ResumeLayout(false);
            this.StructureGroup.PerformLayout();
            this.ExternalGroup.ResumeLayout(false);
            this.ExternalGroup.PerformLayout();
            this.SystemGroup.ResumeLayout(false);
            this.SystemGroup.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
