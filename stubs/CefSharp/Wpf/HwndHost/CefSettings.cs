// Stand-in for CefSharp.Wpf.HwndHost, which is not served here: only what ucamobile calls; the Chromium renderer is not rebuilt.
namespace CefSharp.Wpf.HwndHost
{
    public class CefSettings : CefSettingsBase
    {
    }
}
