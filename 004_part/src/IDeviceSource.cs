using System;
using System.Collections.ObjectModel;

/// <summary>
/// Lists the attached devices and, once started, reports arrivals and removals.
/// </summary>
internal interface IDeviceSource : IDisposable
{
	ReadOnlyCollection<DevicePathReader> Devices { get; }

	void Start();

	void AddDeviceAddedHandler(DeviceEventHandler handler);

	void RemoveDeviceAddedHandler(DeviceEventHandler handler);

	void AddDeviceRemovedHandler(DeviceEventHandler handler);

	void RemoveDeviceRemovedHandler(DeviceEventHandler handler);
}
