/*
 * Sends encoded HidMessages to the first device interface with a fixed VendorId and matches
 * replies to requests by sequence number. RequestWithTimeout stamps a sequence, takes a named
 * mutex, records the sequence, resets the reply event and writes, then waits. OnReportReceived
 * runs for every incoming report: a matching Reply wakes the waiter through replyEvent, and any
 * other message goes to the listeners. The waiter passes the reply through ValidateResponse, which
 * turns error replies into exceptions. When the owner service closes, the session is marked
 * disposed, so later calls throw DeviceClosedException.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

internal sealed partial class ClientSession : ReportChannelBase, IDisposable 
{
	
	/// <summary>
	/// The mutex is opened by name, so every session and process using that name shares it, not
	/// only threads of this instance.
	/// </summary>
	private readonly Mutex instanceMutex;
	
	private readonly HidDevice host;
	
	/// <summary>
	/// OnReportReceived sets this event when the awaited reply arrives, and RequestWithTimeout
	/// resets it before each write.
	/// </summary>
	private readonly AutoResetEvent replyEvent;
	
	/// <summary>
	/// Kept in milliseconds; the Timeout property shows and takes whole seconds.
	/// </summary>
	private int timeoutMs;
	
	private bool disposed;
	
	/// <summary>
	/// While false, a reply matching lastSequence is still taken as the answer; each write clears
	/// it.
	/// </summary>
	private bool awaiting;
	
	private int retryCount;
	
	/// <summary>
	/// Holds the last sequence handed out. It starts at a random value from 0 to 253, and
	/// NextSequence never returns 0.
	/// </summary>
	private byte sequenceId;
	
	/// <summary>
	/// The sequence of the request currently being waited for; a Reply must carry it to end the
	/// wait.
	/// </summary>
	private byte lastSequence;
	
	private object syncRoot;
	
	/// <summary>
	/// OnReportReceived stores the reply here, and RequestWithTimeout returns it.
	/// </summary>
	private HidMessage response;
	
	private DeviceService2 owner;
	
	/// <summary>
	/// Receives every decoded message that does not end a wait.
	/// </summary>
	private EventHandler<HidMessageEventArgs> messageListeners;

	/// <summary>
	/// If service.IsSupportedDeviceType is false, the constructor returns early and every field stays null, so Send
	/// and Request throw.
	/// </summary>
	public ClientSession(DeviceService2 service) 
	{
		if (!service.IsSupportedDeviceType) 
		{
			return;
		}
		owner = service;
		syncRoot = new object();
		// Timeout is in seconds, so this stores 5000 ms.
		Timeout = 5;
		instanceMutex = new Mutex(false, ResourceStrings.vi(83581732));
		replyEvent = new AutoResetEvent(false);
		Random rnd = new Random();
		sequenceId = ((byte)(rnd.Next(0, 254)));
		ReadOnlyCollection<HidDevice> devices = service.GetInterfaces();
		// Only the first interface that IsPrimaryHost accepts is used. If none matches, host stays
		// null and Send and Request throw InvalidOperationException.
		host = devices.FirstOrDefault(IsPrimaryHost);
		if ((host != null))
		{
			host.AddDataReceivedHandler(new EventHandler<DataReceivedEventArgs>(this.OnReportReceived));
			service.AddClosedHandler(new EventHandler(this.OnSessionClosed));
			if (!host.IsOpen) 
			{
				host.Open();
			}
		}
	}

	/// <summary>
	/// Setting 3 stores 3000 ms. Reading divides by 1000 and truncates.
	/// </summary>
	public int Timeout 
	{
		get 
		{
			return this.timeoutMs / 1000;
		}
		set 
		{
			this.timeoutMs = value * 1000;
		}
	}
	
	/// <summary>
	/// Lock-free add: it combines the new handler with a snapshot of the field and retries if
	/// another thread changed the field in between, so concurrent changes are not lost.
	/// </summary>
	public void AddMessageListener(EventHandler<HidMessageEventArgs> value) 
	{
		EventHandler<HidMessageEventArgs> eventHandler = this.messageListeners;
		EventHandler<HidMessageEventArgs> eventHandler2;
		do 
		{
			eventHandler2 = eventHandler;
			EventHandler<HidMessageEventArgs> value2 = (EventHandler<HidMessageEventArgs>)Delegate.Combine(eventHandler2, value);
			eventHandler = Interlocked.CompareExchange(ref this.messageListeners, value2, eventHandler2);
		}
		while ((object)eventHandler != eventHandler2);
	}
	
	/// <summary>
	/// Uses the same compare-and-swap loop with Delegate.Remove; removing a handler that is not
	/// present leaves the list unchanged.
	/// </summary>
	public void RemoveMessageListener(EventHandler<HidMessageEventArgs> value) 
	{
		EventHandler<HidMessageEventArgs> eventHandler = this.messageListeners;
		EventHandler<HidMessageEventArgs> eventHandler2;
		do 
		{
			eventHandler2 = eventHandler;
			EventHandler<HidMessageEventArgs> value2 = (EventHandler<HidMessageEventArgs>)Delegate.Remove(eventHandler2, value);
			eventHandler = Interlocked.CompareExchange(ref this.messageListeners, value2, eventHandler2);
		}
		while ((object)eventHandler != eventHandler2);
	}
	
	/// <summary>
	/// Writes the request without waiting for any reply. A request whose sequence is 0 first gets
	/// the next sequence.
	/// </summary>
	public void Send(HidMessage request) 
	{
		if (this.disposed) 
		{
			throw new DeviceClosedException();
		}
		if ((this.host == null)) 
		{
			throw new InvalidOperationException(ResourceStrings.vi(83581725));
		}
		if ((request == null)) 
		{
			throw new ArgumentNullException(ResourceStrings.vi(83582778));
		}
		if ((request.Sequence() == 0)) 
		{
			request.Sequence(this.NextSequence());
		}
		try 
		{
			try 
			{
				// An AbandonedMutexException still leaves the mutex acquired, so the write goes
				// ahead and the finally releases it.
				instanceMutex.WaitOne();
			}
			catch (AbandonedMutexException) {
			}
			this.awaiting = false;
			host.WriteOutputBytes(65280, 1, HidMessageCodec.Encode(request));
		}
		finally 
		{
			instanceMutex.ReleaseMutex();
		}
	}
	
	/// <summary>
	/// Uses the session timeout in milliseconds.
	/// </summary>
	public HidMessage Request(HidMessage request) 
	{
		return this.RequestWithTimeout(request, this.timeoutMs);
	}
	
	/// <summary>
	/// Returns the reply whose sequence matches the request, or throws TimeoutException if none
	/// arrives within timeoutms. An error reply throws ProtocolException from ValidateResponse.
	/// </summary>
	public HidMessage RequestWithTimeout(HidMessage request, int timeoutms) 
	{
		if (this.disposed) 
		{
			throw new DeviceClosedException();
		}
		if ((this.host == null)) 
		{
			throw new InvalidOperationException(ResourceStrings.vi(83581725));
		}
		if ((request == null)) 
		{
			throw new ArgumentNullException(ResourceStrings.vi(83582778));
		}
		if ((request.Sequence() == 0)) 
		{
			request.Sequence(this.NextSequence());
		}
		try 
		{
			try 
			{
				instanceMutex.WaitOne();
			}
			catch (AbandonedMutexException) {
			}
			this.awaiting = false;
			// The sequence and the event reset must come before the write; otherwise a fast reply
			// could be checked against the old sequence, or its signal could be cleared.
			this.lastSequence = request.Sequence();
			this.replyEvent.Reset();
			host.WriteOutputBytes(65280, 1, HidMessageCodec.Encode(request));
			// The mutex stays held during the wait, so no other request or send can be written
			// until this one ends.
			if (replyEvent.WaitOne(timeoutms)) 
			{
				this.ValidateResponse(this.response);
				return this.response;
			}
		}
		finally 
		{
			instanceMutex.ReleaseMutex();
		}
		// Reached only after a timed-out wait; the finally block has already released the mutex.
		throw new TimeoutException();
	}
	
	/// <summary>
	/// Only a reply with command 254 and a non-empty payload is an error. Its first byte selects
	/// the message text, and every value, including 0 and unlisted ones, throws a ProtocolException
	/// carrying that byte as a ProtocolErrorCode.
	/// </summary>
	private void ValidateResponse(HidMessage response) 
	{
		if (((response == null) 
					|| ((response.Command() != 254) 
					|| ((response.Payload() == null) 
					|| (response.Payload().Length == 0))))) 
		{
			return;
		}
		ProtocolException error = null;
		byte code = response.Payload()[0];
		ProtocolErrorCode status = (ProtocolErrorCode)code;
		switch (code) 
		{
		case 0:
			error = new ProtocolException(ResourceStrings.vi(83581813), status);
			break;
		case 243:
			error = new ProtocolException(ResourceStrings.vi(83581785), status);
			break;
		case 244:
			error = new ProtocolException(ResourceStrings.vi(83581865), status);
			break;
		case 245:
			error = new ProtocolException(ResourceStrings.vi(83581875), status);
			break;
		case 255:
			error = new ProtocolException(ResourceStrings.vi(83581829), status);
			break;
		case 246:
			error = new ProtocolException(ResourceStrings.vi(83581932), status);
			break;
		case 247:
			error = new ProtocolException(ResourceStrings.vi(83581942), status);
			break;
		case 248:
			error = new ProtocolException(ResourceStrings.vi(83581913), status);
			break;
		case 249:
			error = new ProtocolException(ResourceStrings.vi(83581484), status);
			break;
		case 250:
			error = new ProtocolException(ResourceStrings.vi(83581490), status);
			break;
		case 251:
			error = new ProtocolException(ResourceStrings.vi(83581466), status);
			break;
		case 252:
			error = new ProtocolException(ResourceStrings.vi(83581548), status);
			break;
		case 253:
			error = new ProtocolException(ResourceStrings.vi(83581565), status);
			break;
		case 254:
			error = new ProtocolException(ResourceStrings.vi(83581505), status);
			break;
		default:
			error = new ProtocolException(ResourceStrings.vi(83581526), status);
			break;
		}
		if ((error != null)) {
			throw error;
		}
	}
	
	/// <summary>
	/// Raised by the owner service. After it, Send and Request throw DeviceClosedException, and
	/// Dispose skips removing this handler.
	/// </summary>
	private void OnSessionClosed(object sender, EventArgs e) 
	{
		this.disposed = true;
		owner = null;
	}
	
	/// <summary>
	/// Increments under syncRoot with byte wraparound and skips 0, because 0 means "no sequence
	/// set". Example: 255 wraps to 0, which becomes 1.
	/// </summary>
	private byte NextSequence() 
	{
		lock (this.syncRoot) 
		{
			sequenceId = (byte)(sequenceId + 1);
			if ((sequenceId == 0)) {
				sequenceId = 1;
			}
			return this.sequenceId;
		}
	}
	
	public void Dispose() 
	{
		if ((host != null)) 
		{
			// A new delegate for the same method on the same instance compares equal, so this
			// removes the one added in the constructor.
			host.RemoveDataReceivedHandler(new EventHandler<DataReceivedEventArgs>(this.OnReportReceived));
			host.Close();
			if (((!this.disposed && (owner != null)))) 
			{
				owner.RemoveClosedHandler(new EventHandler(this.OnSessionClosed));
			}
		}
		if ((instanceMutex != null)) 
		{
			instanceMutex.Close();
			instanceMutex.Dispose();
		}
	}
	
	/// <summary>
	/// A reply carrying the sequence of the request being waited for ends that wait; every other
	/// message goes to the listeners. Input shorter than a header is dropped.
	/// </summary>
	private void OnReportReceived(object sender, DataReceivedEventArgs e)
	{
		HidMessage message = HidMessageCodec.Decode(e.Data);
		if ((message == null))
		{
			return;
		}
		if (((message.MessageKind() == HidMessage.MessageKind2.Reply) && (message.Sequence() == this.lastSequence) && !this.awaiting))
		{
			// Only the first matching reply ends the wait; a repeated one goes to the listeners.
			this.awaiting = true;
			this.response = message;
			this.replyEvent.Set();
			return;
		}
		// Copied to a local first, so a concurrent remove between the null check and the call
		// cannot leave it null.
		EventHandler<HidMessageEventArgs> listeners = this.messageListeners;
		if ((listeners != null))
		{
			HidMessageEventArgs args = new HidMessageEventArgs();
			args.Message(message);
			listeners(this, args);
		}
	}

	void ReportChannelBase.RemoveVendorMessageListener(EventHandler<HidMessageEventArgs> value)
	{
		this.RemoveMessageListener(value);
	}
	
	/// <summary>
	/// Selects the interface by a fixed VendorId value.
	/// </summary>
	private static bool IsPrimaryHost(HidDevice device) 
	{
		return (device.VendorId == 65280);
	}
}
