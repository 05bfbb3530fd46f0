// Stand-in for CefSharp (CefSharp.Common), which is not served here: only what ucamobile calls; the Chromium renderer is not rebuilt.
namespace CefSharp
{
    internal class JavascriptObjectRepository : IJavascriptObjectRepository
    {
        public void Register(string name, object objectToBind, bool isAsync, BindingOptions options)
        {
        }
    }
}
