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

	public bool acv(Guid clientId)
	{
		return Register(clientId);
	}

	public void nv(EventHandler handler)
	{
		Subscribe(handler);
	}

	public void nw(EventHandler handler)
	{
		Unsubscribe(handler);
	}

	public void ny(string userAppName)
	{
		SetProperty("AppName", userAppName);
	}

	public void ny(Version userAppVersion)
	{
		SetProperty("AppVersion", userAppVersion.ToString());
	}

	public void ny(bool registered)
	{
		SetProperty("Registered", registered.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// A client that becomes ready for telephony takes the focus; one that stops leaves the list.
	/// </summary>
	public void nz(bool readyForTelephony)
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

	public void nz(string audioInputDeviceName)
	{
		SetProperty("AudioInputDevice", audioInputDeviceName);
	}

	public void ob(bool audioInputDeviceEnabled)
	{
		SetProperty("AudioInputEnabled", audioInputDeviceEnabled.ToString(CultureInfo.InvariantCulture));
	}

	public void oa(string audioOutputDeviceName)
	{
		SetProperty("AudioOutputDevice", audioOutputDeviceName);
	}

	public void oc(bool audioOutputDeviceEnabled)
	{
		SetProperty("AudioOutputEnabled", audioOutputDeviceEnabled.ToString(CultureInfo.InvariantCulture));
	}

	public void ob(string callControlDeviceName)
	{
		SetProperty("CallControlDevice", callControlDeviceName);
	}

	public void od(bool callControlDeviceEnabled)
	{
		SetProperty("CallControlEnabled", callControlDeviceEnabled.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// True when this client is first in Names.
	/// </summary>
	public bool oa()
	{
		StoreSnapshot state = ReadStore();
		return state.Names().Count > 0 && state.Names()[0] == Id().ToString();
	}

	public void acs()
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
