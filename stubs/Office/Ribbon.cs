// Stand-in for the VSTO ribbon (Microsoft.Office.Tools.Ribbon, Microsoft.Office.Core.RibbonControlSize)
// and the factory behind Globals.Factory: ribbon controls with only the members the add-in uses,
// plus Perform* methods through which a host raises their events. Office and VSTO are not here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize
    {
        RibbonControlSizeRegular = 0,
        RibbonControlSizeLarge = 1,
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public abstract class RibbonComponent : Component
    {
        public string Name { get; set; }
        public object Tag { get; set; }
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }

    public abstract class RibbonControl : RibbonComponent
    {
        public string Label { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class RibbonTab : RibbonComponent
    {
        public string Label { get; set; }
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonComponent
    {
        public string Label { get; set; }
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonButton : RibbonControl
    {
        public Core.RibbonControlSize ControlSize { get; set; }
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public event RibbonControlEventHandler Click;
        public void PerformClick() => Click?.Invoke(this, new RibbonControlEventArgs());
    }

    public class RibbonCheckBox : RibbonControl
    {
        public bool Checked { get; set; }
        public event RibbonControlEventHandler Click;

        /// <summary>
        /// As Office does, the box is toggled before Click is raised.
        /// </summary>
        public void PerformClick()
        {
            Checked = !Checked;
            Click?.Invoke(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonMenu : RibbonControl
    {
        public Core.RibbonControlSize ControlSize { get; set; }
        public bool Dynamic { get; set; }
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public string ScreenTip { get; set; }
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
        public event RibbonControlEventHandler ItemsLoading;

        /// <summary>
        /// Opening a dynamic menu raises ItemsLoading before its items are shown.
        /// </summary>
        public void PerformOpen()
        {
            if (Dynamic)
            {
                ItemsLoading?.Invoke(this, new RibbonControlEventArgs());
            }
        }
    }

    public class RibbonFactory
    {
        public RibbonTab CreateRibbonTab() => new RibbonTab();
        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();
        public RibbonButton CreateRibbonButton() => new RibbonButton();
        public RibbonMenu CreateRibbonMenu() => new RibbonMenu();
        public RibbonCheckBox CreateRibbonCheckBox() => new RibbonCheckBox();
    }

    public class RibbonBase : Component
    {
        protected RibbonBase(RibbonFactory factory) { Factory = factory; }
        public RibbonFactory Factory { get; }
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public event RibbonUIEventHandler Load;
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }

        /// <summary>
        /// Office raises Load once the ribbon is built.
        /// </summary>
        public void PerformLoad() => Load?.Invoke(this, new RibbonUIEventArgs());
    }
}

namespace Microsoft.Office.Tools.Word
{
    /// <summary>
    /// What VSTO's Globals.Factory hands the add-in: here only the ribbon factory.
    /// </summary>
    public class ApplicationFactory
    {
        private readonly Ribbon.RibbonFactory ribbonFactory = new Ribbon.RibbonFactory();
        public Ribbon.RibbonFactory GetRibbonFactory() => ribbonFactory;
    }
}
