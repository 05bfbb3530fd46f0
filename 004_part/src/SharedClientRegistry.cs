using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
						StoreSnapshot state = formatter.Load(accessor);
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

	/// <summary>
	/// The record property that holds the name of a client's listener event.
	/// </summary>
	private const string ListenerKey = "Listener";

	/// <summary>
	/// Adds a record for the id, with this process in Revision, unless the store is full. Returns
	/// false when it is; an id already present keeps its place.
	/// </summary>
	protected bool Register(Guid id)
	{
		bool added = false;
		this.WriteState(state => {
			if (state.Records().ContainsKey(id) || (state.Records().Count < this.capacity)) {
				ProfileRecord record = new ProfileRecord();
				record.Id(id);
				record.Revision(Process.GetCurrentProcess().Id);
				state.Records()[id] = record;
				added = true;
			}
		});
		if (added) {
			this.Id(id);
		}
		return added;
	}

	/// <summary>
	/// Removes this client's record and its place in Names.
	/// </summary>
	protected void Unregister()
	{
		Guid id = this.Id();
		if ((id == Guid.Empty) || (mappedFile == null)) {
			return;
		}
		this.WriteState(state => {
			state.Records().Remove(id);
			state.Names().Remove(id.ToString());
		});
	}

	/// <summary>
	/// The whole store; empty while nothing has been saved. The mutex may already be held by this
	/// thread.
	/// </summary>
	protected StoreSnapshot ReadStore()
	{
		try {
			try {
				mutex.WaitOne();
			}
			catch (AbandonedMutexException) {
			}
			using (MemoryMappedViewStream view = mappedFile.CreateViewStream()) {
				StoreSnapshot state = new SessionSerializer().Load(view);
				if (state == null) {
					state = new StoreSnapshot();
					state.Names(new List<string>());
					state.Records(new Dictionary<Guid, ProfileRecord>());
				}
				return state;
			}
		}
		finally {
			mutex.ReleaseMutex();
		}
	}

	/// <summary>
	/// Changes the store under the mutex and saves it, then wakes the listener of every client.
	/// </summary>
	protected void WriteState(Action<StoreSnapshot> change)
	{
		List<string> listeners;
		try {
			try {
				mutex.WaitOne();
			}
			catch (AbandonedMutexException) {
			}
			StoreSnapshot state = this.ReadStore();
			change(state);
			using (MemoryMappedViewStream view = mappedFile.CreateViewStream()) {
				new SessionSerializer().Save(view, state);
			}
			listeners = state.Records().Values
				.Where(record => record.Properties().ContainsKey(ListenerKey))
				.Select(record => record.Properties()[ListenerKey]).Distinct().ToList();
		}
		finally {
			mutex.ReleaseMutex();
		}
		foreach (string name in listeners) {
			EventWaitHandle handle;
			if (EventWaitHandle.TryOpenExisting(name, out handle)) {
				handle.Set();
				handle.Close();
			}
		}
	}

	/// <summary>
	/// Creates this client's listener event under a unique name, which goes into its record so
	/// writers can wake it, and the thread that calls the subscribers on each wake. Setting
	/// writeSignal ends the thread, which then sets readSignal. The client's id makes the name
	/// its own.
	/// </summary>
	private void StartListening()
	{
		string name = this.BuildUniqueName() + this.Id().ToString();
		this.mappingName = name;
		this.readSignal = new AutoResetEvent(false);
		this.writeSignal = new AutoResetEvent(false);
		this.eventHandle = new EventWaitHandle(false, EventResetMode.AutoReset, name);
		this.listenerThread = new Thread(this.Listen);
		this.listenerThread.IsBackground = true;
		this.listenerThread.Start();
		Guid id = this.Id();
		this.WriteState(state => {
			ProfileRecord record;
			if (state.Records().TryGetValue(id, out record)) {
				record.Properties()[ListenerKey] = name;
			}
		});
	}

	private void Listen()
	{
		WaitHandle[] handles = new WaitHandle[] { this.writeSignal, this.eventHandle };
		try {
			while ((WaitHandle.WaitAny(handles) == 1)) {
				EventHandler handler = this.changed;
				if ((handler != null)) {
					handler(this, EventArgs.Empty);
				}
			}
		}
		catch (ObjectDisposedException) {
		}
		finally {
			this.readSignal.Set();
		}
	}
}
