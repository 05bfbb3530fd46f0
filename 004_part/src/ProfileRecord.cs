/*
 * Holds a Guid, an integer and a string-to-string property map for one client; equality and the
 * hash use only the Guid. Clone copies the Guid, the integer and each property into a new map, so
 * changes to the copy's map leave the source untouched.
 */
using System;
using System.Collections.Generic;

internal sealed class ProfileRecord 
{
	
	private Guid _uid;
	
	private int _procID;
	
	private Dictionary<string, string> _stateStrings;
	
	public ProfileRecord() 
	{
		this.Properties(new Dictionary<string, string>());
	}
	
	public Guid Id() 
	{
		return this._uid;
	}
	
	public void Id(Guid value) 
	{
		this._uid = value;
	}

	public int Revision() 
	{
		return this._procID;
	}

	public void Revision(int value)
	{
		this._procID = value;
	}
	
	public Dictionary<string, string> Properties() 
	{
		return this._stateStrings;
	}
	
	public void Properties(Dictionary<string, string> value) 
	{
		this._stateStrings = value;
	}
	
	public override bool Equals(object obj) 
	{
		// Revision and Properties play no part in equality.
		if (((obj != null) 
					&& (this.GetType() == obj.GetType()))) {
			return ((ProfileRecord)(obj)).Id().Equals(this.Id());
		}
		return false;
	}
	
	public override int GetHashCode() 
	{
		return this.Id().GetHashCode();
	}
	
	/// <summary>
	/// other must not be null. The property strings themselves are shared between source and copy,
	/// not copied.
	/// </summary>
	public static ProfileRecord Clone(ProfileRecord other) 
	{
		ProfileRecord copy = new ProfileRecord();
		copy.Id(other.Id());
		copy.Revision(other.Revision());
		foreach (KeyValuePair<string, string> entry in other.Properties()) {
			copy.Properties()[entry.Key] = entry.Value;
		}
		return copy;
	}
}
