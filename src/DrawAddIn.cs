using lanriTor.Word.AddIn.Draw.Utility;
using System;
using System.IO;

namespace lanriTor.Word.AddIn
{
    /// <summary>
    /// The add-in class (VSTO's ThisAddIn): Word hands it its Application and raises Startup.
    /// </summary>
    public partial class DrawAddIn
    {
        private static DrawCustomRibbon globalRibbon;

        /// <summary>
        /// Raised with true when Word shuts down.
        /// </summary>
        public static event Action<bool> wordShutUpEvent;

        /// <summary>
        ///     登记功能区（加载时调用）
        /// </summary>
        public static void SetGlobalRibbon(DrawCustomRibbon ribbon)
        {
            globalRibbon = ribbon;
        }
        /// <summary>
        /// Word 2013（15.0）时为 2013，其余为 0
        /// </summary>
        public int WordVersion => Application?.Version?.StartsWith("15.") == true ? 2013 : 0;

        /// <summary>
        ///     启动：创建临时目录
        /// </summary>
        private void DrawAddIn_Startup(object sender, EventArgs e)
        {
            try
            {
                Directory.CreateDirectory(CommonConfig.TempWebCacheDir);
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }
        }

        /// <summary>
        ///     关闭：通知功能区
        /// </summary>
        private void DrawAddIn_Shutdown(object sender, EventArgs e)
        {
            wordShutUpEvent?.Invoke(true);
        }
    }
}
