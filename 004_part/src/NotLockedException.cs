/*
 * Exception type that carries only a message, derived from ApplicationException.
 */
using System;

internal sealed class NotLockedException : ApplicationException
{
	public NotLockedException(string message)
		: base(message)
	{
	}
}
