// Stand-in for the headset maker's SDK (JabraSDK), which is not served: its service factory. The
// device service it creates hands the work on to the JabraHidTelephonyApi library.
namespace JabraSDK
{
	public class ServiceFactory : IServiceFactory
	{
		/// <summary>
		/// The library lists the maker's devices only, which is what false asks for.
		/// </summary>
		public bool DetectNonJabraDevice
		{
			set { }
		}

		/// <summary>
		/// The library asks for no application id.
		/// </summary>
		public void SetClientId(string clientId)
		{
		}

		public IDeviceService CreateDeviceService()
		{
			return new DeviceService();
		}
	}
}
