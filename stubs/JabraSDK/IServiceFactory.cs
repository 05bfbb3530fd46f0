// Stand-in for the headset maker's SDK (JabraSDK), which is not served: the service factory's
// interface, with the members the program calls.
namespace JabraSDK
{
	public interface IServiceFactory
	{
		bool DetectNonJabraDevice { set; }

		void SetClientId(string clientId);

		IDeviceService CreateDeviceService();
	}
}
