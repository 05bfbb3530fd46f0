using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.Serialization;
using System.Threading;

internal partial class SharedClientRegistry : IDisposable 
{
	
	private EventHandler changed;
	
	private Mutex mutex;
	
	private MemoryMappedFile mappedFile;
	
	private AutoResetEvent writeSignal;
	
	private AutoResetEvent readSignal;
	
	private Thread listenerThread;
	
	private EventWaitHandle eventHandle;
	
	private string mappingName;
	
	private readonly int capacity;
	
	private Guid identifier;
	
	/// <summary>
	/// Opens or creates a named mutex and a mapped file that other processes share.
	/// </summary>
	protected SharedClientRegistry(string mutexName, string mmfName, long size, int capacity = 20) 
	{
		this.Id(Guid.Empty);
		this.capacity = capacity;
		bool createdNew;
		try {
			mutex = new Mutex(false, mutexName, out createdNew);
		}
		catch (WaitHandleCannotBeOpenedException) {
			createdNew = false;
		}
		// If the mutex already exists or cannot be created, the existing one is opened.
		if ((createdNew == false)) {
			mutex = Mutex.OpenExisting(mutexName);
		}
		mappedFile = MemoryMappedFile.CreateOrOpen(mmfName, size);
	}
	
	protected Guid Id() 
	{
		return this.identifier;
	}

	protected void Id(Guid value)
	{
		this.identifier = value;
	}
	
	public void Dispose() 
	{
		// Unregisters before closing handles, then wakes the writer so it can finish.
		this.Unregister();
		if ((writeSignal != null)) {
			writeSignal.Set();
		}
		if ((mutex != null)) {
			mutex.Close();
			mutex.Dispose();
			mutex = null;
		}
		if ((eventHandle != null)) {
			eventHandle.Close();
			eventHandle.Dispose();
			eventHandle = null;
		}
		if ((listenerThread != null)) {
			// Waits for the listener thread to signal before the mapped file is freed.
			readSignal.WaitOne();
			listenerThread = null;
		}
		if ((mappedFile != null)) {
			mappedFile.Dispose();
			mappedFile = null;
		}
		if ((readSignal != null)) {
			readSignal.Close();
			readSignal.Dispose();
			readSignal = null;
		}
		if ((writeSignal != null)) {
			writeSignal.Close();
			writeSignal.Dispose();
			writeSignal = null;
		}
	}
	
	protected ProfileRecord ReadState() 
	{
		ProfileRecord copy = null;
		try {
			try {
				try {
					mutex.WaitOne();
				}
				catch (AbandonedMutexException) {
				}
				using (MemoryMappedViewStream accessor = mappedFile.CreateViewStream()) {
					// An empty view means no state has been saved yet, so null is returned.
					if ((accessor.Length > 0)) {
						SessionSerializer formatter = new SessionSerializer();
						StoreSnapshot state = formatter.Load((Stream)(accessor));
						ProfileRecord context;
						if ((state != null) && state.Records().TryGetValue(this.Id(), out context)) {
							// Returns a copy so the caller cannot change shared data.
							copy = ProfileRecord.Clone(context);
						}
					}
					accessor.Close();
				}
			}
			catch (SerializationException) {
			}
		}
		finally {
			mutex.ReleaseMutex();
		}
		return copy;
	}
	
	private string BuildUniqueName() 
	{
		return string.Format(ResourceStrings.vi(83581281),
			this.FormatIdentifier(),
			Guid.NewGuid().ToString());
	}
	
	private string FormatIdentifier() 
	{
		return string.Format(ResourceStrings.vi(83581299),
			this.Id().ToString());
	}
	
	public void Subscribe(EventHandler callback) 
	{
		// An Id must be set first; Guid.Empty means none.
		if ((this.Id() == Guid.Empty)) {
			throw new InvalidOperationException(ResourceStrings.vi(83581389));
		}
		// The callback is added only while no listener exists; later calls with a handle add
		// nothing.
		if ((this.eventHandle == null)) {
			this.changed += callback;
			this.StartListening();
		}
	}
	
	public void Unsubscribe(EventHandler callback) 
	{
		this.changed -= callback;
	}
}
