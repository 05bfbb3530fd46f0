using System.Threading;

internal sealed class HidDeviceSession : DeviceSession2
{
	private Timer pollTimer;
	public HidDeviceSession(DeviceService2 interfaceChannel)
		: base(interfaceChannel)
	{
		// The poll timer starts stopped (-1) and is started by the ringer.
		pollTimer = new Timer(OnPollTimer, null, -1, 3000);
		isLineBusy = true;
	}
	public override void ef(bool offHook)
	{
		if (er())
		{
			SetOffHook(offHook);
		}
		else
		{
			base.ef(offHook);
		}
	}
	public override void ee(bool on, bool loop)
	{
		if (fi())
		{
			// Ringing on starts polling at once, then every 3 s; off stops it.
			pollTimer.Change((on ? 0 : -1), 3000);
		}
		base.ee(on, loop);
	}
	internal override void hx(bool first, bool second)
	{
		base.hx(first, second);
		hu(isMicrophoneMuted);
		hv(isMicrophoneMuted);
	}
	public override void Dispose()
	{
		pollTimer.Dispose();
		base.Dispose();
	}
	private void OnPollTimer(object state)
	{
		try
		{
			base.ee(true, false);
		}
		catch
		{
			// A failed poll stops the timer until ringing is turned on again.
			pollTimer.Change(-1, 3000);
		}
	}
}
