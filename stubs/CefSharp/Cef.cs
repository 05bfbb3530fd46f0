// Stand-in for CefSharp (CefSharp.Common), which is not served here: only what ucamobile calls; the Chromium renderer is not rebuilt.
namespace CefSharp
{
    /// <summary>
    /// Global CEF state. No browser process is started.
    /// </summary>
    public static class Cef
    {
        public static string CefVersion { get { return "r129.0.0+stand-in"; } }

        public static string ChromiumVersion { get { return "129.0.0.0"; } }

        public static bool Initialize(CefSettingsBase settings)
        {
            return settings != null;
        }

        public static void Shutdown()
        {
        }
    }
}
