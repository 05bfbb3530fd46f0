/*
 * Carries the headset that went away to DeviceRemoved handlers; fixed at construction.
 */
using System;

namespace JabraHidTelephonyApi
{
	public sealed class DeviceRemovedEventArgs : EventArgs
	{
		public DeviceRemovedEventArgs(IHidTelephonyDevice device)
		{
			Device = device;
		}

		public IHidTelephonyDevice Device { get; private set; }
	}
}
