using System;

namespace Elderix.WindowsIntegration
{
    /// <summary>
    /// Public face of the media device manager for the softphone engine and the program. One
    /// manager serves the whole process; Shutdown releases it so Initialize can make a new one.
    /// </summary>
    public static class MDMPlugin
    {
        internal static MDMManager _mdmManager = null;

        /// <summary>
        /// Raised after the audio or video device list changed and was read again.
        /// </summary>
        public static event EventHandler AvailableDevicesChanged;

        public static void Initialize(int processId)
        {
            MDMManager.Initialize(processId);
        }

        /// <summary>
        /// The devices as a JSON array; empty until the manager has read them once.
        /// </summary>
        public static string GetAvailableDevices()
        {
            return _mdmManager?.GetAvailableDevices() ?? string.Empty;
        }

        /// <summary>
        /// true when the system suspends, false when it resumes.
        /// </summary>
        public static void Supend(bool bEnablePause)
        {
            _mdmManager?.Suspend(bEnablePause);
        }

        public static void Shutdown()
        {
            MDMManager manager = _mdmManager;
            _mdmManager = null;
            manager?.Dispose();
        }

        internal static void OnAvailableDevicesChanged(object sender, EventArgs e)
        {
            AvailableDevicesChanged?.Invoke(sender, e);
        }
    }
}
