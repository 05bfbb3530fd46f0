using System;
using System.Linq;
using JabraHidTelephonyApi;

internal sealed partial class DeviceService
{
	/// <summary>
	/// Builds the telephony device of one physical device, or null when no model takes it.
	/// </summary>
	private IHidTelephonyDevice CreateTelephonyDevice(DevicePathReader reader)
	{
		SessionGroup group = new SessionGroup(reader);
		SessionBase session = DeviceFactory.Create(group);
		if (session == null)
		{
			group.Dispose();
			return null;
		}
		return new HidTelephonyDevice(session);
	}

	private void HandleDeviceAdded(DevicePathReader reader)
	{
		IHidTelephonyDevice device = CreateTelephonyDevice(reader);
		if (device == null)
		{
			return;
		}
		lock (devices)
		{
			devices.Add(device);
		}
		EventHandler<DeviceAddedEventArgs> handler = deviceAdded;
		if (handler != null)
		{
			handler(this, new DeviceAddedEventArgs(device));
		}
	}

	/// <summary>
	/// The device is the one whose path is among the reader's interfaces; it is raised as removed
	/// and then disposed.
	/// </summary>
	private void HandleDeviceRemoved(DevicePathReader reader)
	{
		IHidTelephonyDevice device;
		lock (devices)
		{
			device = devices.FirstOrDefault(item => reader.HasEntry(item.UsbDevicePath));
			if (device == null)
			{
				return;
			}
			devices.Remove(device);
		}
		EventHandler<DeviceRemovedEventArgs> handler = deviceRemoved;
		if (handler != null)
		{
			handler(this, new DeviceRemovedEventArgs(device));
		}
		device.Dispose();
	}
}
