/*
 * Turns Windows device-interface broadcasts for video capture devices into calls to
 * MDMManager.ReadVideoDevices. The constructor registers a hidden window for the video interface
 * class. WndProc picks arrival and removal out of WM_DEVICECHANGE, and Release drops the
 * registration. Messages reach WndProc only while the thread that created the handle pumps
 * messages.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Elderix.WindowsIntegration
{
    /// <summary>
    /// A window that is never shown. It registers for camera arrival and removal
    /// (WM_DEVICECHANGE) and has the manager read the video devices again. Release
    /// unregisters before the window is closed.
    /// </summary>
    internal class MDMVideoDeviceChangeObserver : Form
    {
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        private const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;
        // KSCATEGORY_VIDEO: the interface class of video capture devices
        private static readonly Guid KSCATEGORY_VIDEO = new Guid("6994AD05-93EF-11D0-A3CC-00A0C9223196");

        /// <summary>
        /// Mirrors the native broadcast header. dbcc_name occupies the first wide character of the
        /// variable-length name, which a filter leaves empty.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            public Guid dbcc_classguid;
            public short dbcc_name;
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, ref DEV_BROADCAST_DEVICEINTERFACE notificationFilter, int flags);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterDeviceNotification(IntPtr handle);

        private readonly MDMManager _manager;
        private IntPtr _notificationHandle = IntPtr.Zero;

        internal MDMVideoDeviceChangeObserver(MDMManager manager)
        {
            _manager = manager;
            ShowInTaskbar = false;
            // The handle is made without showing the window, so it can receive the broadcasts.
            CreateHandle();

            DEV_BROADCAST_DEVICEINTERFACE filter = new DEV_BROADCAST_DEVICEINTERFACE();
            // RegisterDeviceNotification checks dbcc_size, so the size is taken from the marshaled
            // layout.
            filter.dbcc_size = Marshal.SizeOf(typeof(DEV_BROADCAST_DEVICEINTERFACE));
            filter.dbcc_devicetype = DBT_DEVTYP_DEVICEINTERFACE;
            filter.dbcc_classguid = KSCATEGORY_VIDEO;
            // A zero handle means registration failed and the window gets no interface broadcasts.
            // The log line records true or false.
            _notificationHandle = RegisterDeviceNotification(Handle, ref filter, DEVICE_NOTIFY_WINDOW_HANDLE);
            Configuration.log(ILogger.ELogLevel.eInfo, GetType().Name, "registered:{0}", (_notificationHandle != IntPtr.Zero).ToString());
        }

        internal void Release()
        {
            // The zero guard lets Release run twice without unregistering twice.
            if (_notificationHandle != IntPtr.Zero)
            {
                UnregisterDeviceNotification(_notificationHandle);
                _notificationHandle = IntPtr.Zero;
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_DEVICECHANGE)
            {
                // For WM_DEVICECHANGE the event code is in WParam, and codes other than these two
                // fall through.
                int eventType = m.WParam.ToInt32();
                if ((eventType == DBT_DEVICEARRIVAL) || (eventType == DBT_DEVICEREMOVECOMPLETE))
                {
                    Configuration.log(ILogger.ELogLevel.eInfo, GetType().Name, "video device change:{0}", eventType.ToString("X"));
                    _manager?.ReadVideoDevices(true);
                }
            }
            // Every message, handled or not, still goes to Form so the window keeps its default
            // processing.
            base.WndProc(ref m);
        }
    }
}
