/*
 * Holds descriptive values for one device and a list of PluginEntry items, and can watch the
 * device path. AddEntry marks the reader ready when it receives an entry of one particular kind.
 * Equality and the hash depend only on the entries' keys, never on name, path or version.
 * OpenDeviceStream keeps one asynchronous read pending at a time. When a read fails, the stream
 * and handle are released and the callback may run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32.SafeHandles;

internal sealed class DevicePathReader : IEquatable<DevicePathReader>, IDisposable 
{
	
	/// <summary>
	/// Called with this reader when a watch read ends with an I/O or cancellation error.
	/// </summary>
	private DeviceEventHandler exitCallback;
	
	private SafeFileHandle fileHandle;
	
	private FileStream stream;
	
	private string name;
	
	private int size;
	
	private int priority;
	
	private System.Version version;
	
	private string label;
	
	/// <summary>
	/// AddEntry sets this flag and nothing here clears it.
	/// </summary>
	private bool isReady;
	
	private string path;
	
	/// <summary>
	/// Entries returns this list itself, so items added to it directly skip the ready check in
	/// AddEntry.
	/// </summary>
	private List<PluginEntry> entries;
	
	public DevicePathReader(int size, int priority, string name, System.Version version, string label, string path) 
	{
		this.Entries(new List<PluginEntry>());
		this.Size(size);
		this.Priority(priority);
		this.Name(name);
		this.Version(version);
		this.Label(label);
		this.Path(path);
	}

	public string Name() 
	{
		return this.name;
	}

	private void Name(string value) 
	{
		this.name = value;
	}

	public int Size() 
	{
		return this.size;
	}

	private void Size(int value) 
	{
		this.size = value;
	}

	public int Priority() 
	{
		return this.priority;
	}

	private void Priority(int value) 
	{
		this.priority = value;
	}
	
	public System.Version Version() 
	{
		return this.version;
	}
	
	private void Version(System.Version value) 
	{
		this.version = value;
	}
	
	public string Label() 
	{
		return this.label;
	}
	
	private void Label(string value) 
	{
		this.label = value;
	}
	
	public bool IsReady() 
	{
		return this.isReady;
	}
	
	private void IsReady(bool value) 
	{
		this.isReady = value;
	}
	
	public string Path() 
	{
		return this.path;
	}
	
	private void Path(string value) 
	{
		this.path = value;
	}
	
	public List<PluginEntry> Entries() 
	{
		return this.entries;
	}
	
	private void Entries(List<PluginEntry> value) 
	{
		this.entries = value;
	}
	
	public void AddEntry(PluginEntry entry) 
	{
		this.Entries().Add(entry);
		// Only an entry whose Kind is 65280 marks the reader ready; later entries never clear the
		// flag.
		if ((entry.Kind() == 65280)) {
			this.IsReady(true);
		}
	}
	
	public bool HasEntry(string key) 
	{
		foreach (PluginEntry entry in this.Entries()) {
			// string.Equals is ordinal and case-sensitive, so "A" and "a" are different keys.
			if (entry.Key().Equals(key)) {
				return true;
			}
		}
		return false;
	}
	
	public bool Equals(DevicePathReader other) 
	{
		return this.Equals((object)other);
	}
	
	/// <summary>
	/// Two readers are equal when their entry counts match and each of this reader's entries
	/// appears in the other's list by PluginEntry.Equals, which compares keys.
	/// </summary>
	public override bool Equals(object obj) 
	{
		if ((obj != null)) {
			DevicePathReader other = (obj as DevicePathReader);
			if (((other != null) && (this.Entries().Count == other.Entries().Count))) {
				foreach (PluginEntry entry in this.Entries()) {
					if (!other.Entries().Contains(entry)) {
						return false;
					}
				}
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// XOR of the key hashes, so the order of entries does not matter, matching the order-free
	/// Equals.
	/// </summary>
	public override int GetHashCode() 
	{
		int hash = 0;
		foreach (PluginEntry entry in this.Entries()) {
			hash = (hash ^ entry.Key().GetHashCode());
		}
		return hash;
	}
	
	public override string ToString() 
	{
		return this.Name();
	}
	
	/// <summary>
	/// Opens the device for reading only, to watch it: the pending read fails with an I/O error
	/// once the device is unplugged, and the callback is called with this reader.
	/// </summary>
	public void OpenDeviceStream(DeviceEventHandler callback) 
	{
		this.exitCallback = callback;
		// Generic read, shared read and write, an existing path, overlapped I/O.
		this.fileHandle = NativeMethods.CreateFile(this.Path(), 0x80000000, 3, IntPtr.Zero, 3, 0x40000000, IntPtr.Zero);
		if (this.fileHandle.IsInvalid) {
			return;
		}
		this.stream = new FileStream(this.fileHandle, FileAccess.Read, 128, true);
		this.BeginRead();
	}
	
	/// <summary>
	/// Each read gets a fresh 128-byte buffer. OnReadCompleted never looks at the bytes; it only
	/// reissues the read.
	/// </summary>
	private void BeginRead() 
	{
		byte[] bytes = new byte[128];
		this.stream.BeginRead(bytes, 0, 128, new AsyncCallback(this.OnReadCompleted), bytes);
	}
	
	protected void OnReadCompleted(IAsyncResult async) 
	{
		try 
		{
			// stream is null after Dispose or a failed read, so a late completion does not start
			// another read.
			if ((this.stream != null)) {
				this.stream.EndRead(async);
				this.BeginRead();
			}
		}
		catch (Exception e) {
			if ((this.stream != null)) {
				this.stream.Close();
				this.stream.Dispose();
				this.stream = null;
			}
			if (((this.fileHandle != null) 
						&& !this.fileHandle.IsInvalid)) {
				this.fileHandle.Close();
				this.fileHandle.Dispose();
				this.fileHandle = null;
			}
			// Other exceptions also release the stream and handle, but do not call the callback.
			if ((((e is IOException) 
						|| (e is OperationCanceledException)) 
						&& (this.exitCallback != null))) {
				this.exitCallback(this);
			}
		}
	}
	
	/// <summary>
	/// A second call finds both the stream and the handle null and does nothing.
	/// </summary>
	public void Dispose() 
	{
		if ((this.stream != null)) {
			this.stream.Close();
			this.stream.Dispose();
			this.stream = null;
		}
		if (((this.fileHandle != null) 
					&& !this.fileHandle.IsInvalid)) {
			this.fileHandle.Close();
			this.fileHandle.Dispose();
			this.fileHandle = null;
		}
	}
}
