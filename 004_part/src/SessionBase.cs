using System;

/// <summary>
/// The telephony logic of one device, behind HidTelephonyDevice. Members carry the name of the
/// public member they back: Add*Handler/Remove*Handler add and remove event handlers,
/// IsHookStateSupported() to IsLocked() are the capability and state getters behind
/// HidTelephonyDevice's Is* properties, Lock() locks, SetUseInBandRinger(bool) sets the in-band
/// ringer, and SetHookState(bool) to SetBusylightState(bool) are the commands.
/// </summary>
internal interface SessionBase : IDisposable
{
	int ProductId { get; }
	string Name { get; }
	string AudioDeviceName { get; }
	Version FirmwareVersion { get; }
	string UsbDevicePath { get; }
	string DeviceInstanceId { get; }
	string SerialNumber { get; }
	bool HasProprietaryHidTelephonyInterface { get; }
	bool IsLyncCompliant { get; }
	bool IsInBandRingerSupported { get; }
	bool IsOutBandRingerSupported { get; }
	bool UseInBandRinger { get; }
	void SetUseInBandRinger(bool useInBandRinger);
	bool IsHookStateSupported();
	bool IsMicrophoneMuteSupported();
	bool IsCallOnHoldSupported();
	bool IsCallerIdSupported();
	bool IsBatteryStatusSupported();
	bool IsLineBusySupported();
	bool IsOutOfRangeSupported();
	bool IsSetBusylightSupported();
	bool IsMessageWaitingSupported();
	bool IsQDConnectionStateSupported();
	bool IsJackConnectionStateSupported();
	bool IsAudioLinkSupported();
	bool IsAudioLinkOpen();
	bool IsCommunicationLinkSupported();
	bool IsCommunicationLinkOpen();
	bool IsMicrophoneMuted();
	bool IsRinging();
	bool IsOffHook();
	bool IsOnHold();
	bool IsLineBusy();
	bool IsOutOfRange();
	bool IsBusylightOn();
	bool IsHeadsetDocked();
	bool IsHeadsetQDConnected();
	bool IsHeadsetJackConnected();
	bool IsLocked();
	void AddDeviceRemovedHandler(EventHandler handler);
	void RemoveDeviceRemovedHandler(EventHandler handler);
	void AddButtonInputHandler(EventHandler<SelectionEventArgs> handler);
	void RemoveButtonInputHandler(EventHandler<SelectionEventArgs> handler);
	void AddStateChangedHandler(EventHandler<ItemEventArgs> handler);
	void RemoveStateChangedHandler(EventHandler<ItemEventArgs> handler);
	void AddBatteryStatusChangedHandler(EventHandler<StatusEventArgs> handler);
	void RemoveBatteryStatusChangedHandler(EventHandler<StatusEventArgs> handler);
	bool Lock();
	void Unlock();
	void SetHookState(bool offHook);
	void SetAudioLinkState(bool open);
	void SetCommunicationLinkState(bool open);
	void SetMicrophoneMuted(bool muted);
	void SetRinger(bool on);
	void SetRinger(bool on, string ringtone);
	void SetRinger(bool on, bool loop);
	void SetCallerId(string callerId);
	void SetCallOnHold(bool onHold);
	void SetMessageWaiting(bool waiting);
	void SetBusylightState(bool on);
	ViewOptions GetBatteryStatus();
	string GetPhoneNumber(SessionPhoneNumberId which);
	void SelectProprietaryHidTelephonyInterface();
}
