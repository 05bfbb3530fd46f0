using System;

/// <summary>
/// The telephony logic of one device, behind HidTelephonyDevice. Members that the callers name
/// only by return type carry the name of the public member they back; the others keep the
/// callers' names: ee/ef(handler) add and remove event handlers, ej() to fi() are the capability
/// and state getters behind HidTelephonyDevice's Is* properties, fj() locks, ee(bool) sets the
/// in-band ringer, and ef(bool) to em(bool) are the commands.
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
	void ee(bool useInBandRinger);
	bool ej();
	bool ek();
	bool el();
	bool em();
	bool en();
	bool eo();
	bool ep();
	bool eq();
	bool es();
	bool et();
	bool eu();
	bool er();
	bool ev();
	bool ew();
	bool ex();
	bool ey();
	bool ez();
	bool fa();
	bool fb();
	bool fc();
	bool fd();
	bool fe();
	bool ff();
	bool fg();
	bool fh();
	bool fi();
	void ee(EventHandler handler);
	void ef(EventHandler handler);
	void ee(EventHandler<SelectionEventArgs> handler);
	void ef(EventHandler<SelectionEventArgs> handler);
	void ee(EventHandler<ItemEventArgs> handler);
	void ef(EventHandler<ItemEventArgs> handler);
	void ee(EventHandler<StatusEventArgs> handler);
	void ef(EventHandler<StatusEventArgs> handler);
	bool fj();
	void Unlock();
	void ef(bool offHook);
	void eg(bool open);
	void eh(bool open);
	void ei(bool muted);
	void ej(bool on);
	void ee(bool on, string ringtone);
	void ee(bool on, bool loop);
	void ee(string callerId);
	void ek(bool onHold);
	void el(bool waiting);
	void em(bool on);
	ViewOptions GetBatteryStatus();
	string ee(SessionPhoneNumberId which);
	void SelectProprietaryHidTelephonyInterface();
}
