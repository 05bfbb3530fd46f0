/*
 * Values for IIntegrationService.ClientState; only ReadyForTelephony marks the client ready.
 */
namespace JabraHidTelephonyApi
{
	public enum ClientStateId
	{
		Disconnected,
		ReadyForTelephony
	}
}
