// Stand-in for the headset maker's SDK (JabraSDK), which is not served: a device's interface, with
// the members the program uses.
using System;

namespace JabraSDK
{
	public interface IDevice
	{
		int DeviceId { get; }
		string Name { get; }
		bool IsDongleDevice { get; }
		bool IsLocked { get; }
		bool IsHookStateSupported { get; }
		bool IsMicrophoneMuteSupported { get; }
		bool IsMicrophoneMuted { get; }
		bool IsLineBusy { get; }
		bool IsRinging { get; }
		bool IsOffHook { get; }
		bool IsOnHold { get; }

		event EventHandler<StateChangeEventArgs> StateChanged;

		bool Lock();
		void Unlock();
		void SetHookState(bool offHook);
		void SetRinger(bool on);
		void SetCallOnHold(bool onHold);
		void SetMicrophoneMuted(bool muted);
	}
}
