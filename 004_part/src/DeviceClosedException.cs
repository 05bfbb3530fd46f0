using System;

/// <summary>
/// Raised by an interface whose device has gone.
/// </summary>
internal sealed class DeviceClosedException : ApplicationException
{
	public DeviceClosedException()
	{
	}
}
