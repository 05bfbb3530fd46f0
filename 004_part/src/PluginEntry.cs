/// <summary>
/// A mutable record of one entry's numbers, strings and version, with a getter and setter for each
/// field. Equality requires the exact same runtime type and an equal Key, and the hash uses Key
/// too. Because of this, DevicePathReader's Equals and HasEntry match entries by key only.
/// </summary>
internal sealed class PluginEntry 
{
	
	private int _featPage;
	
	private int _usageId;
	
	private string _featName;
	
	private System.Version _version;
	
	private string _featUsage;
	
	private string _usageName;
	
	private int _usageCode;
	
	private string _featureInterface;
	
	private string _featureTelcoName;
	
	private string _featDescription;
	
	public PluginEntry() 
	{
	}
	
	public int Order() 
	{
		return this._featPage;
	}
	
	public void Order(int value) 
	{
		this._featPage = value;
	}
	
	public int Index() 
	{
		return this._usageId;
	}
	
	public void Index(int value) 
	{
		this._usageId = value;
	}
	
	public string Title() 
	{
		return this._featName;
	}

	public void Title(string value)
	{
		this._featName = value;
	}
	
	public System.Version Version() 
	{
		return this._version;
	}
	
	public void Version(System.Version value) 
	{
		this._version = value;
	}
	
	public string Author() 
	{
		return this._featUsage;
	}
	
	public void Author(string value) 
	{
		this._featUsage = value;
	}
	
	public string Key() 
	{
		return this._usageName;
	}
	
	public void Key(string value) 
	{
		this._usageName = value;
	}
	
	/// <summary>
	/// DevicePathReader.AddEntry compares this value with 65280 to decide whether the reader
	/// becomes ready.
	/// </summary>
	public int Kind() 
	{
		return this._usageCode;
	}
	
	public void Kind(int value) 
	{
		this._usageCode = value;
	}
	
	public string Description() 
	{
		return this._featureInterface;
	}
	
	public void Description(string value) 
	{
		this._featureInterface = value;
	}
	
	public string Category() 
	{
		return this._featureTelcoName;
	}
	
	public void Category(string value) 
	{
		this._featureTelcoName = value;
	}
	
	public string Source() 
	{
		return this._featDescription;
	}
	
	public void Source(string value) 
	{
		this._featDescription = value;
	}
	
	/// <summary>
	/// Inserts Title, Kind and Description into a format pattern from ResourceStrings.
	/// </summary>
	public override string ToString() 
	{
		return string.Format(ResourceStrings.vi(83582175), this.Title(), this.Kind(), this.Description());
	}
	
	public override bool Equals(object obj) 
	{
		return ((obj != null) 
					&& (this.GetType() == obj.GetType()) 
					&& ((PluginEntry)(obj)).Key().Equals(this.Key()));
	}
	
	public override int GetHashCode() 
	{
		// Consistent with Equals: equal keys give equal hashes, so an entry works in hash sets
		// only while its Key stays unchanged.
		return this.Key().GetHashCode();
	}
}
