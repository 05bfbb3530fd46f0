using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;

/// <summary>
/// The telephony logic of one device. Commands drive the outputs of the device's telephony
/// interface (the LED page: off-hook 0x17, ring 0x18, mute 0x09 and microphone 0x21, hold 0x20,
/// message waiting 0x19) or, for the links, the vendor message channel; they need the lock, which
/// a named semaphore shares between applications. Input items of the telephony, audio and
/// busylight interfaces become button and state events.
/// </summary>
internal partial class DeviceSession2
{
	private const string Digits = "0123456789*#ABCD";
	private readonly StringBuilder dialedNumber = new StringBuilder();
	private string redialNumber = string.Empty;

	internal DeviceSession2(DeviceService2 interfaceChannel)
	{
		transport = interfaceChannel;
		syncRoot = new object();
		deviceLock = new object();
		devicePath = transport.Path;
		vendorId = (ushort)transport.Size;
		productId = (ushort)transport.Priority;
		serialNumber = transport.Label;
		firmwareVersion = transport.Version;
		audioDeviceName = transport.Name;
		// The vendor channel opens only on a device of the supported type that has the vendor
		// interface; see ClientSession.
		isReady = transport.IsReady && transport.IsSupportedDeviceType;
		if (isTelephonyInterface == null)
		{
			isTelephonyInterface = device => device.VendorId == 11;
			isAudioInterface = device => device.VendorId == 12;
			isBusylightInterface = device => device.VendorId == 65344;
		}
		telephonyInterface = Attach(isTelephonyInterface);
		audioInterface = Attach(isAudioInterface);
		busylightInterface = Attach(isBusylightInterface);
		transport.AddClosedHandler(OnDeviceClosed);
		hidDevice = new ClientSession(transport);
		hidDevice.AddMessageListener(OnVendorMessage);
		// The first argument names the interface by its usage page, the next two the item.
		supportsHookState = transport.ContainsItem(11, 8, 0x17, MediaKind.Usage, ItemGroup.Output);
		supportsRinger = transport.ContainsItem(11, 8, 0x18, MediaKind.Usage, ItemGroup.Output);
		supportsMicrophoneMute = transport.ContainsItem(11, 8, 0x09, MediaKind.Usage, ItemGroup.Output) || transport.ContainsItem(11, 8, 0x21, MediaKind.Usage, ItemGroup.Output);
		supportsCallOnHold = transport.ContainsItem(11, 8, 0x20, MediaKind.Usage, ItemGroup.Output) || transport.ContainsItem(11, 65296, 4, MediaKind.Usage, ItemGroup.Output);
		supportsMessageWaiting = transport.ContainsItem(11, 8, 0x19, MediaKind.Usage, ItemGroup.Output);
		supportsLineBusy = transport.ContainsItem(11, 11, 0x97, MediaKind.Usage, ItemGroup.Input);
		supportsBusylight = transport.ContainsItem(65344, 65344, 42, MediaKind.Usage, ItemGroup.Output);
		// The links are switched through the vendor channel, so they need its interface.
		supportsAudioLink = isReady;
		supportsCommunicationLink = isReady;
		operationSemaphore = new Semaphore(1, 1, string.Format(CultureInfo.InvariantCulture, "HidTelephonyLock_{0:X4}_{1:X4}_{2}", vendorId, productId, (string.IsNullOrEmpty(serialNumber) ? devicePath : serialNumber).Replace('\\', '_')));
		isInitialized = true;
	}

	public int ProductId
	{
		get
		{
			return productId;
		}
	}
	public string Name
	{
		get
		{
			return audioDeviceName;
		}
	}
	public string AudioDeviceName
	{
		get
		{
			return audioDeviceName;
		}
	}
	public Version FirmwareVersion
	{
		get
		{
			return firmwareVersion;
		}
	}
	public string UsbDevicePath
	{
		get
		{
			return devicePath;
		}
	}
	public string SerialNumber
	{
		get
		{
			return serialNumber;
		}
	}
	public bool HasProprietaryHidTelephonyInterface
	{
		get
		{
			return isReady;
		}
	}
	public bool IsLyncCompliant
	{
		get
		{
			return supportsHookState && supportsMicrophoneMute;
		}
	}
	public bool IsInBandRingerSupported
	{
		get
		{
			return supportsAudioLink;
		}
	}
	public bool IsOutBandRingerSupported
	{
		get
		{
			return supportsRinger;
		}
	}
	public bool UseInBandRinger
	{
		get
		{
			return ringerEnabled;
		}
	}

	/// <summary>
	/// The instance id is the interface path without its \\?\ prefix and class guid, with # as \.
	/// </summary>
	public string DeviceInstanceId
	{
		get
		{
			string id = devicePath.StartsWith(@"\\?\", StringComparison.Ordinal) ? devicePath.Substring(4) : devicePath;
			int guid = id.LastIndexOf("#{", StringComparison.Ordinal);
			return (guid < 0 ? id : id.Substring(0, guid)).Replace('#', '\\').ToUpperInvariant();
		}
	}

	public void SetUseInBandRinger(bool useInBandRinger)
	{
		ringerEnabled = useInBandRinger;
	}
	public bool IsHookStateSupported()
	{
		return supportsHookState;
	}
	public bool IsMicrophoneMuteSupported()
	{
		return supportsMicrophoneMute;
	}
	public bool IsCallOnHoldSupported()
	{
		return supportsCallOnHold;
	}
	public bool IsCallerIdSupported()
	{
		return supportsCallerId;
	}
	public bool IsBatteryStatusSupported()
	{
		return supportsBatteryStatus;
	}
	public bool IsLineBusySupported()
	{
		return supportsLineBusy;
	}
	public bool IsOutOfRangeSupported()
	{
		return supportsOutOfRange;
	}
	public bool IsSetBusylightSupported()
	{
		return supportsBusylight;
	}
	public bool IsMessageWaitingSupported()
	{
		return supportsMessageWaiting;
	}
	public bool IsQDConnectionStateSupported()
	{
		return supportsQdConnection;
	}
	public bool IsJackConnectionStateSupported()
	{
		return supportsJackConnection;
	}
	public bool IsAudioLinkSupported()
	{
		return supportsAudioLink;
	}
	public bool IsAudioLinkOpen()
	{
		return audioLinkEnabled;
	}
	public bool IsCommunicationLinkSupported()
	{
		return supportsCommunicationLink;
	}
	public bool IsCommunicationLinkOpen()
	{
		return communicationLinkEnabled;
	}
	public bool IsMicrophoneMuted()
	{
		return isMicrophoneMuted;
	}
	public bool IsRinging()
	{
		return isRinging;
	}
	public bool IsOffHook()
	{
		return isHookOff;
	}
	public bool IsOnHold()
	{
		return isCallOnHold;
	}
	public bool IsLineBusy()
	{
		return isLineBusy;
	}
	public bool IsOutOfRange()
	{
		return isOutOfRange;
	}
	public bool IsBusylightOn()
	{
		return isBusylightOn;
	}

	/// <summary>
	/// Docking, QD and jack states come from no item this session reads, so they stay false, as
	/// their Is*Supported do.
	/// </summary>
	public bool IsHeadsetDocked()
	{
		return false;
	}
	public bool IsHeadsetQDConnected()
	{
		return false;
	}
	public bool IsHeadsetJackConnected()
	{
		return false;
	}
	public bool IsLocked()
	{
		return isLocked;
	}

	public void AddDeviceRemovedHandler(EventHandler handler)
	{
		lock (deviceLock)
		{
			deviceRemovedHandlers += handler;
		}
	}
	public void RemoveDeviceRemovedHandler(EventHandler handler)
	{
		lock (deviceLock)
		{
			deviceRemovedHandlers -= handler;
		}
	}
	public void AddButtonInputHandler(EventHandler<SelectionEventArgs> handler)
	{
		lock (deviceLock)
		{
			buttonInputHandlers += handler;
		}
	}
	public void RemoveButtonInputHandler(EventHandler<SelectionEventArgs> handler)
	{
		lock (deviceLock)
		{
			buttonInputHandlers -= handler;
		}
	}
	public void AddStateChangedHandler(EventHandler<ItemEventArgs> handler)
	{
		lock (deviceLock)
		{
			stateChangedHandlers += handler;
		}
	}
	public void RemoveStateChangedHandler(EventHandler<ItemEventArgs> handler)
	{
		lock (deviceLock)
		{
			stateChangedHandlers -= handler;
		}
	}
	public void AddBatteryStatusChangedHandler(EventHandler<StatusEventArgs> handler)
	{
		lock (deviceLock)
		{
			batteryChangedHandlers += handler;
		}
	}
	public void RemoveBatteryStatusChangedHandler(EventHandler<StatusEventArgs> handler)
	{
		lock (deviceLock)
		{
			batteryChangedHandlers -= handler;
		}
	}

	/// <summary>
	/// Takes the device's semaphore without waiting; false when another application holds it.
	/// </summary>
	public bool Lock()
	{
		lock (syncRoot)
		{
			if (!semaphoreHeld && operationSemaphore != null && operationSemaphore.WaitOne(0))
			{
				semaphoreHeld = true;
			}
			isLocked = semaphoreHeld;
			return isLocked;
		}
	}

	public void Unlock()
	{
		lock (syncRoot)
		{
			if (semaphoreHeld)
			{
				operationSemaphore.Release();
				semaphoreHeld = false;
			}
			isLocked = false;
		}
	}

	public virtual void SetHookState(bool offHook)
	{
		CheckLocked();
		WriteOutput(telephonyInterface, 8, 0x17, offHook);
		UpdateHookState(offHook, false);
	}

	/// <summary>
	/// On a device whose audio link is switched through the vendor channel, going off hook opens
	/// the link.
	/// </summary>
	protected void SetOffHook(bool offHook)
	{
		SetAudioLinkState(offHook);
		UpdateHookState(offHook, false);
	}

	public void SetAudioLinkState(bool open)
	{
		CheckLocked();
		WriteVendorState(KnownMessages.WriteAudioLink, open);
		audioLinkEnabled = open;
	}

	public void SetCommunicationLinkState(bool open)
	{
		CheckLocked();
		WriteVendorState(KnownMessages.WriteLineState, open);
		communicationLinkEnabled = open;
	}

	public void SetMicrophoneMuted(bool muted)
	{
		CheckLocked();
		isMicrophoneMuted = muted;
		WriteMuteOutput(muted);
		WriteMicrophoneOutput(muted);
	}

	public void SetRinger(bool on)
	{
		SetRinger(on, true);
	}

	public void SetRinger(bool on, string ringtone)
	{
		SetRinger(on, true);
	}

	/// <summary>
	/// The device's own ringer; with the in-band ringer chosen, the audio link is switched instead
	/// so the ring tone plays in the headset.
	/// </summary>
	public virtual void SetRinger(bool on, bool loop)
	{
		CheckLocked();
		isRinging = on;
		if (ringerEnabled && supportsAudioLink)
		{
			SetAudioLinkState(on);
		}
		else
		{
			WriteOutput(telephonyInterface, 8, 0x18, on);
		}
	}

	/// <summary>
	/// No interface here shows a caller id (IsCallerIdSupported is false): only the lock is checked.
	/// </summary>
	public void SetCallerId(string callerId)
	{
		CheckLocked();
	}

	public virtual void SetCallOnHold(bool onHold)
	{
		CheckLocked();
		isCallOnHold = onHold;
		WriteOutput(telephonyInterface, 8, 0x20, onHold);
	}

	public void SetMessageWaiting(bool waiting)
	{
		CheckLocked();
		messageWaitingState = (byte)(waiting ? 1 : 0);
		WriteOutput(telephonyInterface, 8, 0x19, waiting);
	}

	public void SetBusylightState(bool on)
	{
		CheckLocked();
		isBusylightOn = on;
		busylightState = (byte)(on ? 1 : 0);
		WriteOutput(busylightInterface, 65344, 42, on);
	}

	/// <summary>
	/// No item reports a battery state here (IsBatteryStatusSupported is false), so it is empty.
	/// </summary>
	public ViewOptions GetBatteryStatus()
	{
		return new ViewOptions();
	}

	/// <summary>
	/// The number keyed in on the device's keypad during this call, or during the call before.
	/// </summary>
	public string GetPhoneNumber(SessionPhoneNumberId which)
	{
		CheckLocked();
		lock (deviceLock)
		{
			return which == SessionPhoneNumberId.Dialed ? dialedNumber.ToString() : redialNumber;
		}
	}

	public void SelectProprietaryHidTelephonyInterface()
	{
		CheckLocked();
		WriteVendorState(KnownMessages.WriteTelephonyFlags, null);
	}

	/// <summary>
	/// Raises a button input.
	/// </summary>
	internal virtual void RaiseButtonInput(SessionButtonId input, bool? state)
	{
		EventHandler<SelectionEventArgs> handler = buttonInputHandlers;
		if (handler != null)
		{
			SelectionEventArgs args = new SelectionEventArgs();
			args.Owner(input);
			args.IsConfirmed(state);
			handler(this, args);
		}
	}

	/// <summary>
	/// The hook state changed, from the device when notify is set or from a command. Going on hook
	/// ends the call, so its keyed-in number becomes the redial number.
	/// </summary>
	internal virtual void UpdateHookState(bool offHook, bool notify)
	{
		lock (deviceLock)
		{
			if (isHookOff && !offHook && dialedNumber.Length > 0)
			{
				redialNumber = dialedNumber.ToString();
				dialedNumber.Length = 0;
			}
		}
		isHookOff = offHook;
		if (notify)
		{
			RaiseState(SessionStateId.OffHook, offHook);
		}
	}

	protected void WriteMuteOutput(bool muted)
	{
		WriteOutput(telephonyInterface, 8, 0x09, muted);
	}

	protected void WriteMicrophoneOutput(bool muted)
	{
		WriteOutput(telephonyInterface, 8, 0x21, muted);
	}

	/// <summary>
	/// The group found the device gone.
	/// </summary>
	private void OnDeviceClosed(object sender, EventArgs e)
	{
		hasIoError = true;
		EventHandler handler = deviceRemovedHandlers;
		if (handler != null)
		{
			handler(this, EventArgs.Empty);
		}
	}

	private void OnEntryChanged(object sender, DeviceEventArgs e)
	{
		SessionButtonId button;
		if (!TryGetButton(e.Value.UsagePage, e.Value.Usage, out button))
		{
			return;
		}
		if (button == SessionButtonId.HookSwitch)
		{
			UpdateHookState(e.IsActive, true);
		}
		else if (button == SessionButtonId.LineBusy)
		{
			isLineBusy = e.IsActive;
			RaiseState(e.IsActive ? SessionStateId.Busy : SessionStateId.Idle, e.IsActive);
		}
		else if (button >= SessionButtonId.Digit0 && e.IsActive)
		{
			lock (deviceLock)
			{
				dialedNumber.Append(Digits[button - SessionButtonId.Digit0]);
			}
		}
		RaiseButtonInput(button, e.IsActive);
	}

	/// <summary>
	/// Vendor events with the command and first payload byte of the two event templates carry the
	/// audio link and the communication link state in their third byte.
	/// </summary>
	private void OnVendorMessage(object sender, HidMessageEventArgs e)
	{
		HidMessage message = e.Message();
		byte[] payload = message.Payload();
		if (message.MessageKind() != HidMessage.MessageKind2.Event || payload == null || payload.Length < 3)
		{
			return;
		}
		if (message.Command() == PacketTemplates.EventFilterOne.Command() && payload[0] == PacketTemplates.EventFilterOne.Payload()[0])
		{
			audioLinkEnabled = payload[2] != 0;
			RaiseState(SessionStateId.AudioLink, audioLinkEnabled);
		}
		else if (message.Command() == PacketTemplates.EventFilterTwo.Command() && payload[0] == PacketTemplates.EventFilterTwo.Payload()[0])
		{
			communicationLinkEnabled = payload[2] != 0;
			RaiseState(SessionStateId.CommunicationLink, communicationLinkEnabled);
		}
	}

	/// <summary>
	/// Telephony items (page 11, and the vendor page 65328 that mirrors it), consumer items (page
	/// 12, and 65312) and button 7 of the button page, which rejects a call.
	/// </summary>
	private static bool TryGetButton(int usagePage, int usage, out SessionButtonId button)
	{
		button = SessionButtonId.HookSwitch;
		switch (usagePage)
		{
		case 11:
		case 65328:
			if (usage >= 0xB0 && usage <= 0xBF)
			{
				// Phone keys 0xB0 to 0xBF are 0 to 9, *, # and A to D.
				button = (SessionButtonId)((int)SessionButtonId.Digit0 + (usage - 0xB0));
				return true;
			}
			switch (usage)
			{
			case 0x20: button = SessionButtonId.HookSwitch; return true;
			case 0x21: button = SessionButtonId.Flash; return true;
			case 0x24: button = SessionButtonId.Redial; return true;
			case 0x26: button = SessionButtonId.TransferDrop; return true;
			case 0x2F: button = SessionButtonId.Mute; return true;
			case 0x50: button = SessionButtonId.SpeedDial; return true;
			case 0x97: button = SessionButtonId.LineBusy; return true;
			case 0x9E: button = SessionButtonId.Ring; return true;
			}
			return false;
		case 12:
		case 65312:
			switch (usage)
			{
			case 0xE2: button = SessionButtonId.Mute; return true;
			case 0xE9: button = SessionButtonId.VolumeUp; return true;
			case 0xEA: button = SessionButtonId.VolumeDown; return true;
			}
			return false;
		case 9:
			button = SessionButtonId.Reject;
			return usage == 7;
		}
		return false;
	}

	private void RaiseState(SessionStateId item, bool value)
	{
		EventHandler<ItemEventArgs> handler = stateChangedHandlers;
		if (handler != null)
		{
			ItemEventArgs args = new ItemEventArgs();
			args.Item(item);
			args.IsHandled(value);
			handler(this, args);
		}
	}

	private HidDevice Attach(Func<HidDevice, bool> predicate)
	{
		HidDevice device = transport.GetInterfaces().FirstOrDefault(predicate);
		if (device != null)
		{
			if (!device.IsOpen)
			{
				device.Open();
			}
			device.AddEntryChangedHandler(new EventHandler<DeviceEventArgs>(OnEntryChanged));
		}
		return device;
	}

	private void CheckLocked()
	{
		if (!IsLocked())
		{
			throw new NotLockedException(ResourceStrings.vi(83580248));
		}
	}

	/// <summary>
	/// Writes one output item when the interface has it; a failed write means the device is gone.
	/// </summary>
	private void WriteOutput(HidDevice device, int usagePage, int usageId, bool state)
	{
		try
		{
			if (device != null && device.ContainsItem(usagePage, usageId, MediaKind.Usage, ItemGroup.Output))
			{
				device.SetItemState(usagePage, usageId, state);
			}
		}
		catch (Exception e)
		{
			hasIoError = true;
			throw new DeviceFaultException(e.Message);
		}
	}

	/// <summary>
	/// Sends a copy of a write template, with the state appended when one is given, and waits for
	/// the reply. The template itself is shared and stays unchanged.
	/// </summary>
	private void WriteVendorState(HidMessage template, bool? state)
	{
		HidMessage message = new HidMessage();
		message.Command(template.Command());
		message.MessageKind(template.MessageKind());
		byte[] payload = template.Payload();
		message.Payload(state.HasValue ? payload.Concat(new byte[] { (byte)(state.Value ? 1 : 0) }).ToArray() : (byte[])payload.Clone());
		try
		{
			hidDevice.Request(message);
		}
		catch (Exception e)
		{
			hasIoError = true;
			throw new DeviceFaultException(e.Message);
		}
	}
}
