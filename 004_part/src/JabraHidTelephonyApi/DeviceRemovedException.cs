using System;

namespace JabraHidTelephonyApi
{
	/// <summary>
	/// Thrown by a command when the device no longer answers, because it was unplugged.
	/// </summary>
	public sealed class DeviceRemovedException : Exception
	{
		public DeviceRemovedException(string message)
			: base(message)
		{
		}
	}
}
