// Stand-in for CefSharp (CefSharp.Common), which is not served here: only what ucamobile calls; the Chromium renderer is not rebuilt.
namespace CefSharp
{
    public class CefCustomScheme
    {
        public string SchemeName { get; set; }

        public ISchemeHandlerFactory SchemeHandlerFactory { get; set; }
    }
}
