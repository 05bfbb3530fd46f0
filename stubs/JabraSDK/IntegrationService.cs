// Stand-in for the headset maker's SDK (JabraSDK), which is not served: its integration service
// client, handing the client state and the disconnect on to JabraHidTelephonyApi's client.
using System;
using Api = JabraHidTelephonyApi;

namespace JabraSDK
{
	internal sealed class IntegrationService : IIntegrationService
	{
		private readonly Api.IIntegrationService client = Api.ServiceFactory.CreateIntegrationService();

		/// <summary>
		/// The SDK's states are the library's, under the same names and values.
		/// </summary>
		public ClientStateId ClientState
		{
			set { client.ClientState = (Api.ClientStateId)value; }
		}

		public void DisconnectClient(Guid clientId)
		{
			client.DisconnectClient(clientId);
		}
	}
}
