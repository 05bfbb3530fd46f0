/*
 * Exception type that carries only a message, derived from ApplicationException.
 */
using System;

internal sealed class DeviceFaultException : ApplicationException
{
	public DeviceFaultException(string message)
		: base(message)
	{
	}
}
