using System;

/// <summary>
/// Event data carrying an r value and a nullable flag where null means no answer.
/// </summary>
internal sealed class SelectionEventArgs : EventArgs 
{
	
	private r _currentPcSideState;
	
	private bool? _hookSwitch;
	
	public SelectionEventArgs() 
	{
	}
	
	public r Owner() 
	{
		return this._currentPcSideState;
	}
	
	public void Owner(r value) 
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
