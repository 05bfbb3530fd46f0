// Stand-in for the headset maker's SDK (JabraSDK), which is not served: the data of a device removed
// event.
using System;

namespace JabraSDK
{
	public sealed class DeviceRemovedEventArgs : EventArgs
	{
		public DeviceRemovedEventArgs(IDevice device)
		{
			Device = device;
		}

		public IDevice Device { get; private set; }
	}
}
