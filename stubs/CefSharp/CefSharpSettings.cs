// Stand-in for CefSharp (CefSharp.Common), which is not served here: only what ucamobile calls; the Chromium renderer is not rebuilt.
namespace CefSharp
{
    public static class CefSharpSettings
    {
        public static bool FocusedNodeChangedEnabled { get; set; }

        public static bool SubprocessExitIfParentProcessClosed { get; set; }

        public static bool WcfEnabled { get; set; }
    }
}
