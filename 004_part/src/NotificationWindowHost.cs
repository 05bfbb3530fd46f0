/*
 * Watches for HID interface arrivals and removals on a dedicated background thread. The
 * constructor starts the thread and blocks until the window exists and is registered. The thread
 * then runs a message loop that turns each WM_DEVICECHANGE into a Changed event. Dispose posts
 * WM_CLOSE, and the window thread unregisters, destroys the window and ends its loop.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// A message-only window on its own thread that is registered for HID interface arrivals and
/// removals; each WM_DEVICECHANGE raises Changed on that thread.
/// </summary>
internal sealed class NotificationWindowHost : NativeWindow, IDisposable
{
	private const int WmDeviceChange = 0x0219;
	private const int WmClose = 0x0010;
	/// <summary>
	/// DBT_DEVTYP_DEVICEINTERFACE: filter by interface class GUID.
	/// </summary>
	private const int DbtDevTypDeviceInterface = 5;

	[StructLayout(LayoutKind.Sequential)]
	private struct DevBroadcastDeviceInterface
	{
		public int dbcc_size;
		public int dbcc_devicetype;
		public int dbcc_reserved;
		public Guid dbcc_classguid;
		/// <summary>
		/// First character of a variable-length name; only the filter header is sent.
		/// </summary>
		public short dbcc_name;
	}

	[DllImport("user32.dll", SetLastError = true)]
	private static extern IntPtr RegisterDeviceNotification(IntPtr recipient, ref DevBroadcastDeviceInterface filter, int flags);

	[DllImport("user32.dll", SetLastError = true)]
	private static extern bool UnregisterDeviceNotification(IntPtr handle);

	[DllImport("user32.dll", SetLastError = true)]
	private static extern bool PostMessage(IntPtr window, int message, IntPtr wParam, IntPtr lParam);

	/// <summary>
	/// Set by the window thread once creation finishes, so the constructor can return with the
	/// window ready.
	/// </summary>
	private readonly ManualResetEvent created = new ManualResetEvent(false);
	private readonly Guid interfaceClass;
	private IntPtr notification;

	public event EventHandler Changed;

	public NotificationWindowHost(Guid interfaceClass)
	{
		this.interfaceClass = interfaceClass;
		Thread thread = new Thread(Run);
		thread.IsBackground = true;
		thread.Start();
		created.WaitOne();
	}

	private void Run()
	{
		try
		{
			CreateParams parameters = new CreateParams();
			// HWND_MESSAGE: the window only receives messages sent to it.
			parameters.Parent = new IntPtr(-3);
			CreateHandle(parameters);
			DevBroadcastDeviceInterface filter = new DevBroadcastDeviceInterface();
			// dbcc_size must hold the marshalled struct size.
			filter.dbcc_size = Marshal.SizeOf(filter);
			filter.dbcc_devicetype = DbtDevTypDeviceInterface;
			filter.dbcc_classguid = interfaceClass;
			// Flags zero means the recipient is a window handle.
			notification = RegisterDeviceNotification(Handle, ref filter, 0);
		}
		finally
		{
			// The event is set even when creation throws, so the constructor never waits forever.
			created.Set();
		}
		// The loop runs on this thread, so the window's messages and the Changed handlers all run
		// here too.
		Application.Run();
	}

	protected override void WndProc(ref Message m)
	{
		// Every WM_DEVICECHANGE raises Changed, whatever its wParam, and the message still goes to
		// the base handler.
		if (m.Msg == WmDeviceChange)
		{
			EventHandler handler = Changed;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
		else if (m.Msg == WmClose)
		{
			// Teardown happens here because the window belongs to this thread.
			UnregisterDeviceNotification(notification);
			DestroyHandle();
			Application.ExitThread();
			return;
		}
		base.WndProc(ref m);
	}

	/// <summary>
	/// The window closes on its own thread, which then ends.
	/// </summary>
	public void Dispose()
	{
		if (Handle != IntPtr.Zero)
		{
			// Posting rather than sending hands the close to the window's own thread without
			// blocking the caller.
			PostMessage(Handle, WmClose, IntPtr.Zero, IntPtr.Zero);
		}
		created.Close();
	}
}
