// Stand-in for the WebView2 control (Microsoft.Web.WebView2): the Edge runtime does not run here.
namespace Microsoft.Web.WebView2.WinForms
{
}
