/*
 * Public contract for one headset: identity strings, capability flags, live state flags, four
 * events and the commands. SessionBase declares the same members, with the capability and state
 * getters as methods and UseInBandRinger's setter as SetUseInBandRinger.
 */
using System;

namespace JabraHidTelephonyApi
{
	/// <summary>
	/// One attached headset. Commands that change the device need Lock() first and throw
	/// DeviceNotLockedException otherwise; a device that is gone throws DeviceRemovedException.
	/// </summary>
	public interface IHidTelephonyDevice : IDisposable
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
		/// <summary>
		/// Only this property is settable. It chooses the in-band ringer over the out-of-band one.
		/// </summary>
		bool UseInBandRinger { get; set; }
		bool IsHookStateSupported { get; }
		bool IsMicrophoneMuteSupported { get; }
		bool IsCallOnHoldSupported { get; }
		bool IsCallerIdSupported { get; }
		bool IsBatteryStatusSupported { get; }
		bool IsLineBusySupported { get; }
		bool IsOutOfRangeSupported { get; }
		bool IsSetBusylightSupported { get; }
		bool IsMessageWaitingSupported { get; }
		bool IsQDConnectionStateSupported { get; }
		bool IsJackConnectionStateSupported { get; }
		bool IsAudioLinkSupported { get; }
		bool IsAudioLinkOpen { get; }
		bool IsCommunicationLinkSupported { get; }
		bool IsCommunicationLinkOpen { get; }
		bool IsMicrophoneMuted { get; }
		bool IsRinging { get; }
		bool IsOffHook { get; }
		bool IsOnHold { get; }
		bool IsLineBusy { get; }
		bool IsOutOfRange { get; }
		bool IsBusylightOn { get; }
		bool IsHeadsetDocked { get; }
		bool IsHeadsetQDConnected { get; }
		bool IsHeadsetJackConnected { get; }
		/// <summary>
		/// Tells whether this application holds the lock that the changing commands need.
		/// </summary>
		bool IsLocked { get; }

		event EventHandler DeviceRemoved;
		event EventHandler<ButtonInputEventArgs> ButtonInput;
		event EventHandler<StateChangeEventArgs> StateChanged;
		event EventHandler<BatteryChangeEventArgs> BatteryStatusChanged;

		bool Lock();
		void Unlock();
		void SetHookState(bool offHook);
		void SetAudioLinkState(bool open);
		void SetCommunicationLinkState(bool open);
		void SetMicrophoneMuted(bool muted);
		/// <summary>
		/// Three overloads: on or off alone, with a ringtone name, or with a loop flag.
		/// </summary>
		void SetRinger(bool on);
		void SetRinger(bool on, string ringtone);
		void SetRinger(bool on, bool loop);
		void SetCallerId(string id);
		void SetCallOnHold(bool onHold);
		void SetMessageWaiting(bool waiting);
		void SetBusylightState(bool on);
		/// <summary>
		/// Returns a BatteryStatus snapshot; for change notices use BatteryStatusChanged instead.
		/// </summary>
		BatteryStatus GetBatteryStatus();
		string GetPhoneNumber(PhoneNumberId which);
		void SelectProprietaryHidTelephonyInterface();
	}
}
