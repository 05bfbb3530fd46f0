// Stand-in for the headset maker's SDK (JabraSDK), which is not served: its device service, handing
// the work on to JabraHidTelephonyApi. Like the SDK it scans in the background once the program
// subscribes to DeviceAdded: each headset found is announced through DeviceAdded, then
// FirstScanDone follows. Button inputs come translated from the library; RawButtonInput is never
// raised, since the library does not give the HID usages of its buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Api = JabraHidTelephonyApi;

namespace JabraSDK
{
	internal sealed class DeviceService : IDeviceService, IDisposable
	{
		private readonly object syncRoot = new object();
		private readonly Dictionary<Api.IHidTelephonyDevice, Device> devices = new Dictionary<Api.IHidTelephonyDevice, Device>();
		private EventHandler<DeviceAddedEventArgs> deviceAdded;
		private Api.IDeviceService service;
		private int nextDeviceId;
		private bool scanStarted;
		private bool disposed;

		public IEnumerable<IDevice> AvailableDevices
		{
			get
			{
				lock (syncRoot)
				{
					return devices.Values.ToList<IDevice>();
				}
			}
		}

		public string SdkVersion
		{
			get { return typeof(Api.ServiceFactory).Assembly.GetName().Version.ToString(); }
		}

		public event EventHandler FirstScanDone;

		public event EventHandler<DeviceAddedEventArgs> DeviceAdded
		{
			add
			{
				lock (syncRoot)
				{
					deviceAdded += value;
					if (scanStarted)
					{
						return;
					}
					scanStarted = true;
				}
				ThreadPool.QueueUserWorkItem(state => Scan());
			}
			remove
			{
				lock (syncRoot)
				{
					deviceAdded -= value;
				}
			}
		}

		public event EventHandler<DeviceRemovedEventArgs> DeviceRemoved;

		public event EventHandler<RawButtonInputEventArgs> RawButtonInput;

		public event EventHandler<TranslatedButtonInputEventArgs> TranslatedButtonInput;

		/// <summary>
		/// A library that cannot start (no HID support on this system) leaves the list empty; the
		/// scan still ends with FirstScanDone.
		/// </summary>
		private void Scan()
		{
			try
			{
				Api.IDeviceService created = Api.ServiceFactory.CreateDeviceService();
				lock (syncRoot)
				{
					if (disposed)
					{
						created.Dispose();
						return;
					}
					service = created;
				}
				service.DeviceAdded += (sender, e) => Add(e.Device);
				service.DeviceRemoved += (sender, e) => Remove(e.Device);
				foreach (Api.IHidTelephonyDevice device in service.AvailableDevices.ToList())
				{
					Add(device);
				}
			}
			catch (Exception)
			{
			}
			FirstScanDone?.Invoke(this, EventArgs.Empty);
		}

		internal void Add(Api.IHidTelephonyDevice inner)
		{
			Device device;
			lock (syncRoot)
			{
				if (devices.ContainsKey(inner))
				{
					return;
				}
				device = new Device(inner, ++nextDeviceId);
				devices[inner] = device;
			}
			inner.ButtonInput += OnButtonInput;
			deviceAdded?.Invoke(this, new DeviceAddedEventArgs(device));
		}

		internal void Remove(Api.IHidTelephonyDevice inner)
		{
			Device device;
			lock (syncRoot)
			{
				if (!devices.TryGetValue(inner, out device))
				{
					return;
				}
				devices.Remove(inner);
			}
			inner.ButtonInput -= OnButtonInput;
			DeviceRemoved?.Invoke(this, new DeviceRemovedEventArgs(device));
		}

		/// <summary>
		/// The library's buttons that the SDK names are passed on; the others (volume, keypad,
		/// redial) have no SDK button and are dropped.
		/// </summary>
		private void OnButtonInput(object sender, Api.ButtonInputEventArgs e)
		{
			Device device;
			lock (syncRoot)
			{
				if (!devices.TryGetValue((Api.IHidTelephonyDevice)sender, out device))
				{
					return;
				}
			}
			ButtonId button;
			switch (e.Button)
			{
			case Api.ButtonId.Hook: button = ButtonId.Hook; break;
			case Api.ButtonId.Mute: button = ButtonId.Mute; break;
			case Api.ButtonId.Reject: button = ButtonId.Reject; break;
			case Api.ButtonId.Flash: button = ButtonId.Flash; break;
			case Api.ButtonId.Ring: button = ButtonId.Ringer; break;
			default: return;
			}
			TranslatedButtonInput?.Invoke(device, new TranslatedButtonInputEventArgs(device.DeviceId, button, e.Value));
		}

		public void Dispose()
		{
			Api.IDeviceService created;
			lock (syncRoot)
			{
				disposed = true;
				created = service;
				service = null;
				devices.Clear();
			}
			created?.Dispose();
		}
	}
}
