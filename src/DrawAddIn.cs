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
        /// <summary>
        /// Word 的版本年份：15.0 为 2013，16.0 为 2016，其余为 0
        /// </summary>
        public int WordVersion
        {
            get
            {
                var major = Application?.Version?.Split('.')[0];
                return major switch
                {
                    "12" => 2007,
                    "14" => 2010,
                    "15" => 2013,
                    "16" => 2016,
                    _ => 0,
                };
            }
        }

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
    }
}
