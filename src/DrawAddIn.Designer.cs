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

        public DrawAddIn(Microsoft.Office.Interop.Word.Application application)
        {
            Application = application;
            Globals.DrawAddIn = this;
            InternalStartup();
        }

        /// <summary>
        /// Raised by the host, as the VSTO runtime does, once the add-in is loaded.
        /// </summary>
        public void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);

        private void InternalStartup()
        {
            this.Startup += new EventHandler(DrawAddIn_Startup);
        }
    }
}
