using System;

/// <summary>
/// Event data carrying a SessionButtonId value and a nullable flag where null means no answer.
/// </summary>
internal sealed class SelectionEventArgs : EventArgs 
{
	
	private SessionButtonId _currentPcSideState;
	
	private bool? _hookSwitch;
	
	public SelectionEventArgs() 
	{
	}
	
	public SessionButtonId Owner() 
	{
		return this._currentPcSideState;
	}
	
	public void Owner(SessionButtonId value) 
	{
		this._currentPcSideState = value;
	}
	
	public bool? IsConfirmed() 
	{
		return this._hookSwitch;
	}
	
	public void IsConfirmed(bool? value) 
	{
		this._hookSwitch = value;
	}
}
