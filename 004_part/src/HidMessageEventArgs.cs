/*
 * Event data that wraps one HidMessage behind get and set methods.
 */
using System;

internal sealed class HidMessageEventArgs : EventArgs
{
	private HidMessage message;
	public HidMessage Message()
	{
		return message;
	}
	public void Message(HidMessage newValue)
	{
		message = newValue;
	}
}
