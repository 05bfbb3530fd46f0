/*
 * Adds a 3-second poll that re-asserts the ringer. On a locked session, SetRinger starts the poll
 * at once or stops it. Each tick calls the base SetRinger(true, false), and a failing tick stops
 * the timer. Hook changes go through SetOffHook when the audio link is supported, and each hook
 * update rewrites both mute-related outputs from isMicrophoneMuted.
 */
using System.Threading;

internal sealed class HidDeviceSession : DeviceSession2
{
	private Timer pollTimer;
	public HidDeviceSession(DeviceService2 interfaceChannel)
		: base(interfaceChannel)
	{
		pollTimer = new Timer(OnPollTimer, null, -1, 3000);
		isLineBusy = true;
	}
	public override void SetHookState(bool offHook)
	{
		if (IsAudioLinkSupported())
		{
			SetOffHook(offHook);
		}
		else
		{
			base.SetHookState(offHook);
		}
	}
	public override void SetRinger(bool on, bool loop)
	{
		if (IsLocked())
		{
			pollTimer.Change((on ? 0 : -1), 3000);
		}
		base.SetRinger(on, loop);
	}
	internal override void UpdateHookState(bool first, bool second)
	{
		base.UpdateHookState(first, second);
		WriteMuteOutput(isMicrophoneMuted);
		WriteMicrophoneOutput(isMicrophoneMuted);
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
			base.SetRinger(true, false);
		}
		catch
		{
			pollTimer.Change(-1, 3000);
		}
	}
}
