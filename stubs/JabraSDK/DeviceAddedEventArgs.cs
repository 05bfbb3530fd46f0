// Stand-in for the headset maker's SDK (JabraSDK), which is not served: the data of a device added
// event.
using System;

namespace JabraSDK
{
	public sealed class DeviceAddedEventArgs : EventArgs
	{
		public DeviceAddedEventArgs(IDevice device)
		{
			Device = device;
		}

		public IDevice Device { get; private set; }
	}
}
