// Stand-in for CefSharp (CefSharp.Common), which is not served here: only what ucamobile calls; the Chromium renderer is not rebuilt.
using System.Collections.Generic;

namespace CefSharp
{
    /// <summary>
    /// The settings handed to Cef.Initialize, kept as set.
    /// </summary>
    public abstract class CefSettingsBase
    {
        public IDictionary<string, string> CefCommandLineArgs { get; } = new Dictionary<string, string>();

        public string CachePath { get; set; }

        public int RemoteDebuggingPort { get; set; }

        public string Locale { get; set; }

        public LogSeverity LogSeverity { get; set; }

        public string LogFile { get; set; }

        public string UserAgentProduct { get; set; }

        public bool CommandLineArgsDisabled { get; set; }

        public void RegisterScheme(CefCustomScheme scheme)
        {
        }
    }
}
