// Stand-in for the headset maker's SDK (JabraSDK), which is not served: the integration service's
// interface, with the members the program calls.
using System;

namespace JabraSDK
{
	public interface IIntegrationService
	{
		ClientStateId ClientState { set; }

		void DisconnectClient(Guid clientId);
	}
}
