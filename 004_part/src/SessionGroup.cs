/*
 * Groups the HID device sessions built from one DevicePathReader and routes report-item reads and
 * writes to them. The constructor copies the reader's descriptive values and wraps each plugin
 * entry in a DeviceSession linked back to this group. Each item method picks the first device
 * whose VendorId equals the given report ID, opens it only if it was closed, makes the call, and
 * closes it again, leaving the open state as it found it. Closed subscribers sit in a delegate
 * field updated without locks, which NotifyClosed fires and then clears. Dispose disposes every
 * device while holding a lock on the device collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

internal sealed class SessionGroup : IDisposable, DeviceService2
{
    /// <summary>
    /// Cached probe result, meaningful only once isSupportedDeviceTypeProbed is true.
    /// </summary>
    private bool isSupportedDeviceType = false;
    private bool isSupportedDeviceTypeProbed = false;
    /// <summary>
    /// Multicast Closed subscribers, replaced as a whole by AddClosed and RemoveClosed and set to
    /// null after NotifyClosed fires them.
    /// </summary>
    private EventHandler closedHandlers;
    private string name;
    private int size;
    private int priority;
    private Version version;
    private string label;
    private string path;
    private bool isReady; 
    private ReadOnlyCollection<HidDevice> deviceList;

    public SessionGroup(DevicePathReader reader)
    {
        Name = reader.Name();
        Size = reader.Size();
        Priority = reader.Priority();
        Version = reader.Version();
        Label = reader.Label();
        Path = reader.Path();
        IsReady = reader.IsReady();
        // The capacity comes from the entry count. Every element is a DeviceSession, which lets
        // IsSupportedDeviceType cast Devices[0] without a type check.
        List<HidDevice> list = new List<HidDevice>(reader.Entries().Count);
        foreach (PluginEntry entry in reader.Entries())
        {
            list.Add(new DeviceSession(entry, this));
        }
        // A read-only wrapper stops callers from adding or removing sessions. Dispose also locks
        // on this same instance.
        Devices = new ReadOnlyCollection<HidDevice>(list);
    }
	
	public void AddClosed(EventHandler value)
	{
		EventHandler eventHandler = closedHandlers;
		EventHandler eventHandler2;
		// Compare-and-swap loop: the new delegate is built from a snapshot and published only if
		// the field still holds that snapshot. If another thread changed it meanwhile,
		// CompareExchange returns the newer value and the loop retries from it, so no concurrent
		// subscription is lost.
		do
		{
			eventHandler2 = eventHandler;
			EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
			eventHandler = Interlocked.CompareExchange(ref closedHandlers, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	public void RemoveClosed(EventHandler value)
	{
		EventHandler eventHandler = closedHandlers;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			// Removing a handler that is not subscribed yields the same delegate, so the exchange
			// succeeds and the list is unchanged.
			EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
			eventHandler = Interlocked.CompareExchange(ref closedHandlers, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}
	
	public string Name
	{
		get	{
			return name;
		}
		private set {
			name = value;
		}
	}
	
	public int Size
	{
		get {
			return size;
		}
		private set {
			size = value;
		}
	}

    public int Priority
	{
		get {
			return priority;
		}
		private set {
			priority = value;
		}
	}
	
	public Version Version
	{
		get {
			return version;
		}
		private set {
			version = value;
	 	}
	}
	
	public string Label
	{
		get {
            return label;
	 	}
		private set {
			label = value;
		}
	}

    public string Path
	{
		get {
			return path;
		}
		private set {
			path = value;
		}
	}
	
	public bool IsReady
	{
		get 
		{
			return isReady;
		}
		private set {
			isReady = value; 
		}
	}
        
	public bool IsSupportedDeviceType
	{
		get {
		    // Probes at most once. With an empty device list the flag is still set and the result
		    // stays false. Otherwise the first device's probe alone decides for the whole group.
		    if (!isSupportedDeviceTypeProbed)
			{
                if (Devices.Count > 0)
				{
				    DeviceSession hidDevice = (DeviceSession)Devices[0];
                    isSupportedDeviceType = hidDevice.ProbeDeviceType();
				}
			    isSupportedDeviceTypeProbed = true;
			}
    		return isSupportedDeviceType;
		}
	}
	
	public ReadOnlyCollection<HidDevice> Devices
	{
		get {
			return deviceList;
		}
		private set {
			deviceList = value;
		}
	}

	public bool ContainsItem(int reportId, int bitIndex, int bitLength, MediaKind fenlarioHidReportType, ItemGroup fenlarioUsageApi)
	{
		// Devices are matched by VendorId against reportId. Unlike the write and read methods, a
		// missing match here returns false instead of throwing.
		HidDevice hIDDeviceComplexReport = Devices.FirstOrDefault(device => device.VendorId == reportId);
		if (hIDDeviceComplexReport != null)
		{
		    // The prior open state is saved so that a device the caller already opened stays open,
		    // while one opened here is closed again.
		    bool isConnected = hIDDeviceComplexReport.IsOpen;
			if (!isConnected)
			{
				hIDDeviceComplexReport.Open();
			}
			bool result; 
   			result = hIDDeviceComplexReport.ContainsItem(bitIndex, bitLength, fenlarioHidReportType, fenlarioUsageApi);
    		if (!isConnected)
			{
				hIDDeviceComplexReport.Close();
			}
		    return result;
		}
		return false;
	}
	
	/// <summary>
	/// Throws ArgumentOutOfRangeException when no device's VendorId matches, and uses the same
	/// open-if-closed pattern as ContainsItem.
	/// </summary>
	public void WriteItemFlag(int reportId, int bitIndex, int bitLength, bool value)
	{
		HidDevice hIDDeviceComplexReport = Devices.FirstOrDefault(device => device.VendorId == reportId);
		if (hIDDeviceComplexReport == null)
		{
			throw new ArgumentOutOfRangeException("Invalid Report ID");
		}
		bool isConnected = hIDDeviceComplexReport.IsOpen;
		if (!isConnected)
		{
			hIDDeviceComplexReport.Open();
		}
		hIDDeviceComplexReport.SetItemState(bitIndex, bitLength, value);
		if (!isConnected)
		{
			hIDDeviceComplexReport.Close();
		}
	}
    
	public void WriteItemBytes(int reportId, int bitIndex, int bitLength, byte[] values)
	{
		HidDevice hIDDeviceComplexReport = Devices.FirstOrDefault(device => device.VendorId == reportId);
		if (hIDDeviceComplexReport == null)
		{
			throw new ArgumentOutOfRangeException("Invalid Report ID");
		}
		bool isConnected = hIDDeviceComplexReport.IsOpen;
		if (!isConnected)
		{
			hIDDeviceComplexReport.Open();
		}
		hIDDeviceComplexReport.WriteItemValue(bitIndex, bitLength, values);
		if (!isConnected)
		{
			hIDDeviceComplexReport.Close();
		}
	}

    public bool ReadItem(int reportId, int bitIndex, int bitLength)
	{
		HidDevice hIDDeviceComplexReport = Devices.FirstOrDefault(device => device.VendorId == reportId);

		if (hIDDeviceComplexReport == null)
		{
			throw new ArgumentOutOfRangeException("Invalid Report ID");
		}

		bool isConnected = hIDDeviceComplexReport.IsOpen;
		if (!isConnected)
		{
			hIDDeviceComplexReport.Open();
		}
		bool value = hIDDeviceComplexReport.GetFeatureState(bitIndex, bitLength);
		if (!isConnected)
		{
			hIDDeviceComplexReport.Close();
		}
		return value;
	}	
	
	public void ExecuteItem(int reportId, int bitIndex, int bitLength, bool value)
	{
		HidDevice hIDDeviceComplexReport = Devices.FirstOrDefault((device) => device.VendorId == reportId);
		if (hIDDeviceComplexReport == null)
		{
			throw new ArgumentOutOfRangeException("Invalid Report ID");
		}
		bool isConnected = hIDDeviceComplexReport.IsOpen;
		if (!isConnected)
		{
			hIDDeviceComplexReport.Open();
		}
		hIDDeviceComplexReport.SetReportState(bitIndex, bitLength, value);
		if (!isConnected)
		{
			hIDDeviceComplexReport.Close();
		}
	}
 
    public override string ToString()
	{
        return this.Name;
	}
    
	public override bool Equals(object device)
	{
		if (device != null)
		{
    		SessionGroup objects = device as SessionGroup;
			if (objects != null)
			{
				// If either label is null or empty, the groups are compared by Path instead. For
				// example, labels "A" and "A" are equal whatever their paths, while labels "A" and
				// "" fall back to comparing paths.
				if (string.IsNullOrEmpty(Label) || string.IsNullOrEmpty(objects.Label))
				{
                    return Path.Equals(objects.Path);
				}
				return Label.Equals(objects.Label);
			}
		}
		return false;
	}

    public override int GetHashCode()
	{
		// Equality may rest on either Label or Path, so every group shares one hash code.
		return 0;
	}

    public void Dispose()
	{
		bool lockTaken = false;
		ReadOnlyCollection<HidDevice> devices = null;
		try
		{
			// The collection is stored in a local before locking so that finally releases the same
			// object. lockTaken makes Exit run only if Enter actually took the lock.
			Monitor.Enter(devices = Devices, ref lockTaken);
			foreach (HidDevice current in Devices)
			{
				current.Dispose();
			}
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(devices);
			}
		}
	}

	/// <summary>
	/// The DeviceService2 members forward to the public ones and expose the same collection and
	/// handler list.
	/// </summary>
	ReadOnlyCollection<HidDevice> DeviceService2.GetInterfaces()
	{
		return Devices;
	}

	void DeviceService2.AddClosedHandler(EventHandler handler)
	{
		AddClosed(handler);
	}

	void DeviceService2.RemoveClosedHandler(EventHandler handler)
	{
		RemoveClosed(handler);
	}

	internal void NotifyClosed(DeviceSession hIDDeviceAndroid)
	{
        // Handlers run once and the field is then cleared, so later calls do nothing until someone
        // subscribes again.
        if (closedHandlers != null)
		{
			closedHandlers(this, new EventArgs());
			closedHandlers = null;
		}
	}
}
