// Stand-in for the headset maker's SDK (JabraSDK), which is not served: the client states the
// program names.
namespace JabraSDK
{
	public enum ClientStateId
	{
		Disconnected
	}
}
