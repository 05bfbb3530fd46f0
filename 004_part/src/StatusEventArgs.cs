/*
 * Event data with an integer code and two flags, each read and written directly through a
 * same-named getter and setter, with no checks.
 */
using System;

internal sealed class StatusEventArgs : EventArgs 
{
	
	private int _currentMode;
	
	private bool _hookSwitch;
	
	private bool _offHook;
	
	public StatusEventArgs() 
	{
	}

	public int Code() 
	{
		return this._currentMode;
	}

	public void Code(int value) 
	{
		this._currentMode = value;
	}
	
	public bool IsActive() 
	{
		return this._hookSwitch;
	}
	
	public void IsActive(bool value) 
	{
		this._hookSwitch = value;
	}
	
	public bool IsReady() 
	{
		return this._offHook;
	}
	
	public void IsReady(bool value) 
	{
		this._offHook = value;
	}
}
