/*
 * Exception that carries a ProtocolErrorCode alongside its message; the constructor stores the
 * code through Info, and Info() reads it back.
 */
using System;

internal sealed class ProtocolException : ApplicationException
{
	private ProtocolErrorCode info;
	public ProtocolException(string msg, ProtocolErrorCode error)
		: base(msg)
	{
		Info(error);
	}
	public ProtocolErrorCode Info()
	{
		return info;
	}
	public void Info(ProtocolErrorCode newValue)
	{
		info = newValue;
	}
}
