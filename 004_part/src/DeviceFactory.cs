using System;

/// <summary>
/// Picks the session type from the product id (Priority); null means the device is not usable.
/// </summary>
internal static class DeviceFactory
{
	public static SessionBase Create(DeviceService2 interfaceChannel)
	{
		DeviceSession2 session = null;
		try
		{
			switch (interfaceChannel.Priority)
			{
			case 8448:
				session = new BlinkingRingerDevice(interfaceChannel);
				break;
			case 33056:
				session = new PulsingDevice(interfaceChannel);
				break;
			case 37680:
			case 37712:
				session = new HidDeviceSession(interfaceChannel);
				break;
			default:
				session = new DeviceSession2(interfaceChannel);
				break;
			}
			// A session for which both IsHookStateSupported() and IsQDConnectionStateSupported() are
			// false is dropped, so the caller receives null.
			if (!session.IsHookStateSupported() && !session.IsQDConnectionStateSupported())
			{
				session = null;
			}
		}
		catch (Exception)
		{
		}
		return session;
	}
}
