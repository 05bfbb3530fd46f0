using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using Forms = System.Windows.Forms;

namespace ucamobile
{
    /// <summary>
    /// The main window: the browser with the page, the plug-ins' views above it and the tray icon.
    /// Closing it shuts the program down (App.CleanShutdown).
    /// </summary>
    public partial class MainWindow : Window
    {
        private const string LOGTAG = "MainWindow";

        private const uint FLASHW_STOP = 0;
        private const uint FLASHW_ALL = 3;
        private const uint FLASHW_TIMERNOFG = 12;

        [StructLayout(LayoutKind.Sequential)]
        private struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        [DllImport("user32.dll")]
        private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        private static MainWindow _instance = null;

        public MainWindow()
        {
            InitializeComponent();
            _instance = this;

            NotifyIcon = new Forms.NotifyIcon();
            NotifyIcon.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Assembly.GetEntryAssembly().Location);
            NotifyIcon.Text = Title;
            NotifyIcon.Visible = true;
        }

        public static MainWindow Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The tray icon, which the notification plug-in also uses for its balloons.
        /// </summary>
        internal Forms.NotifyIcon NotifyIcon { get; private set; }

        internal void SetBrowser(UIElement browser)
        {
            browserContainer.Child = browser;
        }

        public void ShowWindow(bool bringToFront)
        {
            Dispatcher.Invoke(() =>
            {
                Show();
                if (WindowState == WindowState.Minimized)
                {
                    WindowState = WindowState.Normal;
                }
                if (bringToFront)
                {
                    Activate();
                }
            });
        }

        /// <summary>
        /// Shows the window and brings it above the other programs' windows.
        /// </summary>
        public void ForceShowWindow()
        {
            Dispatcher.Invoke(() =>
            {
                ShowWindow(true);
                Topmost = true;
                Topmost = false;
                Focus();
            });
        }

        /// <summary>
        /// Closes the window, and so the program; a call while it is already closing does nothing.
        /// </summary>
        public void SafeDispose()
        {
            Dispatcher.Invoke(() =>
            {
                try
                {
                    Close();
                }
                catch (InvalidOperationException ex)
                {
                    Logger.e(LOGTAG, "SafeDispose: " + ex.Message);
                }
            });
        }

        /// <summary>
        /// Flashes the taskbar button until the window comes to the front, or stops it.
        /// </summary>
        internal void FlashTaskbar(bool flash)
        {
            Dispatcher.Invoke(() =>
            {
                var info = new FLASHWINFO();
                info.cbSize = (uint)Marshal.SizeOf(info);
                info.hwnd = new WindowInteropHelper(this).Handle;
                info.dwFlags = flash ? FLASHW_ALL | FLASHW_TIMERNOFG : FLASHW_STOP;
                FlashWindowEx(ref info);
            });
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            Logger.i(LOGTAG, "OnClosed");
            NotifyIcon.Dispose();
            App.Instance?.CleanShutdown();
        }
    }
}
