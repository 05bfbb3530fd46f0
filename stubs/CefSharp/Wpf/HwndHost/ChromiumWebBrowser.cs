// Stand-in for CefSharp.Wpf.HwndHost, which is not served here: only what ucamobile calls; the Chromium renderer is not rebuilt.
using System;
using System.Windows;

namespace CefSharp.Wpf.HwndHost
{
    /// <summary>
    /// The browser control: with no renderer it never loads a page, so no frame can run script.
    /// </summary>
    public class ChromiumWebBrowser : FrameworkElement, IWebBrowser
    {
        public ChromiumWebBrowser(string initialAddress)
        {
        }

        public IJavascriptObjectRepository JavascriptObjectRepository { get; } = new JavascriptObjectRepository();

        public bool CanExecuteJavascriptInMainFrame { get { return false; } }

        // No page ever loads, so no handler is kept.
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd { add { } remove { } }

        public IFrame GetMainFrame()
        {
            return null;
        }

        public void Dispose()
        {
        }
    }
}
