// Stand-in for the headset maker's SDK (JabraSDK), which is not served: one device, handing every
// state, command and state event on to the JabraHidTelephonyApi device it wraps. DeviceId is
// numbered by the device service; IsDongleDevice has no source in the library and stays false.
using System;
using Api = JabraHidTelephonyApi;

namespace JabraSDK
{
	internal sealed class Device : IDevice
	{
		private readonly Api.IHidTelephonyDevice device;
		internal Device(Api.IHidTelephonyDevice device, int deviceId)
		{
			this.device = device;
			DeviceId = deviceId;
			device.StateChanged += OnStateChanged;
		}

		public int DeviceId { get; private set; }
		public string Name { get { return device.Name; } }
		public bool IsDongleDevice { get { return false; } }
		public bool IsLocked { get { return device.IsLocked; } }
		public bool IsHookStateSupported { get { return device.IsHookStateSupported; } }
		public bool IsMicrophoneMuteSupported { get { return device.IsMicrophoneMuteSupported; } }
		public bool IsMicrophoneMuted { get { return device.IsMicrophoneMuted; } }
		public bool IsLineBusy { get { return device.IsLineBusy; } }
		public bool IsRinging { get { return device.IsRinging; } }
		public bool IsOffHook { get { return device.IsOffHook; } }
		public bool IsOnHold { get { return device.IsOnHold; } }

		public event EventHandler<StateChangeEventArgs> StateChanged;

		public bool Lock()
		{
			return device.Lock();
		}

		public void Unlock()
		{
			device.Unlock();
		}

		public void SetHookState(bool offHook)
		{
			device.SetHookState(offHook);
		}

		public void SetRinger(bool on)
		{
			device.SetRinger(on);
		}

		public void SetCallOnHold(bool onHold)
		{
			device.SetCallOnHold(onHold);
		}

		public void SetMicrophoneMuted(bool muted)
		{
			device.SetMicrophoneMuted(muted);
		}

		public override string ToString()
		{
			return device.ToString();
		}

		private void OnStateChanged(object sender, Api.StateChangeEventArgs e)
		{
			StateChanged?.Invoke(this, new StateChangeEventArgs(e.State, e.Value));
		}
	}
}
