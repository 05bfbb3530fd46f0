// Stand-in for the headset maker's SDK (JabraSDK), which is not served: the data of a raw HID
// button input, with the members the program reads.
using System;

namespace JabraSDK
{
	public sealed class RawButtonInputEventArgs : EventArgs
	{
		public int DeviceId { get; private set; }

		public ushort UsagePage { get; private set; }

		public ushort Usage { get; private set; }

		public bool? Value { get; private set; }
	}
}
