/*
 * Wraps one LoadingForm given by the caller: ShowLoading shows it without blocking and paints it
 * at once, and CloseWaitForm closes and disposes it. The disposed check makes both calls do
 * nothing afterwards, so a manager can show its form only until it is closed.
 */
namespace lanriTor.Word.AddIn.UI.CustomControl
{
    /// <summary>
    /// 等待窗体的显示与关闭
    /// </summary>
    public class LoadingManager
    {
        private readonly LoadingForm loadingForm;

        public LoadingManager(LoadingForm loadingForm)
        {
            this.loadingForm = loadingForm;
        }

        /// <summary>
        /// 显示等待窗体（非模态），并立即绘制，因为随后的请求会占用界面线程
        /// </summary>
        public void ShowLoading()
        {
            if (loadingForm != null && !loadingForm.IsDisposed)
            {
                loadingForm.Show();
                loadingForm.Refresh();
            }
        }

        /// <summary>
        /// 关闭等待窗体，可重复调用
        /// </summary>
        public void CloseWaitForm()
        {
            if (loadingForm != null && !loadingForm.IsDisposed)
            {
                loadingForm.Close();
                loadingForm.Dispose();
            }
        }
    }
}
