/*
 * Holds a list of names and a map of ProfileRecord by Guid. Both collections start null and must
 * be assigned before use, as SessionSerializer.Load does before it fills them.
 */
using System;
using System.Collections.Generic;

internal sealed class StoreSnapshot 
{
	
	private List<string> _triggers;
	
	private Dictionary<Guid, ProfileRecord> _actions;
	
	public StoreSnapshot() 
	{
	}
	
	public List<string> Names() 
	{
		return this._triggers;
	}
	
	public void Names(List<string> value) 
	{
		this._triggers = value;
	}
	
	public Dictionary<Guid, ProfileRecord> Records() 
	{
		return this._actions;
	}
	
	public void Records(Dictionary<Guid, ProfileRecord> value) 
	{
		this._actions = value;
	}
}
