/*
 * Makes the base hook state blink while the ringer is on. A 300 ms timer toggles it whenever
 * blinking is set. SetRinger turns blinking on only for a locked session, and SetHookState clears
 * it.
 */
using System.Threading;

internal sealed class BlinkingRingerDevice : DeviceSession2
{
	private bool blinkState;
	private bool blinking;
	private Timer blinkTimer;
	public BlinkingRingerDevice(DeviceService2 interfaceChannel)
		: base(interfaceChannel)
	{
		blinkTimer = new Timer(OnBlinkTimer, null, 300, 300);
	}
	public override void SetHookState(bool offHook)
	{
		if (IsLocked())
		{
			blinking = false;
		}
		base.SetHookState(offHook);
	}
	public override void SetRinger(bool on, bool loop)
	{
		if (IsLocked())
		{
			blinking = on;
			if (!on)
			{
				// Turning the ringer off also drops the base hook state to on-hook, so a blink
				// that stopped on its 'on' phase does not stay off-hook.
				base.SetHookState(false);
			}
		}
		base.SetRinger(on, loop);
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
			try
			{
				base.SetHookState(blinkState);
			}
			catch
			{
			}
		}
	}
}
