using System;
using System.Globalization;

/// <summary>
/// This application's client in the registry that softphones on the machine share. Its record
/// holds the application's name and version and its audio and call-control devices; Names lists
/// the clients that are ready for telephony, the one in focus first.
/// </summary>
internal sealed class TelephonyClientRegistration : SharedClientRegistry
{
	private const string RegistryName = "HidTelephonyClientRegistry";

	public TelephonyClientRegistration()
		: base(RegistryName + "Lock", RegistryName, 65536)
	{
	}

	public bool RegisterClient(Guid clientId)
	{
		return Register(clientId);
	}

	public void AddChangedHandler(EventHandler handler)
	{
		Subscribe(handler);
	}

	public void RemoveChangedHandler(EventHandler handler)
	{
		Unsubscribe(handler);
	}

	public void SetAppName(string userAppName)
	{
		SetProperty("AppName", userAppName);
	}

	public void SetAppVersion(Version userAppVersion)
	{
		SetProperty("AppVersion", userAppVersion.ToString());
	}

	public void SetRegistered(bool registered)
	{
		SetProperty("Registered", registered.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// A client that becomes ready for telephony takes the focus; one that stops leaves the list.
	/// </summary>
	public void SetReadyForTelephony(bool readyForTelephony)
	{
		string id = Id().ToString();
		WriteState(state => {
			state.Names().Remove(id);
			if (readyForTelephony)
			{
				state.Names().Insert(0, id);
			}
		});
	}

	public void SetAudioInputDevice(string audioInputDeviceName)
	{
		SetProperty("AudioInputDevice", audioInputDeviceName);
	}

	public void SetAudioInputEnabled(bool audioInputDeviceEnabled)
	{
		SetProperty("AudioInputEnabled", audioInputDeviceEnabled.ToString(CultureInfo.InvariantCulture));
	}

	public void SetAudioOutputDevice(string audioOutputDeviceName)
	{
		SetProperty("AudioOutputDevice", audioOutputDeviceName);
	}

	public void SetAudioOutputEnabled(bool audioOutputDeviceEnabled)
	{
		SetProperty("AudioOutputEnabled", audioOutputDeviceEnabled.ToString(CultureInfo.InvariantCulture));
	}

	public void SetCallControlDevice(string callControlDeviceName)
	{
		SetProperty("CallControlDevice", callControlDeviceName);
	}

	public void SetCallControlEnabled(bool callControlDeviceEnabled)
	{
		SetProperty("CallControlEnabled", callControlDeviceEnabled.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// True when this client is first in Names.
	/// </summary>
	public bool HasFocus()
	{
		StoreSnapshot state = ReadStore();
		return state.Names().Count > 0 && state.Names()[0] == Id().ToString();
	}

	public void UnregisterClient()
	{
		Unregister();
		Id(Guid.Empty);
	}

	private void SetProperty(string key, string value)
	{
		Guid id = Id();
		WriteState(state => {
			ProfileRecord record;
			if (state.Records().TryGetValue(id, out record))
			{
				// A line break would end the value early when the store is read back.
				record.Properties()[key] = (value ?? string.Empty).Replace('\n', ' ').Replace('\r', ' ');
			}
		});
	}
}
