using lanriTor.Word.AddIn.Draw.Utility;
using System;
using System.IO;
using System.Runtime.CompilerServices;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace lanriTor.Word.AddIn.Tests
{
    internal static class TestSetup
    {
        /// <summary>
        /// xunit's test AppDomain has a base folder without the trailing separator that Word's has,
        /// so the settings path is set as the add-in would see it.
        /// </summary>
        [ModuleInitializer]
        internal static void Init()
        {
            CommonConfig.filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "appsettings.json");

            // Mono posts every WindowsFormsSynchronizationContext continuation to the thread that
            // first made one. Tests run on changing threads, so that thread is one that always pumps.
            var ready = new System.Threading.ManualResetEventSlim();
            new System.Threading.Thread(() =>
            {
                new System.Windows.Forms.WindowsFormsSynchronizationContext();
                ready.Set();
                System.Windows.Forms.Application.Run();
            }) { IsBackground = true }.Start();
            ready.Wait();
        }
    }
}
