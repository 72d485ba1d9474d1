using System;

namespace lanriTor.Word.AddIn
{
    /// <summary>
    /// The part VSTO generates: the host (Word) creates the add-in with its Application and raises
    /// Startup once the add-in is loaded.
    /// </summary>
    public partial class DrawAddIn
    {
        internal Microsoft.Office.Interop.Word.Application Application;

        public event EventHandler Startup;

        public event EventHandler Shutdown;

        public DrawAddIn(Microsoft.Office.Interop.Word.Application application, Microsoft.Office.Tools.Word.ApplicationFactory factory = null)
        {
            Application = application;
            Globals.DrawAddIn = this;
            Globals.Factory = factory ?? new Microsoft.Office.Tools.Word.ApplicationFactory();
            InternalStartup();
        }

        /// <summary>
        /// Raised by the host, as the VSTO runtime does, once the add-in is loaded.
        /// </summary>
        public void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Raised by the host, as the VSTO runtime does, when Word shuts down.
        /// </summary>
        public void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// The add-in's ribbons, created as VSTO creates them; the host builds them and raises Load.
        /// </summary>
        public Microsoft.Office.Tools.Ribbon.RibbonBase[] CreateRibbonObjects()
        {
            return new Microsoft.Office.Tools.Ribbon.RibbonBase[] { new DrawCustomRibbon() };
        }

        private void InternalStartup()
        {
            this.Startup += new EventHandler(DrawAddIn_Startup);
            this.Shutdown += new EventHandler(DrawAddIn_Shutdown);
        }
    }
}
