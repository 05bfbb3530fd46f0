/*
 * Keeps the list of telephony devices for the physical devices a DeviceMonitor reports, and raises
 * DeviceAdded and DeviceRemoved as devices come and go. The constructor fills the list from the
 * devices already present, then attaches HandleDeviceAdded and HandleDeviceRemoved and starts the
 * monitor. Those handlers, AvailableDevices and Dispose all lock the same list. A device that
 * CreateTelephonyDevice turns down is never listed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using JabraHidTelephonyApi;

internal sealed partial class DeviceService : IDisposable, IDeviceService
{
	private readonly IDeviceSource deviceSource;
	/// <summary>
	/// The list is shared state and also its own lock object, so any new code that reads or changes
	/// it must lock it too.
	/// </summary>
	private readonly List<IHidTelephonyDevice> devices;
	private EventHandler<DeviceAddedEventArgs> deviceAdded;
	private EventHandler<DeviceRemovedEventArgs> deviceRemoved;
	public ReadOnlyCollection<IHidTelephonyDevice> AvailableDevices
	{
		get
		{
			bool flag = false;
			ReadOnlyCollection<IHidTelephonyDevice> readOnlyCollection;
			try
			{
				Monitor.Enter(devices, ref flag);
				// The list is copied before wrapping, so later additions and removals do not show
				// through the returned collection.
				readOnlyCollection = new List<IHidTelephonyDevice>(devices).AsReadOnly();
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(devices);
				}
			}
			return readOnlyCollection;
		}
	}
	/// <summary>
	/// Subscription is lock-free: the combined delegate is stored only if the field still holds the
	/// snapshot it was built from, and otherwise the loop retries on the value another thread
	/// stored. For example, two threads subscribing at once both read null; one wins, and the other
	/// sees the changed field and combines onto the winner's delegate, so neither handler is lost.
	/// </summary>
	public event EventHandler<DeviceAddedEventArgs> DeviceAdded
	{
		add
		{
			EventHandler<DeviceAddedEventArgs> eventHandler = deviceAdded;
			EventHandler<DeviceAddedEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<DeviceAddedEventArgs> value2 = (EventHandler<DeviceAddedEventArgs>)Delegate.Combine((Delegate)eventHandler2, (Delegate)value);
				eventHandler = Interlocked.CompareExchange<EventHandler<DeviceAddedEventArgs>>(ref deviceAdded, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler<DeviceAddedEventArgs> eventHandler = deviceAdded;
			EventHandler<DeviceAddedEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<DeviceAddedEventArgs> value2 = (EventHandler<DeviceAddedEventArgs>)Delegate.Remove((Delegate)eventHandler2, (Delegate)value);
				eventHandler = Interlocked.CompareExchange<EventHandler<DeviceAddedEventArgs>>(ref deviceAdded, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
	}
	public event EventHandler<DeviceRemovedEventArgs> DeviceRemoved
	{
		add
		{
			EventHandler<DeviceRemovedEventArgs> eventHandler = deviceRemoved;
			EventHandler<DeviceRemovedEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<DeviceRemovedEventArgs> value2 = (EventHandler<DeviceRemovedEventArgs>)Delegate.Combine((Delegate)eventHandler2, (Delegate)value);
				eventHandler = Interlocked.CompareExchange<EventHandler<DeviceRemovedEventArgs>>(ref deviceRemoved, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler<DeviceRemovedEventArgs> eventHandler = deviceRemoved;
			EventHandler<DeviceRemovedEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<DeviceRemovedEventArgs> value2 = (EventHandler<DeviceRemovedEventArgs>)Delegate.Remove((Delegate)eventHandler2, (Delegate)value);
				eventHandler = Interlocked.CompareExchange<EventHandler<DeviceRemovedEventArgs>>(ref deviceRemoved, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
	}
	internal DeviceService()
	{
		devices = new List<IHidTelephonyDevice>();
		deviceSource = new DeviceMonitor();
		bool flag = false;
		try
		{
			// Monitor.Enter with the flag lets the finally release only a lock that was really
			// taken.
			Monitor.Enter(devices, ref flag);
			foreach (DevicePathReader item in deviceSource.Devices)
			{
				// CreateTelephonyDevice may return null for a device it cannot use; such devices are skipped.
				IHidTelephonyDevice hidTelephonyDevice = CreateTelephonyDevice(item);
				if (hidTelephonyDevice != null)
				{
					devices.Add(hidTelephonyDevice);
				}
			}
		}
		finally
		{
			if (flag)
			{
				Monitor.Exit(devices);
			}
		}
		// The handlers go on only after the list holds the devices already present, so a later
		// removal of one of them can still be matched by its UsbDevicePath.
		deviceSource.AddDeviceRemovedHandler(new DeviceEventHandler(HandleDeviceRemoved));
		deviceSource.AddDeviceAddedHandler(new DeviceEventHandler(HandleDeviceAdded));
		this.deviceSource.Start();
	}
	public void Dispose()
	{
		if (deviceSource != null)
		{
			// A new delegate for the same instance method compares equal to the one added in the
			// constructor, so it names that registration.
			deviceSource.RemoveDeviceRemovedHandler(new DeviceEventHandler(HandleDeviceRemoved));
			deviceSource.RemoveDeviceAddedHandler(new DeviceEventHandler(HandleDeviceAdded));
			deviceSource.Dispose();
		}
		bool flag = false;
		try
		{
			Monitor.Enter(devices, ref flag);
			// Devices are disposed here without raising DeviceRemoved; after Clear,
			// AvailableDevices returns an empty collection.
			foreach (IHidTelephonyDevice item in devices)
			{
				item.Dispose();
			}
			devices.Clear();
		}
		finally
		{
			if (flag)
			{
				Monitor.Exit(devices);
			}
		}
	}
}
