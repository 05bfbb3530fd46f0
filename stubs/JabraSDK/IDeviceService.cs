// Stand-in for the headset maker's SDK (JabraSDK), which is not served: the device service's
// interface, with the members the program uses.
using System;
using System.Collections.Generic;

namespace JabraSDK
{
	public interface IDeviceService
	{
		IEnumerable<IDevice> AvailableDevices { get; }

		string SdkVersion { get; }

		event EventHandler FirstScanDone;

		event EventHandler<DeviceAddedEventArgs> DeviceAdded;

		event EventHandler<DeviceRemovedEventArgs> DeviceRemoved;

		event EventHandler<RawButtonInputEventArgs> RawButtonInput;

		event EventHandler<TranslatedButtonInputEventArgs> TranslatedButtonInput;
	}
}
