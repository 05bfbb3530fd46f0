/*
 * Holds two numbers and two strings for a package. Identity rests on Key alone, so two instances
 * with different Major, Minor or Name values are still equal when their keys match.
 */
using System;

internal sealed class PackageKey : IEquatable<PackageKey> 
{
	
	private int _vendorId;
	
	private int _productId;
	
	private string _vendorName;
	
	private string _productName;
	
	public PackageKey(int major, int minor, string name, string key) 
	{
		this.Major(major);
		this.Minor(minor);
		this.Name(name);
		this.Key(key);
	}
	
	public int Major() 
	{
		return this._vendorId;
	}
	
	private void Major(int value) 
	{
		this._vendorId = value;
	}
	
	public int Minor() 
	{
		return this._productId;
	}
	
	private void Minor(int value) 
	{
		this._productId = value;
	}
	
	public string Name() 
	{
		return this._vendorName;
	}
	
	private void Name(string value) 
	{
		this._vendorName = value;
	}
	
	public string Key() 
	{
		return this._productName;
	}
	
	private void Key(string value) 
	{
		this._productName = value;
	}
	
	public bool Equals(PackageKey other) 
	{
		return this.Equals((object)other);
	}
	
	public override bool Equals(object obj) 
	{
		if ((obj != null)) 
		{
			PackageKey o = (obj as PackageKey);
			if ((o != null)) 
			{
				return this.Key().Equals(o.Key());
			}
		}
		return false;
	}
	
	public override int GetHashCode() 
	{
		// Hashes the same Key that Equals compares, so equal instances always get equal hashes.
		return this.Key().GetHashCode();
	}
}
