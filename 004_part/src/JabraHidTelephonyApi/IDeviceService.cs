/*
 * Lists the headsets attached now and raises DeviceAdded and DeviceRemoved as that list changes.
 */
using System;
using System.Collections.ObjectModel;

namespace JabraHidTelephonyApi
{
	public interface IDeviceService : IDisposable
	{
		ReadOnlyCollection<IHidTelephonyDevice> AvailableDevices { get; }

		event EventHandler<DeviceAddedEventArgs> DeviceAdded;

		event EventHandler<DeviceRemovedEventArgs> DeviceRemoved;
	}
}
