/*
 * Tracks the HID devices and USB infos of one vendor and reports when they arrive or leave. HID
 * interfaces found through SetupAPI and hid.dll are grouped into devices when their vendor id,
 * product id and serial match. Infos come from a separate scan of hardware ids, and only infos
 * that match no device are tracked. Once IDeviceSource.Start has taken the first snapshots, each
 * change notification restarts a 500 ms one-shot timer; when it fires, a task rescans and compares
 * the new lists with the stored ones under stateLock. The differences are queued, and one
 * background thread raises the events outside the lock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32.SafeHandles;

#region DeviceMonitor class

    internal sealed partial class DeviceMonitor :
      IDisposable, IDeviceSource {

        public event InfoEventHandler InfoRemoved;
        public event InfoEventHandler InfoAdded;
        public event DeviceEventHandler DeviceRemoved;
        public event DeviceEventHandler DeviceAdded;

        /// <summary>
        /// Static cache of the HID interface class GUID, shared by all monitors; Guid.Empty means
        /// GetHidGuid has not fetched it yet.
        /// </summary>
        private static Guid hidGuid = Guid.Empty;
        private NotificationWindowHost watcher;
        /// <summary>
        /// Infos from the last scan that match no device in currentDevices; they are read and
        /// replaced only while stateLock is held.
        /// </summary>
        private List<PackageKey> currentInfos;
        /// <summary>
        /// Device snapshot from the last scan, with a removal watch open on each; it is null until
        /// IDeviceSource.Start and is guarded by stateLock.
        /// </summary>
        private List<DevicePathReader> currentDevices;
        private readonly Object stateLock = new Object();
        /// <summary>
        /// Guards only debounceDelay; the timer is rearmed without it.
        /// </summary>
        private readonly Object timerLock = new Object();
        /// <summary>
        /// One-shot timer that every change notification rearms; IDeviceSource.Start creates it
        /// disabled.
        /// </summary>
        private System.Threading.Timer debounceTimer;
        private int debounceDelay = 0;
        /// <summary>
        /// Carries changes from the scanning threads to PumpEvents, so handlers run on one thread,
        /// outside stateLock, in the order the changes were queued.
        /// </summary>
        private readonly BlockingCollection<ChangeEvent> eventQueue = new BlockingCollection<ChangeEvent>();

        /// <summary>
        /// Private class to wrap the information we want to send to async
        /// subscribers.
        /// We only ever fill in the appropriate bits and will treat the rest as null
        /// </summary>
        private sealed class ChangeEvent  {

            /// <summary>
            /// Each Enqueue method sets exactly one of these four, so PumpEvents raises one event
            /// per queued item.
            /// </summary>
            private DevicePathReader addedDevice;
            private DevicePathReader removedDevice;
            private PackageKey addedInfo;
            private PackageKey removedInfo;

            public DevicePathReader AddedDevice
            {
                get { return addedDevice; }
                set { addedDevice = value; }
            }

            public DevicePathReader RemovedDevice
            {
                get { return removedDevice; }
                set { removedDevice = value; }
            }

            public PackageKey AddedInfo
            {
                get { return addedInfo; }
                set { addedInfo = value; }
            }

            public PackageKey RemovedInfo
            {
                get { return removedInfo; }
                set { removedInfo = value; }
            }
        }

        #region Public API methods
        public DeviceMonitor()
        {
        }

        /// <summary>
        /// Only IDeviceSource.Start sets the fields checked here, so a monitor that was never
        /// started is disposed without touching anything.
        /// </summary>
        public void Dispose()
        {
            if (watcher != null) {
                watcher.Dispose();
            }
            if (debounceTimer != null) {
                debounceTimer.Dispose();
            }
            if (currentDevices != null) {
                foreach (var dev in currentDevices) {
                    dev.Dispose();
                }
                currentDevices.Clear();
            }
        }

        /// <summary>
        /// Returns the infos of the vendor's USB devices.
        /// </summary>
        public ReadOnlyCollection<PackageKey> Start
        {
            get
            {
                // Each read rescans and nothing is cached; 2830 is the same vendor id that
                // LoadDevicesWithRetry uses to filter HID interfaces.
                return EnumerateInfos(2830);
            }
        }

        /// <summary>
        /// Returns the enumerated infos that belong to none of the devices.
        /// </summary>
        /// <returns></returns>
        public ReadOnlyCollection<PackageKey> FindNewInfos
        {
            // Builds its own device list without removal watches, so it neither reads nor changes
            // currentDevices and takes no lock.
            get
            {
                // refresh first
                List<DevicePathReader> devs = BuildDevices(false);
                ReadOnlyCollection<PackageKey> hidTDevices = Start;
                List<PackageKey> std = new List<PackageKey>();
                foreach (var hidD in hidTDevices) {
                    var settdev = devs.Find(x => BelongsToDevice(x, hidD));
                    if (settdev == null) {
                        std.Add(hidD);
                    }
                }
                return new ReadOnlyCollection<PackageKey>(std);
            }
        }

        /// <summary>
        /// Returns all devices
        /// </summary>
        /// <returns></returns>
        public ReadOnlyCollection<DevicePathReader> Devices
        {
            get
            {
                // Each read rescans and returns new readers without removal watches, separate from
                // the monitored snapshot in currentDevices.
                var devs = BuildDevices(false);
                return new ReadOnlyCollection<DevicePathReader>(devs);
            }
        }
        #endregion

        #region Device source methods

        /// <summary>
        /// Takes the first snapshots, opening a removal watch on each device, then starts the
        /// change window, the debounce timer and the thread that raises the queued events.
        /// </summary>
        void IDeviceSource.Start()
        {
            // RemoveDevice takes the same lock, so a removal reported on another thread while the
            // snapshot is built waits until currentDevices is set.
            lock (stateLock) {
                currentDevices = BuildDevices(true);
                // Start here is the property, not this method: it runs a fresh info scan.
                currentInfos = Start.Where(info => !currentDevices.Any(dev => BelongsToDevice(dev, info))).ToList();
            }
            // The timer is created before the window host subscribes, so it already exists when
            // the first notification arrives; Timeout.Infinite for both values keeps it disabled
            // until OnChangeNotified arms it.
            debounceTimer = new System.Threading.Timer(state => OnDebounceElapsed(this, EventArgs.Empty), null, Timeout.Infinite, Timeout.Infinite);
            watcher = new NotificationWindowHost(GetHidGuid());
            watcher.Changed += OnChangeNotified;
            // A background thread, so the process can exit while PumpEvents is blocked in Take.
            var pump = new Thread(PumpEvents);
            pump.IsBackground = true;
            pump.Start();
        }

        /// <summary>
        /// Handlers added here are called on the pump thread, not on the caller's thread.
        /// </summary>
        public void AddDeviceAddedHandler(DeviceEventHandler handler)
        {
            DeviceAdded += handler;
        }

        public void RemoveDeviceAddedHandler(DeviceEventHandler handler)
        {
            DeviceAdded -= handler;
        }

        public void AddDeviceRemovedHandler(DeviceEventHandler handler)
        {
            DeviceRemoved += handler;
        }

        public void RemoveDeviceRemovedHandler(DeviceEventHandler handler)
        {
            DeviceRemoved -= handler;
        }
        #endregion

        #region internal HID methods
        
        /// <summary>
        /// Groups the scanned interfaces into devices. For example, two interfaces with equal
        /// vendor id, product id and serial become one DevicePathReader holding both entries; when
        /// subscribe is true, a removal watch is opened on each new device.
        /// </summary>
        private List<DevicePathReader> BuildDevices(bool subscribe)
        {
            var devices = new List<DevicePathReader>();
            var allHidDevs = LoadDevicesWithRetry();

            foreach (var hidDevice in allHidDevs) {
                var isNextDeviceIsAlreadyRegistered = false;
                foreach (var dev in devices) {
                    // Linear scan of the groups built so far; the first group that matches takes
                    // the interface and the search stops.
                    if (dev.Entries().Find(x => IsSameDevice(x, hidDevice)) != null) {
                        isNextDeviceIsAlreadyRegistered = true;
                        dev.AddEntry(hidDevice);
                        break;
                    }
                }
                if (!isNextDeviceIsAlreadyRegistered) {
                    // A new device takes its fields from the interface that opens its group; later
                    // interfaces only add entries to it.
                    var telephonyDevice = new DevicePathReader(hidDevice.Order(), hidDevice.Index(), hidDevice.Title(), hidDevice.Version(), hidDevice.Author(), hidDevice.Source());
                    telephonyDevice.AddEntry(hidDevice);
                    devices.Add(telephonyDevice);
                    // A watch is opened once per device, not once per interface, and RemoveDevice
                    // is its failure callback.
                    if (subscribe) {
                        telephonyDevice.OpenDeviceStream(RemoveDevice);
                    }
                }
            }
            return devices;
        }

        /// <summary>
        /// Lists the infos in the device set whose upper-cased hardware id starts with either of
        /// two prefixes, one of them built from vendorId, and contains no excluded string. Each
        /// info gets its product id, a description and its instance id.
        /// </summary>
        public ReadOnlyCollection<PackageKey> EnumerateInfos(int vendorId)
        {
            var infos = new List<PackageKey>();
            string vendorPattern = string.Format(ResourceStrings.vi(83578756), vendorId);
            NativeMethods2.DeviceInterfaceData deviceData = default(NativeMethods2.DeviceInterfaceData);
            deviceData.cbSize = Marshal.SizeOf(deviceData);
            IntPtr deviceInfoSet = NativeMethods2.SetupDiGetClassDevs(0, ResourceStrings.vi(83578849), IntPtr.Zero, 6);
            // An invalid set handle (-1) yields an empty list instead of an exception.
            if (deviceInfoSet.ToInt64() == -1L) {
                return new ReadOnlyCollection<PackageKey>(infos);
            }
            // One 2048-byte buffer serves both registry reads for every device and is freed after
            // the loop.
            IntPtr buffer = Marshal.AllocHGlobal(2048);
            // SetupDiEnumDeviceInfo returns false past the last device, which ends the loop.
            for (int index = 0; NativeMethods2.SetupDiEnumDeviceInfo(deviceInfoSet, index, ref deviceData); index++) {
                int propertyType = 1;
                int requiredSize = 0;
                if (NativeMethods2.SetupDiGetDeviceRegistryProperty(deviceInfoSet, ref deviceData, 1, ref propertyType, buffer, 2048, ref requiredSize)) {
                    // PtrToStringAuto stops at the first null character, so only the first string
                    // in the buffer is matched.
                    string hardwareId = Marshal.PtrToStringAuto(buffer);
                    if (hardwareId != null) {
                        // Upper-cased with the invariant culture so the prefix tests do not depend
                        // on the user's locale.
                        hardwareId = hardwareId.ToUpper(CultureInfo.InvariantCulture);
                        if (hardwareId.StartsWith(vendorPattern) || hardwareId.StartsWith(ResourceStrings.vi(83578879))) {
                            if (!hardwareId.Contains(ResourceStrings.vi(83575457))) {
                                // If the product part cannot be cut out or parsed, an exception is
                                // thrown and the catch below skips only that device.
                                try {
                                    // Example: if the marker is found at index 17, characters 21
                                    // to 24 are taken, and "1A2B" parses as hex to 6699.
                                    string text = hardwareId.Substring(hardwareId.IndexOf(ResourceStrings.vi(83578843), StringComparison.InvariantCulture) + 4, 4);
                                    int productId = int.Parse(text, NumberStyles.AllowHexSpecifier);
                                    // The second property read replaces text; if it fails, a fixed
                                    // string is used, so every info gets a description.
                                    if (NativeMethods2.SetupDiGetDeviceRegistryProperty(deviceInfoSet, ref deviceData, 0, ref propertyType, buffer, 2048, ref requiredSize)) {
                                        text = Marshal.PtrToStringAuto(buffer);
                                    } else {
                                        text = ResourceStrings.vi(83578832);
                                    }
                                    string instanceId = string.Empty;
                                    StringBuilder builder = new StringBuilder(2048);
                                    // If the instance id cannot be read, the info is still added
                                    // with an empty instance id.
                                    if (NativeMethods2.SetupDiGetDeviceInstanceId(deviceInfoSet, ref deviceData, builder, 2048, out requiredSize)) {
                                        instanceId = builder.ToString();
                                    }
                                    infos.Add(new PackageKey(vendorId, productId, text, instanceId));
                                } catch (Exception) {
                                }
                            }
                        }
                    }
                }
            }
            Marshal.FreeHGlobal(buffer);
            NativeMethods2.SetupDiDestroyDeviceInfoList(deviceInfoSet);
            return new ReadOnlyCollection<PackageKey>(infos);
        }

        /// <summary>
        /// Lists every HID interface of the vendor's devices. While device installations are
        /// pending it waits, up to ten times 200 ms, so a device being installed is seen whole.
        /// </summary>
        private List<PluginEntry> LoadDevicesWithRetry()
        {
            // If installations stay pending, the scan starts anyway after the tenth 200 ms wait,
            // about two seconds in.
            for (int attempt = 0; attempt < 10 && IsTimeout(); attempt++) {
                Thread.Sleep(200);
            }
            var entries = new List<PluginEntry>();
            Guid guid = GetHidGuid();
            // Flag 0x12 is DIGCF_PRESENT | DIGCF_DEVICEINTERFACE.
            IntPtr deviceInfoSet = NativeMethods2.SetupDiGetClassDevs(ref guid, null, IntPtr.Zero, 0x12);
            if (deviceInfoSet.ToInt64() == -1L) {
                return entries;
            }
            NativeMethods2.InterfaceData interfaceData = default(NativeMethods2.InterfaceData);
            interfaceData.cbSize = Marshal.SizeOf(interfaceData);
            // One detail buffer is reused for every interface; the finally block frees it and the
            // device info set even if a read throws.
            IntPtr detail = Marshal.AllocHGlobal(2048);
            try {
                for (int index = 0; NativeMethods2.SetupDiEnumDeviceInterfaces(deviceInfoSet, IntPtr.Zero, ref guid, index, ref interfaceData); index++) {
                    int requiredSize = 0;
                    // The detail's cbSize is 8 in a 64-bit process and 6 in a 32-bit one; the path
                    // follows it at offset 4.
                    Marshal.WriteInt32(detail, IntPtr.Size == 8 ? 8 : 4 + Marshal.SystemDefaultCharSize);
                    if (NativeMethods2.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref interfaceData, detail, 2048, ref requiredSize, IntPtr.Zero)) {
                        PluginEntry entry = ReadEntry(Marshal.PtrToStringAuto(IntPtr.Add(detail, 4)));
                        // A null entry is dropped here, as is any entry whose vendor id is not
                        // 2830.
                        if (entry != null && entry.Order() == 2830) {
                            entries.Add(entry);
                        }
                    }
                }
            } finally {
                Marshal.FreeHGlobal(detail);
                NativeMethods2.SetupDiDestroyDeviceInfoList(deviceInfoSet);
            }
            return entries;
        }

        /// <summary>
        /// Reads one HID interface, opened without read or write access so that interfaces held
        /// by the system (keyboards) can be read too: ids, version, strings and the top-level
        /// usage page. Null when it cannot be read.
        /// </summary>
        private static PluginEntry ReadEntry(string path)
        {
            // The using block closes the handle on every path, including the early null return.
            using (SafeFileHandle handle = HidNative.CreateFile(path, 0, 3, IntPtr.Zero, 3, 0, IntPtr.Zero)) {
                HidNative.HidAttributes attributes = default(HidNative.HidAttributes);
                attributes.size = Marshal.SizeOf(attributes);
                IntPtr preparsedData;
                if (handle.IsInvalid || !HidNative.HidD_GetAttributes(handle, ref attributes) || !HidNative.HidD_GetPreparsedData(handle, out preparsedData)) {
                    return null;
                }
                HidNative.HidCaps caps;
                HidNative.HidP_GetCaps(preparsedData, out caps);
                // The preparsed data is freed as soon as the caps are read, because nothing later
                // needs it.
                HidNative.HidD_FreePreparsedData(preparsedData);
                var entry = new PluginEntry();
                // The attribute ids are declared signed, so they go through ushort to keep product
                // ids above 0x7FFF positive.
                entry.Order((ushort)attributes.vendorId);
                entry.Index((ushort)attributes.productId);
                // The high byte is the major version and the low byte the minor: 0x0105 gives 1.5,
                // and 0x8001 gives 128.1 because of the ushort cast.
                entry.Version(new Version((ushort)attributes.versionNumber >> 8, attributes.versionNumber & 0xFF));
                entry.Title(ReadString(handle, NativeMethods2.HidD_GetProductString));
                entry.Description(ReadString(handle, NativeMethods2.HidD_GetManufacturerString));
                entry.Author(ReadString(handle, NativeMethods2.HidD_GetSerialNumberString));
                // Of the caps, only the usage page of the top-level collection is kept.
                entry.Kind(caps.usagePage);
                entry.Key(path);
                entry.Source(path);
                return entry;
            }
        }

        /// <summary>
        /// Runs one HidD string query. A failed query yields an empty string, never null, so two
        /// interfaces without a serial compare equal in IsSameDevice.
        /// </summary>
        private static string ReadString(SafeFileHandle handle, Func<SafeFileHandle, StringBuilder, int, bool> query)
        {
            // HID strings hold at most 126 wide characters; the length is in bytes.
            var text = new StringBuilder(127);
            // 254 bytes is 127 UTF-16 units, which is 126 characters plus the terminator and
            // matches the builder's capacity of 127.
            return query(handle, text, 254) ? text.ToString() : string.Empty;
        }

        /// <summary>
        /// Interfaces are one physical device when vendor id, product id and serial number agree.
        /// </summary>
        private static bool IsSameDevice(PluginEntry first, PluginEntry second)
        {
            return first.Order() == second.Order() && first.Index() == second.Index() && string.Equals(first.Author(), second.Author(), StringComparison.Ordinal);
        }

        /// <summary>
        /// A USB info belongs to a device with the same ids whose serial number, when it has one,
        /// ends the info's instance id.
        /// </summary>
        private static bool BelongsToDevice(DevicePathReader device, PackageKey info)
        {
            // A device with an empty Label matches every info whose Major and Minor equal its Size
            // and Priority; with a Label, the info's Key must also end with it, ignoring case.
            return device.Size() == info.Major() && device.Priority() == info.Minor()
                && (string.IsNullOrEmpty(device.Label()) || info.Key().EndsWith(device.Label(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Called when the removal watch of a device fails: the device leaves the snapshot, so no
        /// later rescan reports it again, and its removal is queued.
        /// </summary>
        private void RemoveDevice(DevicePathReader device)
        {
            // Remove returns false when the device is no longer in currentDevices, or when the
            // snapshot is still null, and then nothing is queued, so one removal is not reported
            // twice.
            lock (stateLock) {
                if (currentDevices != null && currentDevices.Remove(device)) {
                    EnqueueDeviceRemoved(device);
                }
            }
        }

        public static bool IsTimeout()
        {
            // A zero timeout makes this a poll that does not block.
            return NativeMethods2.WaitForChange(0) == 258;
        }

        private static Guid GetHidGuid()
        {
            if (hidGuid.Equals(Guid.Empty)) {
                NativeMethods2.HidD_GetHidGuid(ref hidGuid);
            }
            return hidGuid;
        }
        #endregion
        #region Internal Events methods Callbacks and ProcessMessage

        /// <summary>
        /// Each call pushes the deadline back: notifications at 0, 300 and 600 ms lead to a single
        /// rescan at about 1100 ms.
        /// </summary>
        private void OnChangeNotified(object sender, EventArgs e)
        {
            lock (timerLock) {
                debounceDelay = 20;
            }
            debounceTimer.Change(500, Timeout.Infinite);
        }

        private void OnDebounceElapsed(object sender, EventArgs e)
        {
            // The rescan runs on a task so the timer callback returns at once; rescans that
            // overlap wait for each other on stateLock.
            System.Threading.Tasks.Task.Factory.StartNew(ScheduleRescan);
        }

        private void ScheduleRescan()
        {
            RaiseChanges();
        }

        /// <summary>
        /// Rescans and compares under stateLock, devices first and infos second. Each part runs
        /// only when one of its events has a subscriber, so with no device handlers currentDevices
        /// is left unchanged.
        /// </summary>
        private void RaiseChanges()
        {
            lock (stateLock) {
                List<DevicePathReader> devices = null;
                if (DeviceRemoved != null || DeviceAdded != null) {
                    var goneDevices = new List<DevicePathReader>();
                    var newDevices = new List<DevicePathReader>();
                    devices = BuildDevices(false);
                    // Except matches old and new entries by DevicePathReader's equality, so what
                    // counts as the same device depends on that type.
                    goneDevices.AddRange(currentDevices.Except(devices));
                    foreach (var dev in devices.Except(currentDevices)) {
                        // Removal watches are opened only for the devices that the comparison
                        // finds new.
                        dev.OpenDeviceStream(RemoveDevice);
                        newDevices.Add(dev);
                    }
                    // The snapshot is swapped before the events are queued, with removals queued
                    // before additions, so PumpEvents raises them in that order.
                    currentDevices = devices;
                    goneDevices.ForEach(EnqueueDeviceRemoved);
                    newDevices.ForEach(EnqueueDeviceAdded);
                }
                if (InfoRemoved != null || InfoAdded != null) {
                    var goneInfos = new List<PackageKey>();
                    var newInfos = new List<PackageKey>();
                    // Reuses the device scan above when it ran, so one rescan reads the HID
                    // interfaces at most once.
                    if (devices == null) {
                        devices = BuildDevices(false);
                    }
                    ReadOnlyCollection<PackageKey> allInfos = Start;
                    var freeInfos = new List<PackageKey>();
                    foreach (var info in allInfos) {
                        if (!devices.Any(dev => BelongsToDevice(dev, info))) {
                            freeInfos.Add(info);
                        }
                    }
                    // Example: with currentInfos {A, B} and freeInfos {B, C}, A is reported
                    // removed, C added, and currentInfos becomes {B, C}.
                    goneInfos.AddRange(currentInfos.Except(freeInfos));
                    newInfos.AddRange(freeInfos.Except(currentInfos));
                    currentInfos = freeInfos;
                    goneInfos.ForEach(EnqueueInfoRemoved);
                    newInfos.ForEach(EnqueueInfoAdded);
                }
            }
        }

        private void PumpEvents()
        {
            // Runs as long as the process does; Take blocks while the queue is empty.
            while (true) {
                var writeState = eventQueue.Take();

                // Subscribers are checked when an item is taken, not when it was queued, so a
                // handler removed in between misses it.
                if (writeState.AddedDevice != null && DeviceAdded != null) {
                    DeviceAdded(writeState.AddedDevice);
                }
                if (writeState.RemovedDevice != null && DeviceRemoved != null) {
                    DeviceRemoved(writeState.RemovedDevice);
                }
                if (writeState.AddedInfo != null && InfoAdded != null) {
                    InfoAdded(writeState.AddedInfo);
                }
                if (writeState.RemovedInfo != null) {
                    if (InfoRemoved != null) {
                        InfoRemoved(writeState.RemovedInfo);
                    }
                }
            }
        }

        /// <summary>
        /// The Enqueue methods are called with stateLock held; Add on this unbounded queue does not
        /// block.
        /// </summary>
        private void EnqueueDeviceAdded(DevicePathReader device)
        {
            ChangeEvent writeInfo = new ChangeEvent();
            writeInfo.AddedDevice = device;
            eventQueue.Add(writeInfo);
        }
        private void EnqueueDeviceRemoved(DevicePathReader device)
        {
            ChangeEvent writeInfo = new ChangeEvent();
            writeInfo.RemovedDevice = device;
            eventQueue.Add(writeInfo);
        }
        private void EnqueueInfoAdded(PackageKey info)
        {
            ChangeEvent writeInfo = new ChangeEvent();
            writeInfo.AddedInfo = info;
            eventQueue.Add(writeInfo);
        }
        private void EnqueueInfoRemoved(PackageKey info)
        {
            ChangeEvent writeInfo = new ChangeEvent();
            writeInfo.RemovedInfo = info;
            eventQueue.Add(writeInfo);
        }

        #endregion
    }
#endregion
