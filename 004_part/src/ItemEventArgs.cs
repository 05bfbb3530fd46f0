using System;

/// <summary>
/// Event data carrying a SessionStateId item and a handled flag.
/// </summary>
internal sealed class ItemEventArgs : EventArgs 
{
	
	private SessionStateId _status;
	
	private bool _offHook;
	
	public ItemEventArgs() 
	{
	}
	
	public SessionStateId Item() 
	{
		return this._status;
	}
	
	public void Item(SessionStateId value) 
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
