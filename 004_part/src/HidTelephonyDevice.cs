/*
 * Presents one session as a public telephony device. Every property and command forwards to the
 * session, and the session's internal exceptions and events are turned into the public ones.
 * Commands turn NotLockedException into DeviceNotLockedException and DeviceFaultException into
 * DeviceRemovedException, keeping only the message. Each public event keeps its own handler list
 * and hooks a forwarding method on the session, which raises the event again with this device as
 * sender. Equality compares UsbDevicePath.
 */
using System;
using System.Threading;
using JabraHidTelephonyApi;

internal sealed partial class HidTelephonyDevice : IDisposable, IHidTelephonyDevice
{
	/// <summary>
	/// The session is owned by this device, and Dispose disposes it. It is the only source of
	/// state: nothing is cached here, so each property reads the session's current value.
	/// </summary>
	private readonly SessionBase session;
	/// <summary>
	/// These are the public handler lists, invoked by the OnSession* forwarders with this device as
	/// sender.
	/// </summary>
	private EventHandler deviceRemoved;
	private EventHandler<ButtonInputEventArgs> buttonInput;
	private EventHandler<StateChangeEventArgs> stateChanged;
	private EventHandler<BatteryChangeEventArgs> batteryStatusChanged;
	public int ProductId
	{
		get
		{
			return session.ProductId;
		}
	}
	public string Name
	{
		get
		{
			return session.Name;
		}
	}
	public string AudioDeviceName
	{
		get
		{
			return session.AudioDeviceName;
		}
	}
	public Version FirmwareVersion
	{
		get
		{
			return session.FirmwareVersion;
		}
	}
	public string UsbDevicePath
	{
		get
		{
			return session.UsbDevicePath;
		}
	}
	public string DeviceInstanceId
	{
		get
		{
			return session.DeviceInstanceId;
		}
	}
	public string SerialNumber
	{
		get
		{
			return session.SerialNumber;
		}
	}
	public bool HasProprietaryHidTelephonyInterface
	{
		get
		{
			return session.HasProprietaryHidTelephonyInterface;
		}
	}
	public bool IsLyncCompliant
	{
		get
		{
			return session.IsLyncCompliant;
		}
	}
	public bool IsInBandRingerSupported
	{
		get
		{
			return session.IsInBandRingerSupported;
		}
	}
	public bool IsOutBandRingerSupported
	{
		get
		{
			return session.IsOutBandRingerSupported;
		}
	}
	/// <summary>
	/// The setter forwards to SetUseInBandRinger with no exception translation around it, unlike
	/// the commands below.
	/// </summary>
	public bool UseInBandRinger
	{
		get
		{
			return session.UseInBandRinger;
		}
		set
		{
			session.SetUseInBandRinger(value);
		}
	}
	/// <summary>
	/// Capability checks are methods on the session and properties here; each read asks the session
	/// again.
	/// </summary>
	public bool IsHookStateSupported
	{
		get
		{
			return session.IsHookStateSupported();
		}
	}
	public bool IsMicrophoneMuteSupported
	{
		get
		{
			return session.IsMicrophoneMuteSupported();
		}
	}
	public bool IsCallOnHoldSupported
	{
		get
		{
			return session.IsCallOnHoldSupported();
		}
	}
	public bool IsCallerIdSupported
	{
		get
		{
			return session.IsCallerIdSupported();
		}
	}
	public bool IsBatteryStatusSupported
	{
		get
		{
			return session.IsBatteryStatusSupported();
		}
	}
	public bool IsLineBusySupported
	{
		get
		{
			return session.IsLineBusySupported();
		}
	}
	public bool IsOutOfRangeSupported
	{
		get
		{
			return session.IsOutOfRangeSupported();
		}
	}
	public bool IsSetBusylightSupported
	{
		get
		{
			return session.IsSetBusylightSupported();
		}
	}
	public bool IsMessageWaitingSupported
	{
		get
		{
			return session.IsMessageWaitingSupported();
		}
	}
	public bool IsQDConnectionStateSupported
	{
		get
		{
			return session.IsQDConnectionStateSupported();
		}
	}
	public bool IsJackConnectionStateSupported
	{
		get
		{
			return session.IsJackConnectionStateSupported();
		}
	}
	public bool IsAudioLinkSupported
	{
		get
		{
			return session.IsAudioLinkSupported();
		}
	}
	public bool IsAudioLinkOpen
	{
		get
		{
			return session.IsAudioLinkOpen();
		}
	}
	public bool IsCommunicationLinkSupported
	{
		get
		{
			return session.IsCommunicationLinkSupported();
		}
	}
	public bool IsCommunicationLinkOpen
	{
		get
		{
			return session.IsCommunicationLinkOpen();
		}
	}
	public bool IsMicrophoneMuted
	{
		get
		{
			return session.IsMicrophoneMuted();
		}
	}
	public bool IsRinging
	{
		get
		{
			return session.IsRinging();
		}
	}
	public bool IsOffHook
	{
		get
		{
			return session.IsOffHook();
		}
	}
	public bool IsOnHold
	{
		get
		{
			return session.IsOnHold();
		}
	}
	public bool IsLineBusy
	{
		get
		{
			return session.IsLineBusy();
		}
	}
	public bool IsOutOfRange
	{
		get
		{
			return session.IsOutOfRange();
		}
	}
	public bool IsBusylightOn
	{
		get
		{
			return session.IsBusylightOn();
		}
	}
	public bool IsHeadsetDocked
	{
		get
		{
			return session.IsHeadsetDocked();
		}
	}
	public bool IsHeadsetQDConnected
	{
		get
		{
			return session.IsHeadsetQDConnected();
		}
	}
	public bool IsHeadsetJackConnected
	{
		get
		{
			return session.IsHeadsetJackConnected();
		}
	}
	public bool IsLocked
	{
		get
		{
			return session.IsLocked();
		}
	}
	/// <summary>
	/// Adding a handler stores it locally and also registers OnSessionDeviceRemoved with the
	/// session, once per add. Removing one unregisters one such forwarder from the session before
	/// dropping the local handler. The three events below follow the same pattern.
	/// </summary>
	public event EventHandler DeviceRemoved
	{
		add
		{
			deviceRemoved = (EventHandler)Delegate.Combine((Delegate)deviceRemoved, (Delegate)value);
			session.AddDeviceRemovedHandler(new EventHandler(OnSessionDeviceRemoved));
		}
		remove
		{
			session.RemoveDeviceRemovedHandler(new EventHandler(OnSessionDeviceRemoved));
			deviceRemoved = (EventHandler)Delegate.Remove((Delegate)deviceRemoved, (Delegate)value);
		}
	}
	public event EventHandler<ButtonInputEventArgs> ButtonInput
	{
		add
		{
			buttonInput = (EventHandler<ButtonInputEventArgs>)Delegate.Combine((Delegate)buttonInput, (Delegate)value);
			session.AddButtonInputHandler(new EventHandler<SelectionEventArgs>(OnSessionButtonInput));
		}
		remove
		{
			session.RemoveButtonInputHandler(new EventHandler<SelectionEventArgs>(OnSessionButtonInput));
			buttonInput = (EventHandler<ButtonInputEventArgs>)Delegate.Remove((Delegate)buttonInput, (Delegate)value);
		}
	}
	public event EventHandler<StateChangeEventArgs> StateChanged
	{
		add
		{
			stateChanged = (EventHandler<StateChangeEventArgs>)Delegate.Combine((Delegate)stateChanged, (Delegate)value);
			session.AddStateChangedHandler(new EventHandler<ItemEventArgs>(OnSessionStateChanged));
		}
		remove
		{
			session.RemoveStateChangedHandler(new EventHandler<ItemEventArgs>(OnSessionStateChanged));
			stateChanged = (EventHandler<StateChangeEventArgs>)Delegate.Remove((Delegate)stateChanged, (Delegate)value);
		}
	}
	public event EventHandler<BatteryChangeEventArgs> BatteryStatusChanged
	{
		add
		{
			batteryStatusChanged = (EventHandler<BatteryChangeEventArgs>)Delegate.Combine((Delegate)batteryStatusChanged, (Delegate)value);
			session.AddBatteryStatusChangedHandler(new EventHandler<StatusEventArgs>(OnSessionBatteryStatusChanged));
		}
		remove
		{
			session.RemoveBatteryStatusChangedHandler(new EventHandler<StatusEventArgs>(OnSessionBatteryStatusChanged));
			batteryStatusChanged = (EventHandler<BatteryChangeEventArgs>)Delegate.Remove((Delegate)batteryStatusChanged, (Delegate)value);
		}
	}
	/// <summary>
	/// The session is taken as given; a null session shows up only when a member first uses it.
	/// </summary>
	internal HidTelephonyDevice(SessionBase deviceSession)
	{
		session = deviceSession;
	}
	/// <summary>
	/// Lock returns the session's result as is. Commands whose session requires the lock report a
	/// missing lock as DeviceNotLockedException.
	/// </summary>
	public bool Lock()
	{
		return session.Lock();
	}
	public void Unlock()
	{
		session.Unlock();
	}
	/// <summary>
	/// A fault while writing to the device reaches the caller as DeviceRemovedException with the
	/// fault's message. The original exception is not attached as an inner exception.
	/// </summary>
	public void SetHookState(bool offHook)
	{
		try
		{
			session.SetHookState(offHook);
		}
		catch (NotLockedException ex)
		{
			string message = ex.Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ex2.Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetAudioLinkState(bool open)
	{
		try
		{
			session.SetAudioLinkState(open);
		}
		catch (NotLockedException ex)
		{
			string message = ex.Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ex2.Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetCommunicationLinkState(bool open)
	{
		try
		{
			session.SetCommunicationLinkState(open);
		}
		catch (NotLockedException ex)
		{
			string message = ex.Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ex2.Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetMicrophoneMuted(bool muted)
	{
		try
		{
			session.SetMicrophoneMuted(muted);
		}
		catch (NotLockedException ex)
		{
			string message = ex.Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ex2.Message;
			throw new DeviceRemovedException(message2);
		}
	}
	/// <summary>
	/// The three SetRinger overloads forward to the session overload of the same shape, and the
	/// session decides which output or link they drive.
	/// </summary>
	public void SetRinger(bool on)
	{
		try
		{
			session.SetRinger(on);
		}
		catch (NotLockedException ex)
		{
			string message = ex.Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ex2.Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetRinger(bool on, string ringtone)
	{
		try
		{
			session.SetRinger(on, ringtone);
		}
		catch (NotLockedException ex)
		{
			string message = ex.Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ex2.Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetRinger(bool on, bool loop)
	{
		try
		{
			session.SetRinger(on, loop);
		}
		catch (NotLockedException ex)
		{
			string message = ex.Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ex2.Message;
			throw new DeviceRemovedException(message2);
		}
	}
	/// <summary>
	/// The id is forwarded even when IsCallerIdSupported is false; the session decides what to do
	/// with it.
	/// </summary>
	public void SetCallerId(string id)
	{
		try
		{
			session.SetCallerId(id);
		}
		catch (NotLockedException ex)
		{
			string message = ex.Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ex2.Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetCallOnHold(bool onHold)
	{
		try
		{
			session.SetCallOnHold(onHold);
		}
		catch (NotLockedException ex)
		{
			string message = ex.Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ex2.Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetMessageWaiting(bool waiting)
	{
		try
		{
			session.SetMessageWaiting(waiting);
		}
		catch (NotLockedException ex)
		{
			string message = ex.Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ex2.Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetBusylightState(bool on)
	{
		try
		{
			session.SetBusylightState(on);
		}
		catch (NotLockedException ex)
		{
			string message = ex.Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ex2.Message;
			throw new DeviceRemovedException(message2);
		}
	}
	/// <summary>
	/// Only DeviceFaultException is translated here, so a NotLockedException from the session would
	/// pass through unchanged. The session's state maps Level to LevelInPercent, Locked to
	/// BatteryLow and Enabled to Charging.
	/// </summary>
	public BatteryStatus GetBatteryStatus()
	{
		try
		{
			ViewOptions batteryState = session.GetBatteryStatus();
			BatteryStatus batteryStatus = new BatteryStatus();
			batteryStatus.LevelInPercent = batteryState.Level();
			batteryStatus.BatteryLow = batteryState.Locked();
			batteryStatus.Charging = batteryState.Enabled();
			return batteryStatus;
		}
		catch (DeviceFaultException ex)
		{
			string message = ex.Message;
			throw new DeviceRemovedException(message);
		}
	}
	/// <summary>
	/// The public id is cast to the session's enum by its numeric value.
	/// </summary>
	public string GetPhoneNumber(PhoneNumberId which)
	{
		try
		{
			return session.GetPhoneNumber((SessionPhoneNumberId)which);
		}
		catch (NotLockedException ex)
		{
			string message = ex.Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ex2.Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SelectProprietaryHidTelephonyInterface()
	{
		try
		{
			session.SelectProprietaryHidTelephonyInterface();
		}
		catch (NotLockedException ex)
		{
			string message = ex.Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ex2.Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public override string ToString()
	{
		return session.ToString();
	}
	/// <summary>
	/// Two devices are equal when they have the same runtime type and their paths match by ordinal,
	/// case-sensitive string comparison; null or another type gives false.
	/// </summary>
	public override bool Equals(object obj)
	{
		if (obj == null || GetType() != obj.GetType())
		{
			return false;
		}
		return ((HidTelephonyDevice)obj).UsbDevicePath.Equals(session.UsbDevicePath);
	}
	/// <summary>
	/// The hash comes from the session, whose own hash uses the same value, UsbDevicePath.
	/// </summary>
	public override int GetHashCode()
	{
		return session.GetHashCode();
	}
	/// <summary>
	/// Disposing ends the session. DeviceService calls this after raising DeviceRemoved for the
	/// device, and for each device still listed in its own Dispose.
	/// </summary>
	public void Dispose()
	{
		session.Dispose();
	}
}
