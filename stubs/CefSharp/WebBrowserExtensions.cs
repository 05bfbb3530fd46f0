// Stand-in for CefSharp (CefSharp.Common), which is not served here: only what ucamobile calls; the Chromium renderer is not rebuilt.
using System;

namespace CefSharp
{
    public static class WebBrowserExtensions
    {
        /// <summary>
        /// Runs the script in the main frame; throws when no page can run it.
        /// </summary>
        public static void ExecuteScriptAsync(this IWebBrowser browser, string script)
        {
            if (!browser.CanExecuteJavascriptInMainFrame)
            {
                throw new InvalidOperationException("no V8 context for the main frame");
            }
            browser.GetMainFrame().ExecuteJavaScriptAsync(script);
        }
    }
}
