/// <summary>
/// Plain holder for an integer level and two flags. Each is read and written through a same-named
/// getter and setter pair, with no checks.
/// </summary>
internal sealed class ViewOptions 
{
	private int _field;
	private bool _hookSwitch;
	private bool _offHook;
	public ViewOptions() 
	{
	}
	
	public int Level() 
	{
		return this._field;
	}
	
	public void Level(int value) 
	{
		this._field = value;
	}
	
	public bool Enabled() 
	{
		return this._hookSwitch;
	}
	
	public void Enabled(bool value) 
	{
		this._hookSwitch = value;
	}
	
	public bool Locked() 
	{
		return this._offHook;
	}
	
	public void Locked(bool value) 
	{
		this._offHook = value;
	}
}
