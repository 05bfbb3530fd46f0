namespace JabraHidTelephonyApi
{
	/// <summary>
	/// Entry point of the library: the only way to create the device service and the integration
	/// service client.
	/// </summary>
	public static class ServiceFactory
	{
		/// <summary>
		/// Scans the attached headsets and starts watching for arrivals and removals.
		/// </summary>
		public static IDeviceService CreateDeviceService()
		{
			return new DeviceService();
		}

		public static IIntegrationService CreateIntegrationService()
		{
			return new IntegrationClient();
		}
	}
}
