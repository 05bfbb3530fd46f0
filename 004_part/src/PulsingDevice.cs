/*
 * Drives output items on telephonyInterface in software. A 300 ms timer flips pulseState and
 * writes it to each output whose pulsing flag is set, and any write failure stops all pulsing.
 * Hook, ringer and hold calls throw NotLockedException unless the session is locked. SetRinger and
 * SetCallOnHold set their state and pulsing here without calling the base.
 */
using System.Threading;

internal sealed class PulsingDevice : DeviceSession2
{
	private readonly Timer pulseTimer;
	private bool pulseState;
	private bool offHookLedPulsing;
	private bool holdLedPulsing;
	private bool muteLedPulsing;
	internal PulsingDevice(DeviceService2 interfaceChannel)
		: base(interfaceChannel)
	{
		pulseTimer = new Timer(OnPulseTimer, null, 300, 300);
		isOutOfRange = true;
		isBusylightOn = true;
	}
	public override void SetHookState(bool offHook)
	{
		if (!IsLocked())
		{
			throw new NotLockedException(ResourceStrings.vi(83580248));
		}
		offHookLedPulsing = false;
		base.SetHookState(offHook);
	}
	public override void SetRinger(bool on, bool loop)
	{
		if (!IsLocked())
		{
			throw new NotLockedException(ResourceStrings.vi(83580248));
		}
		isHookOff = on;
		offHookLedPulsing = on;
		muteLedPulsing = on;
		// When the ringer stops, the two pulsed outputs get steady values from IsOffHook() and
		// IsMicrophoneMuted(), so they do not stay at the last pulse phase.
		if (!on)
		{
			telephonyInterface.SetOutputItem(8, 23, IsOffHook());
			telephonyInterface.SetOutputItem(8, 33, IsMicrophoneMuted());
		}
	}
	public override void SetCallOnHold(bool onHold)
	{
		if (!IsLocked())
		{
			throw new NotLockedException(ResourceStrings.vi(83580248));
		}
		isCallOnHold = onHold;
		holdLedPulsing = onHold;
		if (!onHold)
		{
			telephonyInterface.SetOutputItem(65296, 4, false);
		}
	}
	internal override void RaiseButtonInput(SessionButtonId input, bool? state)
	{
		if (input == SessionButtonId.Flash)
		{
			// A Flash press is first reported as a HookSwitch event with no state, and then as
			// itself.
			base.RaiseButtonInput(SessionButtonId.HookSwitch, default(bool?));
		}
		base.RaiseButtonInput(input, state);
	}
	public override void Dispose()
	{
		offHookLedPulsing = false;
		holdLedPulsing = false;
		muteLedPulsing = false;
		pulseTimer.Dispose();
		base.Dispose();
	}
	private void OnPulseTimer(object state)
	{
		pulseState = !pulseState;
		try
		{
			if (offHookLedPulsing)
			{
				telephonyInterface.SetOutputItem(8, 23, pulseState);
			}
			if (holdLedPulsing)
			{
				telephonyInterface.SetOutputItem(65296, 4, pulseState);
			}
			if (muteLedPulsing)
			{
				telephonyInterface.SetOutputItem(8, 33, pulseState);
			}
		}
		catch
		{
			offHookLedPulsing = false;
			holdLedPulsing = false;
			muteLedPulsing = false;
		}
	}
}
