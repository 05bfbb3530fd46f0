/*
 * Carries the newly attached headset to DeviceAdded handlers; fixed at construction.
 */
using System;

namespace JabraHidTelephonyApi
{
	public sealed class DeviceAddedEventArgs : EventArgs
	{
		public DeviceAddedEventArgs(IHidTelephonyDevice device)
		{
			Device = device;
		}

		public IHidTelephonyDevice Device { get; private set; }
	}
}
