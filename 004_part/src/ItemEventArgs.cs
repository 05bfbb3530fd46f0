using System;

/// <summary>
/// Event data carrying a t item and a handled flag.
/// </summary>
internal sealed class ItemEventArgs : EventArgs 
{
	
	private t _status;
	
	private bool _offHook;
	
	public ItemEventArgs() 
	{
	}
	
	public t Item() 
	{
		return this._status;
	}
	
	public void Item(t value) 
	{
		this._status = value;
	}
	
	public bool IsHandled() 
	{
		return this._offHook;
	}
	
	public void IsHandled(bool value) 
	{
		this._offHook = value;
	}
}
