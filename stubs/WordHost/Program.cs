// Example host standing in for Word: creates the Word stand-in with a document, creates and starts
// the add-in as VSTO would, builds its ribbon, raises Load, and shows HostForm.
using lanriTor.Word.AddIn;
using Microsoft.Office.Tools.Word;
using System;
using System.Linq;
using System.Windows.Forms;

namespace WordHost
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            var word = new Microsoft.Office.Interop.Word.Application();
            var addIn = new DrawAddIn(word, new ApplicationFactory());
            addIn.OnStartup();
            var ribbons = addIn.CreateRibbonObjects();
            foreach (var ribbon in ribbons)
            {
                ribbon.PerformLoad();
            }
            Application.Run(new HostForm(word, addIn, ribbons.SelectMany(r => r.Tabs).ToArray()));
        }
    }
}
