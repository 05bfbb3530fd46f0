using System;

namespace JabraHidTelephonyApi
{
	/// <summary>
	/// Client of the registry that softphones on this machine share: which one has the headset's
	/// focus, and which audio devices each one uses.
	/// </summary>
	public interface IIntegrationService
	{
		ClientStateId ClientState { set; }
		string AudioInputDeviceName { set; }
		string AudioOutputDeviceName { set; }
		string CallControlDeviceName { set; }
		bool IsInFocus { get; }

		event EventHandler FocusChanged;

		bool ConnectClient(Guid clientId, string userAppName, Version userAppVersion);
		void DisconnectClient(Guid clientId);
	}
}
