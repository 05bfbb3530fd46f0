using System;

namespace JabraHidTelephonyApi
{
	/// <summary>
	/// Thrown by a command that changes the device while this application does not hold its lock.
	/// </summary>
	public sealed class DeviceNotLockedException : Exception
	{
		public DeviceNotLockedException(string message)
			: base(message)
		{
		}
	}
}
