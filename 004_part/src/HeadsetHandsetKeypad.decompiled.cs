using System.Threading;

internal sealed class BlinkingRingerDevice : DeviceSession2
{
	private bool blinkState;
	private bool blinking;
	private Timer blinkTimer;
	public BlinkingRingerDevice(DeviceService2 interfaceChannel)
		: base(interfaceChannel)
	{
		// The timer toggles every 300 ms for the whole life of the session.
		blinkTimer = new Timer(OnBlinkTimer, null, 300, 300);
	}
	public override void ef(bool offHook)
	{
		if (fi())
		{
			// An explicit hook command stops the blinking so the timer does not overwrite it.
			blinking = false;
		}
		base.ef(offHook);
	}
	public override void ee(bool on, bool loop)
	{
		if (fi())
		{
			blinking = on;
			if (!on)
			{
				// When ringing stops the blinked hook output is reset to off.
				base.ef(false);
			}
		}
		base.ee(on, loop);
	}
	public override void Dispose()
	{
		blinkTimer.Dispose();
		base.Dispose();
	}
	private void OnBlinkTimer(object state)
	{
		blinkState = !blinkState;
		if (blinking)
		{
			// Timer errors are swallowed; blinking stays on and retries on the next tick.
			try
			{
				base.ef(blinkState);
			}
			catch
			{
			}
		}
	}
}
