using System;
using System.Threading;
using JabraHidTelephonyApi;

internal sealed partial class HidTelephonyDevice : IDisposable, IHidTelephonyDevice
{
	/// <summary>
	/// All state and commands pass through this session; the class only adapts it.
	/// </summary>
	private readonly SessionBase session;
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
	public bool UseInBandRinger
	{
		get
		{
			return session.UseInBandRinger;
		}
		set
		{
			session.ee(value);
		}
	}
	public bool IsHookStateSupported
	{
		get
		{
			return session.ej();
		}
	}
	public bool IsMicrophoneMuteSupported
	{
		get
		{
			return session.ek();
		}
	}
	public bool IsCallOnHoldSupported
	{
		get
		{
			return session.el();
		}
	}
	public bool IsCallerIdSupported
	{
		get
		{
			return session.em();
		}
	}
	public bool IsBatteryStatusSupported
	{
		get
		{
			return session.en();
		}
	}
	public bool IsLineBusySupported
	{
		get
		{
			return session.eo();
		}
	}
	public bool IsOutOfRangeSupported
	{
		get
		{
			return session.ep();
		}
	}
	public bool IsSetBusylightSupported
	{
		get
		{
			return session.eq();
		}
	}
	public bool IsMessageWaitingSupported
	{
		get
		{
			return session.es();
		}
	}
	public bool IsQDConnectionStateSupported
	{
		get
		{
			return session.et();
		}
	}
	public bool IsJackConnectionStateSupported
	{
		get
		{
			return session.eu();
		}
	}
	public bool IsAudioLinkSupported
	{
		get
		{
			return session.er();
		}
	}
	public bool IsAudioLinkOpen
	{
		get
		{
			return session.ev();
		}
	}
	public bool IsCommunicationLinkSupported
	{
		get
		{
			return session.ew();
		}
	}
	public bool IsCommunicationLinkOpen
	{
		get
		{
			return session.ex();
		}
	}
	public bool IsMicrophoneMuted
	{
		get
		{
			return session.ey();
		}
	}
	public bool IsRinging
	{
		get
		{
			return session.ez();
		}
	}
	public bool IsOffHook
	{
		get
		{
			return session.fa();
		}
	}
	public bool IsOnHold
	{
		get
		{
			return session.fb();
		}
	}
	public bool IsLineBusy
	{
		get
		{
			return session.fc();
		}
	}
	public bool IsOutOfRange
	{
		get
		{
			return session.fd();
		}
	}
	public bool IsBusylightOn
	{
		get
		{
			return session.fe();
		}
	}
	public bool IsHeadsetDocked
	{
		get
		{
			return session.ff();
		}
	}
	public bool IsHeadsetQDConnected
	{
		get
		{
			return session.fg();
		}
	}
	public bool IsHeadsetJackConnected
	{
		get
		{
			return session.fh();
		}
	}
	public bool IsLocked
	{
		get
		{
			return session.fi();
		}
	}
	public event EventHandler DeviceRemoved
	{
		add
		{
			// Each subscription also registers a forwarding handler with the session, so the
			// session holds as many copies as there are subscribers.
			deviceRemoved = (EventHandler)Delegate.Combine((Delegate)deviceRemoved, (Delegate)value);
			session.ee(new EventHandler(OnSessionDeviceRemoved));
		}
		remove
		{
			// The session handler is removed before the local one, pairing one removal with each
			// earlier add.
			session.ef(new EventHandler(OnSessionDeviceRemoved));
			deviceRemoved = (EventHandler)Delegate.Remove((Delegate)deviceRemoved, (Delegate)value);
		}
	}
	public event EventHandler<ButtonInputEventArgs> ButtonInput
	{
		add
		{
			buttonInput = (EventHandler<ButtonInputEventArgs>)Delegate.Combine((Delegate)buttonInput, (Delegate)value);
			session.ee(new EventHandler<SelectionEventArgs>(OnSessionButtonInput));
		}
		remove
		{
			session.ef(new EventHandler<SelectionEventArgs>(OnSessionButtonInput));
			buttonInput = (EventHandler<ButtonInputEventArgs>)Delegate.Remove((Delegate)buttonInput, (Delegate)value);
		}
	}
	public event EventHandler<StateChangeEventArgs> StateChanged
	{
		add
		{
			stateChanged = (EventHandler<StateChangeEventArgs>)Delegate.Combine((Delegate)stateChanged, (Delegate)value);
			session.ee(new EventHandler<ItemEventArgs>(OnSessionStateChanged));
		}
		remove
		{
			session.ef(new EventHandler<ItemEventArgs>(OnSessionStateChanged));
			stateChanged = (EventHandler<StateChangeEventArgs>)Delegate.Remove((Delegate)stateChanged, (Delegate)value);
		}
	}
	public event EventHandler<BatteryChangeEventArgs> BatteryStatusChanged
	{
		add
		{
			batteryStatusChanged = (EventHandler<BatteryChangeEventArgs>)Delegate.Combine((Delegate)batteryStatusChanged, (Delegate)value);
			session.ee(new EventHandler<StatusEventArgs>(OnSessionBatteryStatusChanged));
		}
		remove
		{
			session.ef(new EventHandler<StatusEventArgs>(OnSessionBatteryStatusChanged));
			batteryStatusChanged = (EventHandler<BatteryChangeEventArgs>)Delegate.Remove((Delegate)batteryStatusChanged, (Delegate)value);
		}
	}
	internal HidTelephonyDevice(SessionBase deviceSession)
	{
		session = deviceSession;
	}
	/// <summary>
	/// Commands that write to the device need the lock; without it they raise
	/// DeviceNotLockedException.
	/// </summary>
	public bool Lock()
	{
		return session.fj();
	}
	public void Unlock()
	{
		session.Unlock();
	}
	public void SetHookState(bool offHook)
	{
		try
		{
			session.ef(offHook);
		}
		catch (NotLockedException ex)
		{
			string message = ((Exception)ex).Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ((Exception)ex2).Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetAudioLinkState(bool open)
	{
		try
		{
			session.eg(open);
		}
		catch (NotLockedException ex)
		{
			string message = ((Exception)ex).Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ((Exception)ex2).Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetCommunicationLinkState(bool open)
	{
		try
		{
			session.eh(open);
		}
		catch (NotLockedException ex)
		{
			string message = ((Exception)ex).Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ((Exception)ex2).Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetMicrophoneMuted(bool muted)
	{
		try
		{
			session.ei(muted);
		}
		catch (NotLockedException ex)
		{
			string message = ((Exception)ex).Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ((Exception)ex2).Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetRinger(bool on)
	{
		try
		{
			session.ej(on);
		}
		catch (NotLockedException ex)
		{
			string message = ((Exception)ex).Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ((Exception)ex2).Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetRinger(bool on, string ringtone)
	{
		try
		{
			session.ee(on, ringtone);
		}
		catch (NotLockedException ex)
		{
			string message = ((Exception)ex).Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ((Exception)ex2).Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetRinger(bool on, bool loop)
	{
		try
		{
			session.ee(on, loop);
		}
		catch (NotLockedException ex)
		{
			string message = ((Exception)ex).Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ((Exception)ex2).Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetCallerId(string id)
	{
		try
		{
			session.ee(id);
		}
		catch (NotLockedException ex)
		{
			string message = ((Exception)ex).Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ((Exception)ex2).Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetCallOnHold(bool onHold)
	{
		try
		{
			session.ek(onHold);
		}
		catch (NotLockedException ex)
		{
			string message = ((Exception)ex).Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ((Exception)ex2).Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetMessageWaiting(bool waiting)
	{
		try
		{
			session.el(waiting);
		}
		catch (NotLockedException ex)
		{
			string message = ((Exception)ex).Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ((Exception)ex2).Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public void SetBusylightState(bool on)
	{
		try
		{
			session.em(on);
		}
		catch (NotLockedException ex)
		{
			string message = ((Exception)ex).Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ((Exception)ex2).Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public BatteryStatus GetBatteryStatus()
	{
		try
		{
			// Reads need no lock, so only a device fault is translated here.
			ViewOptions batteryState = session.GetBatteryStatus();
			BatteryStatus batteryStatus = new BatteryStatus();
			batteryStatus.LevelInPercent = batteryState.Level();
			batteryStatus.BatteryLow = batteryState.Locked();
			batteryStatus.Charging = batteryState.Enabled();
			return batteryStatus;
		}
		catch (DeviceFaultException ex)
		{
			string message = ((Exception)ex).Message;
			throw new DeviceRemovedException(message);
		}
	}
	public string GetPhoneNumber(PhoneNumberId which)
	{
		try
		{
			return session.ee((SessionPhoneNumberId)which);
		}
		catch (NotLockedException ex)
		{
			string message = ((Exception)ex).Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ((Exception)ex2).Message;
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
			string message = ((Exception)ex).Message;
			throw new DeviceNotLockedException(message);
		}
		catch (DeviceFaultException ex2)
		{
			string message2 = ((Exception)ex2).Message;
			throw new DeviceRemovedException(message2);
		}
	}
	public override string ToString()
	{
		return session.ToString();
	}
	public override bool Equals(object obj)
	{
		if (obj == null || GetType() != obj.GetType())
		{
			return false;
		}
		// Two devices are equal when their USB device paths match.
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
	/// Disposing the device disposes the session; it cannot be used afterwards.
	/// </summary>
	public void Dispose()
	{
		session.Dispose();
	}
}
