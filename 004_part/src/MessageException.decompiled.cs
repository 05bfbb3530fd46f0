using System;

internal sealed class ProtocolException : ApplicationException
{
	private p info;
	public ProtocolException(string msg, p error)
		: base(msg)
	{
		Info(error);
	}
	public p Info()
	{
		return info;
	}
	public void Info(p newValue)
	{
		info = newValue;
	}
}
