/*
 * Wraps one Windows HID interface. Open takes the device path held in ProductName, reads the
 * preparsed report layout into flat lists of button items and value blocks, allocates per-report
 * buffers and starts an overlapped read loop. Each completed read passes through OnReportReceived,
 * which compares the pressed buttons with those of the previous report to raise EntryChanged, and
 * raises DataReceived for array values before the next read starts. Output items are set in
 * reusable output-report buffers and written to the stream, while feature items are read or
 * changed with HidD_GetFeature and HidD_SetFeature. stateLock guards the handle, stream and
 * preparsed data, syncRoot guards the per-report usage lists, and every item method needs Open
 * first and throws once a read failure has closed the interface for good.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32.SafeHandles;

internal sealed partial class DeviceSession : IDisposable, HidDevice {
    /// <summary>
    /// The HID parser's success status; every HidP_ call in this class is checked against it.
    /// </summary>
    private const int HidpStatusSuccess = 0x00110000;
    /// <summary>
    /// The HID parser status for unsetting a usage that is not set. The Update methods treat it as
    /// success, so clearing an already clear button does not count as a failure.
    /// </summary>
    private const int HidpStatusButtonNotPressed = unchecked((int)0xC011000F);

    /// <summary>
    /// Told through NotifyClosed when a read failure closes this interface for good.
    /// </summary>
    private readonly SessionGroup host;
    /// <summary>
    /// Guards subscriptions and the scratch arrays and lists that the read loop reuses for each
    /// report. It is separate from stateLock, so parsing a report does not block writes or Close.
    /// </summary>
    private readonly object syncRoot;
    /// <summary>
    /// Set only by OnReadFailed. Once true, Open and every item method throw DeviceClosedException,
    /// whereas a plain Close leaves it false and the interface can be opened again.
    /// </summary>
    private bool isClosed = false;
    /// <summary>
    /// Its being non-null is what IsOpen reports; it is set in Open and cleared in Close.
    /// </summary>
    private SafeFileHandle deviceHandle;
    private FileStream dataStream;
    /// <summary>
    /// Report sizes and capability counts from HidP_GetCaps, read on every parse and buffer
    /// allocation, so it is only meaningful after Open.
    /// </summary>
    private HidCapabilities settings;
    /// <summary>
    /// Preparsed data from HidD_GetPreparsedData, passed to every HidP_ call. It is IntPtr.Zero
    /// while closed and is freed in Close.
    /// </summary>
    private IntPtr contextHandle;
    /// <summary>
    /// Keyed by report id. Each buffer keeps its contents between calls, so bits that SetItemState
    /// leaves set in a report are sent again with the next write of that report.
    /// </summary>
    private readonly Dictionary<int, byte[]> inputBuffers;
    private readonly Dictionary<int, byte[]> outputBuffers;
    /// <summary>
    /// Per input report id, the usages that were active in the last parsed report. ComputeChanges
    /// compares new reports with these, and Subscribe can add entries to them.
    /// </summary>
    private readonly Dictionary<int, List<HidNative.UsageAndPage>> subscriptions;
    /// <summary>
    /// addedItems, removedItems and readBuffer are scratch storage reused for every report, so they
    /// are only valid while syncRoot is held.
    /// </summary>
    private List<HidNative.UsageAndPage> addedItems;
    private List<HidNative.UsageAndPage> removedItems;
    private HidNative.UsageAndPage[] readBuffer;
    
    /// <summary>
    /// Raised once per button item that becomes active or inactive in a parsed input report, on the
    /// read callback thread and while syncRoot is held.
    /// </summary>
    public event EventHandler<DeviceEventArgs> EntryChanged;
    /// <summary>
    /// Raised for each array-valued input block found in a report, with the block's bytes. Single
    /// values raise nothing.
    /// </summary>
    public event EventHandler<DataReceivedEventArgs> DataReceived;
    
    private string productName;
    
    public string ProductName {
        get {
            return productName;
        }
        private set {
            productName = value;
        }
    }
    
    private ushort vendorId;
    
    public ushort VendorId {
        get {
            return vendorId;
        }
        private set {
            vendorId = value;
        }
    }
    
    private string manufacturer;
    
    public string Manufacturer {
        get {
            return manufacturer;
        }
        private set {
            manufacturer = value;
        }
    }
    
    /// <summary>
    /// Open sets deviceHandle before reading the layout, and a failure there runs Close, which
    /// resets it, so IsOpen is true only for a fully opened interface.
    /// </summary>
    public bool IsOpen {
        get {
            return (deviceHandle != null);
        }
    }
    
    /// <summary>
    /// Guards deviceHandle, dataStream and contextHandle. Monitor is reentrant, so Open can call
    /// Close and StartReading while holding it.
    /// </summary>
    private readonly object stateLock = new object();
    
    private ReadOnlyCollection<LayoutPartition> inputValues;
    
    /// <summary>
    /// The layout collections stay null until the first Open and keep their values after Close. The
    /// IsOpen checks in the item methods keep them from being read in either state.
    /// </summary>
    public ReadOnlyCollection<LayoutPartition> InputValues {
        get {
            return inputValues;
        }
        private set {
            inputValues = value;
        }
    }
    
    private ReadOnlyCollection<LayoutPartition> outputValues;
    
    public ReadOnlyCollection<LayoutPartition> OutputValues {
        get {
            return outputValues;
        }
        private set {
            outputValues = value;
        }
    }
    
    private ReadOnlyCollection<GeometryBlock> inputReports;
    
    public ReadOnlyCollection<GeometryBlock> InputReports {
        get {
            return inputReports;
        }
        private set {
            inputReports = value;
        }
    }
    
    private ReadOnlyCollection<GeometryBlock> outputReports;
    
    public ReadOnlyCollection<GeometryBlock> OutputReports {
        get {
            return outputReports;
        }
        private set {
            outputReports = value;
        }
    }
    
    private ReadOnlyCollection<LayoutPartition> featureValues;
    
    public ReadOnlyCollection<LayoutPartition> FeatureValues {
        get {
            return featureValues;
        }
        private set {
            featureValues = value;
        }
    }
    
    private ReadOnlyCollection<GeometryBlock> featureReports;
    
    public ReadOnlyCollection<GeometryBlock> FeatureReports {
        get {
            return featureReports;
        }
        private set {
            featureReports = value;
        }
    }
    
    /// <summary>
    /// Only stores identity and allocates the dictionaries; nothing touches the device until Open
    /// or ProbeDeviceType.
    /// </summary>
    public DeviceSession(PluginEntry entry, SessionGroup group)
    {
        this.host = group;
        this.VendorId = ((ushort)(entry.Kind()));
        this.Manufacturer = entry.Description();
        // ProductName is the string that Open and ProbeDeviceType pass to CreateFile as the device
        // path.
        this.ProductName = entry.Key();
        this.contextHandle = IntPtr.Zero;
        this.syncRoot = new object();
        this.inputBuffers = new Dictionary<int, byte[]>();
        this.outputBuffers = new Dictionary<int, byte[]>();
        this.subscriptions = new Dictionary<int, List<HidNative.UsageAndPage>>();
    }
    
    /// <summary>
    /// Looks the pair up in the layout read by Open, not on the device: button items for
    /// MediaKind.Usage and value blocks otherwise.
    /// </summary>
    public bool ContainsItem(int usagePage, int usageId, MediaKind kind, ItemGroup group)
    {
        if (isClosed)
        {
            throw new DeviceClosedException();
        }
        if ((!this.IsOpen))
        {
            throw new InvalidOperationException(ResourceStrings.vi(83578603));
        }
        switch (group)
        {
            case ItemGroup.Input:
                if ((kind == MediaKind.Usage))
                {
                    return (null != (this.InputValues.FirstOrDefault(ln => ((ln.UsagePage == usagePage) && (ln.Usage == usageId)))));
                }
                else
                {
                    return (null != (this.InputReports.FirstOrDefault(ln => ((ln.UsagePage == usagePage) && (ln.Usage == usageId)))));
                }
            case ItemGroup.Output:
                if ((kind == MediaKind.Usage))
                {
                    return (null != (this.OutputValues.FirstOrDefault(ln => ((ln.UsagePage == usagePage) && (ln.Usage == usageId)))));
                }
                else
                {
                    return (null != (this.OutputReports.FirstOrDefault(ln => ((ln.UsagePage == usagePage) && (ln.Usage == usageId)))));
                }
            case ItemGroup.Feature:
                if ((kind == MediaKind.Usage))
                {
                    return (null != (this.FeatureValues.FirstOrDefault(ln => ((ln.UsagePage == usagePage) && (ln.Usage == usageId)))));
                }
                else
                {
                    // Feature value blocks are not searched, so this combination always answers
                    // false.
                    return false;
                }
            default:
                return false;
        }
    }
    
    /// <summary>
    /// Returns the matched item's IsToggle flag, which ReadButtonCaps takes from the caps' absolute
    /// bit. It is not a state read from the device, and the Feature group or an unknown pair gives
    /// false.
    /// </summary>
    public bool IsItemSet(int usagePage, int usageId, ItemGroup group)
    {
        if (isClosed)
        {
            throw new DeviceClosedException();
        }
        if ((!this.IsOpen))
        {
            throw new InvalidOperationException(ResourceStrings.vi(83578603));
        }
        LayoutPartition isInput = null;
        switch (group)
        {
            case ItemGroup.Input:
                isInput = this.InputValues.FirstOrDefault(ln => ((ln.UsagePage == usagePage) && (ln.Usage == usageId)));
                break;
            case ItemGroup.Output:
                isInput = this.OutputValues.FirstOrDefault(ln => ((ln.UsagePage == usagePage) && (ln.Usage == usageId)));
                break;
        }
        return ((null != isInput) && isInput.IsToggle);
    }
    
    /// <summary>
    /// Sets or clears one button usage in the kept output-report buffer and writes the whole
    /// report. For a non-toggle item a set bit is cleared again in the buffer after the write, so
    /// it goes out once as a press and is not repeated by later writes of that report.
    /// </summary>
    public void SetItemState(int usagePage, int usageId, bool state)
    {
        if (isClosed)
        {
            throw new DeviceClosedException();
        }
        if ((!this.IsOpen))
        {
            throw new InvalidOperationException(ResourceStrings.vi(83578603));
        }
        LayoutPartition inputReport = this.OutputValues.FirstOrDefault(ln => ((ln.UsagePage == usagePage) && (ln.Usage == usageId)));
        if ((null == inputReport))
        {
            throw new ArgumentException(ResourceStrings.vi(83578570));
        }
        byte[] buffer;
        // The output-report buffers live in inputBuffers, keyed by the report ids Open collected
        // from OutputValues and OutputReports.
        if ((false == this.inputBuffers.TryGetValue(inputReport.ReportId, out buffer)))
        {
            throw new ArgumentException(ResourceStrings.vi(83578578));
        }
        // The result of the parser call is not checked here, so the report is written whether or
        // not the bit changed.
        this.UpdateItemValue(usagePage, usageId, state, buffer);
        this.WriteReport(inputReport.ReportId, buffer);
        if ((false == inputReport.IsToggle))
        {
            if (state)
            {
                this.UpdateItemValue(usagePage, usageId, false, buffer);
            }
        }
    }
    
    /// <summary>
    /// Sends data to an output value block in pieces of ValueLength bytes, one report write per
    /// piece. For example, with ValueLength 4 and 10 data bytes, copiedBytes goes 0, 4, 8, 12,
    /// giving three writes, the last padded with two zero bytes; empty data writes nothing.
    /// </summary>
    public void WriteItemValue(int usagePage, int usageId, byte[] data)
    {
        if (this.isClosed)
        {
            throw new DeviceClosedException();
        }
        if ((false == this.IsOpen))
        {
            throw new InvalidOperationException(ResourceStrings.vi(83578603));
        }
        GeometryBlock featureReport = this.OutputReports.FirstOrDefault(ln => ((ln.UsagePage == usagePage) && (ln.Usage == usageId)));
        if ((null == featureReport))
        {
            throw new ArgumentException(ResourceStrings.vi(83578570));
        }
        byte[] buffer;
        if ((false == this.inputBuffers.TryGetValue(featureReport.ReportId, out buffer)))
        {
            throw new ArgumentException(ResourceStrings.vi(83578578));
        }
        int copiedBytes = 0;
        byte[] copyBuffer = new byte[featureReport.ValueLength];
        while ((copiedBytes < data.Length))
        {
            // Zeroing the piece first is what pads the final short piece.
            System.Array.Clear(copyBuffer, 0, copyBuffer.Length);
            System.Array.Copy(data, copiedBytes, copyBuffer, 0, Math.Min(copyBuffer.Length, (data.Length - copiedBytes)));
            // The whole report buffer is cleared for each piece, so any button bits previously
            // kept in this report are not sent along with the value.
            System.Array.Clear(buffer, 0, buffer.Length);
            // Any status other than success stops the loop with an ApplicationException, after the
            // earlier pieces have already been written.
            int hidP_SetUsageValueError = HidNative.HidP_SetUsageValueArray(HidNative.PreparsedDataHandle.Output, ((ushort)(usagePage)), 0, ((ushort)(usageId)), copyBuffer, ((short)(copyBuffer.Length)), this.contextHandle, buffer, buffer.Length);
            if ((HidpStatusSuccess != hidP_SetUsageValueError))
            {
                throw new ApplicationException(ResourceStrings.vi(83578170));
            }
            this.WriteReport(featureReport.ReportId, buffer);
            copiedBytes = (copiedBytes + copyBuffer.Length);
        }
    }
    
    /// <summary>
    /// Reads the current feature report from the device and asks the parser which buttons it has
    /// set, returning true if the requested pair is among them. A parser failure gives false, while
    /// a failed device read throws.
    /// </summary>
    public bool GetFeatureState(int usagePage, int usageId)
    {
        if (isClosed)
        {
            throw new DeviceClosedException();
        }
        if ((!this.IsOpen))
        {
            throw new InvalidOperationException(ResourceStrings.vi(83578603));
        }
        LayoutPartition outputReport = this.FeatureValues.FirstOrDefault(ln => ((ln.UsagePage == usagePage) && (ln.Usage == usageId)));
        if ((null == outputReport))
        {
            throw new ArgumentException(ResourceStrings.vi(83578570));
        }
        byte[] buffer;
        if ((false == this.outputBuffers.TryGetValue(outputReport.ReportId, out buffer)))
        {
            throw new ArgumentException(ResourceStrings.vi(83578578));
        }
        // Byte 0 carries the report id, which HidD_GetFeature uses to pick the report to fill.
        System.Array.Clear(buffer, 0, buffer.Length);
        buffer[0] = outputReport.ReportId;
        if ((false == HidNative.HidD_GetFeature(this.deviceHandle, buffer, buffer.Length)))
        {
            throw new ApplicationException(ResourceStrings.vi(83578141));
        }
        int usagesLength = this.settings.GetFeatureButtonCapsCount();
        HidNative.UsageAndPage[] usages = new HidNative.UsageAndPage[this.settings.GetFeatureButtonCapsCount()];
        // usagesLength goes in as the array's capacity and comes back as the number of usages
        // found, so only that many entries are scanned below.
        int r = HidNative.HidP_GetUsagesEx(HidNative.PreparsedDataHandle.Feature, 0, usages, ref usagesLength, this.contextHandle, buffer, this.settings.GetFeatureReportByteLength());
        if ((HidpStatusSuccess == r))
        {
            for (int count = 0; (count < usagesLength); count = (count + 1))
            {
                // Throughout this class the struct's usage field is matched against the usage page
                // and its usagePage field against the usage id. Subscribe and OnReportReceived
                // store and compare them the same way.
                if (((usages[count].usage == usagePage) && (usages[count].usagePage == usageId)))
                {
                    return true;
                }
            }
        }
        return false;
    }
    
    /// <summary>
    /// Read-modify-write of a feature report: the current report is fetched first, so other bits
    /// the device reports are kept, then the one usage is set or cleared and the report is sent
    /// back.
    /// </summary>
    public void SetReportState(int usagePage, int usageId, bool state)
    {
        if (isClosed)
        {
            throw new DeviceClosedException();
        }
        if ((!this.IsOpen))
        {
            throw new InvalidOperationException(ResourceStrings.vi(83578603));
        }
        LayoutPartition outputReport = this.FeatureValues.FirstOrDefault(ln => ((ln.UsagePage == usagePage) && (ln.Usage == usageId)));
        if ((null == outputReport))
        {
            throw new ArgumentException(ResourceStrings.vi(83578570));
        }
        byte[] buffer;
        if ((false == this.outputBuffers.TryGetValue(outputReport.ReportId, out buffer)))
        {
            throw new ArgumentException(ResourceStrings.vi(83578578));
        }
        System.Array.Clear(buffer, 0, buffer.Length);
        buffer[0] = outputReport.ReportId;
        if (HidNative.HidD_GetFeature(this.deviceHandle, buffer, buffer.Length))
        {
            // The parser result is not checked, so the report is written back even if the usage
            // was not changed.
            this.UpdateFeatureValue(usagePage, usageId, state, buffer);
            if ((false == HidNative.HidD_SetFeature(this.deviceHandle, buffer, buffer.Length)))
            {
                throw new ApplicationException(ResourceStrings.vi(83578232));
            }
        }
        else
        {
            throw new ApplicationException(ResourceStrings.vi(83578141));
        }
    }
    
    /// <summary>
    /// Adds an input button to the active list of its report, so it counts as already active when
    /// the next report is compared and raises no added event then. That report's parse replaces the
    /// list with the usages it actually contains. Unknown pairs and duplicates are ignored.
    /// </summary>
    public void Subscribe(int usagePage, int usageId)
    {
        if (isClosed)
        {
            throw new DeviceClosedException();
        }
        if ((false == this.IsOpen))
        {
            throw new InvalidOperationException(ResourceStrings.vi(83578603));
        }
        LayoutPartition inputReport = this.InputValues.FirstOrDefault(ln => ((ln.UsagePage == usagePage) && (ln.Usage == usageId)));
        if ((null == inputReport))
        {
            return;
        }
        bool lockWasTaken = false;
        try
        {
            Monitor.Enter(this.syncRoot, ref lockWasTaken);
            // Open creates a list for every input report id, so for an item found in InputValues
            // this lookup succeeds whenever the interface is open.
            if (this.subscriptions.ContainsKey(inputReport.ReportId))
            {
                List<HidNative.UsageAndPage> usages = this.subscriptions[inputReport.ReportId];
                foreach (HidNative.UsageAndPage usage in usages)
                {
                    if (((usage.usage == usagePage) && (usage.usagePage == usageId)))
                    {
                        return;
                    }
                }
                // Stored in the same crossed field order that ComputeChanges compares against.
                HidNative.UsageAndPage newUsage = new HidNative.UsageAndPage();
                newUsage.usage = inputReport.UsagePage;
                newUsage.usagePage = inputReport.Usage;
                usages.Add(newUsage);
            }
        }
        finally
        {
            if (lockWasTaken)
            {
                Monitor.Exit(this.syncRoot);
            }
        }
    }
    
    /// <summary>
    /// Opens the path on its own without overlapped I/O, independent of Open and of IsOpen. It
    /// reads the indexed string 33 and checks whether it starts with a resource string; an invalid
    /// handle or a failed read gives false.
    /// </summary>
    public bool ProbeDeviceType()
    {
        bool isFenlarioDevice = false;
        SafeFileHandle fileHandle = HidNative.CreateFile(this.ProductName, 3221225472, 3, IntPtr.Zero, 3, 0, IntPtr.Zero);
        if (fileHandle.IsInvalid)
        {
            return false;
        }
        // 128 bytes of unmanaged memory receive the string; it is freed below on both paths.
        IntPtr buffer = Marshal.AllocHGlobal(128);
        if (HidNative.HidD_GetIndexedString(fileHandle, 33, buffer, 128))
        {
            // PtrToStringAuto reads up to the first null character, as Unicode on Windows.
            string manufacturer = Marshal.PtrToStringAuto(buffer);
            if ((false == string.IsNullOrEmpty(manufacturer)))
            {
                isFenlarioDevice = manufacturer.StartsWith(ResourceStrings.vi(83578262));
            }
        }
        Marshal.FreeHGlobal(buffer);
        fileHandle.Close();
        fileHandle.Dispose();
        return isFenlarioDevice;
    }
    
    /// <summary>
    /// Releases the preparsed data, the stream and the handle, in that order, under stateLock.
    /// Closing the stream ends the pending read, whose completion then finds dataStream null.
    /// isClosed is not set here, so Open may be called again later.
    /// </summary>
    public void Close()
    {
        bool lockWasTaken = false;
        try
        {
            Monitor.Enter(this.stateLock, ref lockWasTaken);
            // Each resource is checked before release, so repeated calls, and the call from Open's
            // failure path, are harmless.
            if ((this.contextHandle != IntPtr.Zero))
            {
                HidNative.HidD_FreePreparsedData(this.contextHandle);
                this.contextHandle = IntPtr.Zero;
            }
            if ((null != this.dataStream))
            {
                this.dataStream.Close();
                this.dataStream.Dispose();
                this.dataStream = null;
            }
            if ((null != this.deviceHandle))
            {
                this.deviceHandle.Close();
                this.deviceHandle.Dispose();
                this.deviceHandle = null;
            }
        }
        finally
        {
            if (lockWasTaken)
            {
                Monitor.Exit(this.stateLock);
            }
        }
    }
    
    /// <summary>
    /// Only delegates to Close; the interface is not marked closed for good, so Open can still
    /// reopen it.
    /// </summary>
    public void Dispose()
    {
        this.Close();
    }

    /// <summary>
    /// Opens the interface for overlapped reading and writing, reads its report layout and starts
    /// the read loop. Output-report buffers go into inputBuffers and feature-report buffers into
    /// outputBuffers, which is where the item methods look for them.
    /// </summary>
    public void Open()
    {
        if (isClosed)
        {
            throw new DeviceClosedException();
        }
        bool lockWasTaken = false;
        try
        {
            Monitor.Enter(this.stateLock, ref lockWasTaken);
            // A second Open while open returns without reading the layout again or starting
            // another read.
            if (this.IsOpen)
            {
                return;
            }
            // Read and write access, shared read and write, an existing path, overlapped I/O.
            SafeFileHandle handle = HidNative.CreateFile(this.ProductName, 3221225472, 3, IntPtr.Zero, 3, 0x40000000, IntPtr.Zero);
            if (handle.IsInvalid)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            // Stored before the layout reads, so the catch below releases it through Close if any
            // later step throws.
            this.deviceHandle = handle;
            try
            {
                if (!HidNative.HidD_GetPreparsedData(handle, out this.contextHandle))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                HidNative.HidCaps caps;
                // The HidP_GetCaps status is not checked; settings is built from whatever caps
                // holds.
                HidNative.HidP_GetCaps(this.contextHandle, out caps);
                this.settings = new HidCapabilities(caps);
                this.InputValues = this.ReadButtonCaps(HidNative.PreparsedDataHandle.Input, this.settings.GetInputButtonCapsCount());
                this.OutputValues = this.ReadButtonCaps(HidNative.PreparsedDataHandle.Output, this.settings.GetOutputButtonCapsCount());
                this.FeatureValues = this.ReadButtonCaps(HidNative.PreparsedDataHandle.Feature, this.settings.GetFeatureButtonCapsCount());
                this.InputReports = this.ReadValueCaps(HidNative.PreparsedDataHandle.Input, this.settings.GetInputValueCapsCount());
                this.OutputReports = this.ReadValueCaps(HidNative.PreparsedDataHandle.Output, this.settings.GetOutputValueCapsCount());
                this.FeatureReports = this.ReadValueCaps(HidNative.PreparsedDataHandle.Feature, this.settings.GetFeatureValueCapsCount());
                // Union removes repeated ids, so a report shared by many items gets one buffer of
                // the full output report length.
                foreach (int reportId in this.OutputValues.Select(item => (int)item.ReportId).Union(this.OutputReports.Select(item => (int)item.ReportId)))
                {
                    this.inputBuffers[reportId] = new byte[this.settings.GetOutputReportByteLength()];
                }
                foreach (int reportId in this.FeatureValues.Select(item => (int)item.ReportId).Union(this.FeatureReports.Select(item => (int)item.ReportId)))
                {
                    this.outputBuffers[reportId] = new byte[this.settings.GetFeatureReportByteLength()];
                }
                // Every input report id gets its list of active usages, so the read loop finds one
                // for any report it parses.
                foreach (int reportId in this.InputValues.Select(item => (int)item.ReportId).Union(this.InputReports.Select(item => (int)item.ReportId)))
                {
                    this.subscriptions[reportId] = new List<HidNative.UsageAndPage>();
                }
                // The array that HidP_GetUsagesEx fills in OnReportReceived; it is sized at least
                // as large as the count passed there as its capacity.
                this.readBuffer = new HidNative.UsageAndPage[Math.Max(this.InputValues.Count, this.settings.GetInputButtonCapsCount())];
                this.addedItems = new List<HidNative.UsageAndPage>();
                this.removedItems = new List<HidNative.UsageAndPage>();
                // A buffer size of 1 sends every write straight to the device.
                this.dataStream = new FileStream(handle, FileAccess.ReadWrite, 1, true);
            }
            catch
            {
                this.Close();
                throw;
            }
            // The first read starts inside the lock; each completion starts the next, so only one
            // read is outstanding at a time.
            this.StartReading();
        }
        finally
        {
            if (lockWasTaken)
            {
                Monitor.Exit(this.stateLock);
            }
        }
    }

    /// <summary>
    /// One item per usage: a range entry stands for every usage from its minimum to its maximum.
    /// </summary>
    private ReadOnlyCollection<LayoutPartition> ReadButtonCaps(HidNative.PreparsedDataHandle reportType, int count)
    {
        // For example, a range entry from 1 to 8 yields eight items sharing its page, report id
        // and toggle flag, while a count of 0 skips the parser call and returns an empty list.
        List<LayoutPartition> items = new List<LayoutPartition>();
        HidNative.ButtonCaps[] caps = new HidNative.ButtonCaps[count];
        short length = ((short)(count));
        // length goes in as the array size and comes back as the number of entries filled, which
        // bounds the loop.
        if ((count > 0) && (HidpStatusSuccess == HidNative.HidP_GetButtonCaps(reportType, caps, ref length, this.contextHandle)))
        {
            for (int index = 0; (index < length); index = (index + 1))
            {
                int first = caps[index].isRange ? caps[index].range.usageMin : caps[index].notRange.usage;
                int last = caps[index].isRange ? caps[index].range.usageMax : caps[index].notRange.usage;
                for (int usage = first; (usage <= last); usage = (usage + 1))
                {
                    items.Add(new LayoutPartition { UsagePage = caps[index].usagePage, Usage = ((ushort)(usage)), ReportId = caps[index].reportId, IsToggle = caps[index].isAbsolute });
                }
            }
        }
        return items.AsReadOnly();
    }

    /// <summary>
    /// One block per value caps entry. A range entry keeps only its minimum usage.
    /// </summary>
    private ReadOnlyCollection<GeometryBlock> ReadValueCaps(HidNative.PreparsedDataHandle reportType, int count)
    {
        List<GeometryBlock> items = new List<GeometryBlock>();
        HidNative.ValueCaps[] caps = new HidNative.ValueCaps[count];
        short length = ((short)(count));
        if ((count > 0) && (HidpStatusSuccess == HidNative.HidP_GetValueCaps(reportType, caps, ref length, this.contextHandle)))
        {
            // ValueLength is the total bits divided by 8, for example 8 bits times 64 gives 64
            // bytes, while 1 bit times 4 gives 0 through integer division.
            for (int index = 0; (index < length); index = (index + 1))
            {
                // A value with a report count above one is an array, read and written as bytes.
                items.Add(new GeometryBlock {
                    UsagePage = caps[index].usagePage,
                    Usage = (caps[index].isRange ? caps[index].range.usageMin : caps[index].notRange.usage),
                    ReportId = caps[index].reportId,
                    ValueLength = ((caps[index].bitSize * caps[index].reportCount) / 8),
                    Mode = ((caps[index].reportCount > 1) ? MediaKind.Variable : MediaKind.Value) });
            }
        }
        return items.AsReadOnly();
    }

    /// <summary>
    /// Ends one read, hands the report on and starts the next. A report whose handling fails is
    /// dropped and reading goes on.
    /// </summary>
    private void OnReadCompleted(IAsyncResult result)
    {
        // Runs on a thread-pool callback, once for each read started by StartReading.
        byte[] report = null;
        try
        {
            FileStream stream = this.dataStream;
            // Close has already run, so no further read is started and the loop ends here.
            if ((null == stream))
            {
                return;
            }
            // A zero-byte read hands nothing on, but a new read is still started below.
            if ((stream.EndRead(result) > 0))
            {
                // AsyncState is the buffer that StartReading passed, so each completion gets its
                // own array.
                report = ((byte[])(result.AsyncState));
            }
        }
        catch (Exception e)
        {
            this.OnReadFailed(e);
            return;
        }
        // Exceptions from parsing or from event handlers are swallowed, so one bad report or
        // handler does not stop the loop.
        try
        {
            if ((null != report))
            {
                this.OnReportReceived(report);
            }
        }
        catch (Exception)
        {
        }
        // A failure to start the next read is handled like a failed read.
        try
        {
            this.StartReading();
        }
        catch (Exception e)
        {
            this.OnReadFailed(e);
        }
    }

    /// <summary>
    /// A read that fails with an I/O error while the stream is open means the device has gone:
    /// the interface closes for good and tells its group. A read cancelled by Close is not that.
    /// </summary>
    private void OnReadFailed(Exception e)
    {
        bool lockWasTaken = false;
        bool closedHere;
        try
        {
            // Close holds this lock, so a read cancelled by a local Close finds the stream gone.
            Monitor.Enter(this.stateLock, ref lockWasTaken);
            // When Close has already cleared the stream, the error came from the local close
            // rather than from the device.
            closedHere = (null == this.dataStream);
        }
        finally
        {
            if (lockWasTaken)
            {
                Monitor.Exit(this.stateLock);
            }
        }
        // Errors other than IOException, and errors after a local Close, end the loop silently
        // without marking the interface closed or telling the group.
        if ((e is IOException) && !closedHere)
        {
            // Set before Close, so from here on Open and the item methods throw
            // DeviceClosedException.
            this.isClosed = true;
            this.Close();
            this.host.NotifyClosed(this);
        }
    }

    /// <summary>
    /// The HidDevice members below forward to the public methods and events; they add no checks of
    /// their own.
    /// </summary>
    void HidDevice.SetOutputItem(int usagePage, int usageId, bool state)
    {
        this.SetItemState(usagePage, usageId, state);
    }

    void HidDevice.WriteOutputBytes(int usagePage, int usageId, byte[] data)
    {
        this.WriteItemValue(usagePage, usageId, data);
    }

    void HidDevice.AddDataReceivedHandler(EventHandler<DataReceivedEventArgs> handler)
    {
        this.DataReceived += handler;
    }

    void HidDevice.RemoveDataReceivedHandler(EventHandler<DataReceivedEventArgs> handler)
    {
        this.DataReceived -= handler;
    }

    void HidDevice.AddEntryChangedHandler(EventHandler<DeviceEventArgs> handler)
    {
        this.EntryChanged += handler;
    }

    void HidDevice.RemoveEntryChangedHandler(EventHandler<DeviceEventArgs> handler)
    {
        this.EntryChanged -= handler;
    }
    
    /// <summary>
    /// Stamps the report id into byte 0 of the caller's buffer and writes the whole buffer. It does
    /// nothing if the stream is already closed, so a write racing with Close is dropped without an
    /// error.
    /// </summary>
    private void WriteReport(int reportId, byte[] data)
    {
        bool lockWasTaken = false;
        try
        {
            Monitor.Enter(this.stateLock, ref lockWasTaken);
            if ((null == this.dataStream))
            {
                return;
            }
            data[0] = ((byte)(reportId));
            this.dataStream.Write(data, 0, data.Length);
        }
        finally
        {
            if (lockWasTaken)
            {
                Monitor.Exit(this.stateLock);
            }
        }
    }
    
    /// <summary>
    /// Sets or clears one output usage in the report buffer through the HID parser, passing a
    /// one-element usage list. It returns true on success, and clearing an unset button counts as
    /// success.
    /// </summary>
    private bool UpdateItemValue(int usagePage, int usageId, bool state, byte[] report)
    {
        int usagesLength = 1;
        ushort usages = ((ushort)(usageId));
        int r;
        if (state)
        {
            r = HidNative.HidP_SetUsages(HidNative.PreparsedDataHandle.Output, ((ushort)(usagePage)), 0, ref usages, ref usagesLength, this.contextHandle, report, report.Length);
        }
        else
        {
            r = HidNative.HidP_UnsetUsages(HidNative.PreparsedDataHandle.Output, ((ushort)(usagePage)), 0, ref usages, ref usagesLength, this.contextHandle, report, report.Length);
            if ((HidpStatusButtonNotPressed == r))
            {
                r = HidpStatusSuccess;
            }
        }
        return (HidpStatusSuccess == r);
    }
    
    /// <summary>
    /// The same as UpdateItemValue, but against the feature report layout, for the buffer that
    /// SetReportState has read from the device.
    /// </summary>
    private bool UpdateFeatureValue(int usagePage, int usageId, bool state, byte[] report)
    {
        int usagesLength = 1;
        ushort usages = ((ushort)(usageId));
        int r;
        if (state)
        {
            r = HidNative.HidP_SetUsages(HidNative.PreparsedDataHandle.Feature, ((ushort)(usagePage)), 0, ref usages, ref usagesLength, this.contextHandle, report, report.Length);
        }
        else
        {
            r = HidNative.HidP_UnsetUsages(HidNative.PreparsedDataHandle.Feature, ((ushort)(usagePage)), 0, ref usages, ref usagesLength, this.contextHandle, report, report.Length);
            if ((HidpStatusButtonNotPressed == r))
            {
                r = HidpStatusSuccess;
            }
        }
        return (HidpStatusSuccess == r);
    }
    
    /// <summary>
    /// Each read gets a fresh buffer of the full input report length, so a buffer already handed to
    /// event handlers is never overwritten by a later read.
    /// </summary>
    private void StartReading()
    {
        bool lockWasTaken = false;
        try
        {
            Monitor.Enter(this.stateLock, ref lockWasTaken);
            if ((null != this.dataStream))
            {
                byte[] buffer = new byte[this.settings.GetInputReportByteLength()];
                this.dataStream.BeginRead(buffer, 0, this.settings.GetInputReportByteLength(), OnReadCompleted, buffer);
            }
        }
        finally
        {
            if (lockWasTaken)
            {
                Monitor.Exit(this.stateLock);
            }
        }
    }
    
    /// <summary>
    /// Parses one input report. Button usages are compared with the report's previous active list
    /// to raise EntryChanged, then that list is replaced; afterwards each array value block of this
    /// report id is read and sent through DataReceived.
    /// </summary>
    private void OnReportReceived(byte[] data)
    {
        bool lockWasTaken = false;
        try
        {
            Monitor.Enter(this.syncRoot, ref lockWasTaken);
            // Byte 0 holds the report id; a report id without a list in subscriptions throws here,
            // and OnReadCompleted drops that report.
            byte reportId = data[0];
            if ((0 != this.settings.GetInputButtonCapsCount()))
            {
                // usagesLength comes back from the parser as the number of usages found; the rest
                // of readBuffer stays zeroed from the Clear.
                int usagesLength = this.settings.GetInputButtonCapsCount();
                System.Array.Clear(this.readBuffer, 0, this.readBuffer.Length);
                int r = HidNative.HidP_GetUsagesEx(HidNative.PreparsedDataHandle.Input, 0, this.readBuffer, ref usagesLength, this.contextHandle, data, data.Length);
                if ((HidpStatusSuccess == r))
                {
                    List<HidNative.UsageAndPage> activeHidUsages = this.subscriptions[reportId];
                    ComputeChanges(reportId, this.readBuffer, activeHidUsages, this.addedItems, this.removedItems);
                    // The changes are computed even with no handler, since the active list is
                    // replaced below either way.
                    if ((null != this.EntryChanged))
                    {
                        foreach (HidNative.UsageAndPage insertedHidUsage in this.addedItems)
                        {
                            foreach (LayoutPartition applicationInputReport in this.InputValues)
                            {
                                if (((applicationInputReport.ReportId == reportId) 
                                            && ((applicationInputReport.UsagePage == insertedHidUsage.usage) 
                                            && (applicationInputReport.Usage == insertedHidUsage.usagePage))))
                                {
                                    this.EntryChanged(this, new DeviceEventArgs { ProductName = this.ProductName, Value = applicationInputReport, IsActive = true });
                                    break;
                                }
                            }
                        }
                        foreach (HidNative.UsageAndPage removedHidUsage in this.removedItems)
                        {
                            foreach (LayoutPartition applicationInputReport in this.InputValues)
                            {
                                if (((applicationInputReport.ReportId == reportId) 
                                            && ((applicationInputReport.UsagePage == removedHidUsage.usage) 
                                            && (applicationInputReport.Usage == removedHidUsage.usagePage))))
                                {
                                    this.EntryChanged(this, new DeviceEventArgs { ProductName = this.ProductName, Value = applicationInputReport, IsActive = false });
                                    break;
                                }
                            }
                        }
                    }
                    // The list is replaced only after the events, so a handler sees the previous
                    // state still stored.
                    activeHidUsages.Clear();
                    foreach (HidNative.UsageAndPage hidUsage in this.readBuffer)
                    {
                        if (((hidUsage.usage != 0) 
                                    && (hidUsage.usagePage != 0)))
                        {
                            activeHidUsages.Add(new HidNative.UsageAndPage { usage = hidUsage.usage, usagePage = hidUsage.usagePage });
                        }
                    }
                }
            }
            // Reports on interfaces without input value caps end after the button step.
            if ((0 == this.settings.GetInputValueCapsCount()))
            {
                return;
            }
            foreach (GeometryBlock applicationFeatureReport in this.InputReports)
            {
                if ((applicationFeatureReport.ReportId == reportId))
                {
                    MediaKind reportMode = applicationFeatureReport.Mode;
                    // Only array blocks are read and raised here; single values in the same report
                    // produce no event.
                    if ((MediaKind.Variable == reportMode))
                    {
                        byte[] usageValues = new byte[applicationFeatureReport.ValueLength];
                        int r = HidNative.HidP_GetUsageValueArray(HidNative.PreparsedDataHandle.Input, applicationFeatureReport.UsagePage, 0, applicationFeatureReport.Usage, usageValues, ((short)(applicationFeatureReport.ValueLength)), this.contextHandle, data, this.settings.GetInputReportByteLength());
                        if (((HidpStatusSuccess == r) 
                                    && (this.DataReceived != null)))
                        {
                            this.DataReceived(this, new DataReceivedEventArgs { ProductName = this.ProductName, Report = applicationFeatureReport, Data = usageValues });
                        }
                    }
                }
            }
        }
        finally
        {
            if (lockWasTaken)
            {
                Monitor.Exit(this.syncRoot);
            }
        }
    }
    
    /// <summary>
    /// Fills added and removed by comparing the current usages with the previous ones for one
    /// report id. Toggle items are added only when absent before and removed when absent now, while
    /// other items are added every time they appear and never removed. For example, with toggle
    /// items A and B, previous {A} and current {A, B} give added {B}, then current {B} gives
    /// removed {A}.
    /// </summary>
    private void ComputeChanges(byte reportId, HidNative.UsageAndPage[] currentUsages, List<HidNative.UsageAndPage> previousUsages, List<HidNative.UsageAndPage> added, List<HidNative.UsageAndPage> removed)
    {
        // The output lists are the shared scratch lists, so they are emptied at the start of each
        // report.
        added.Clear();
        removed.Clear();
        // Zero entries are the unused, cleared tail of the buffer and are skipped.
        foreach (HidNative.UsageAndPage newUsage in currentUsages)
        {
            if (((newUsage.usage != 0) 
                        && (newUsage.usagePage != 0)))
            {
                LayoutPartition input = null;
                foreach (LayoutPartition inputReport in this.InputValues)
                {
                    if (((inputReport.ReportId == reportId) 
                                && ((inputReport.UsagePage == newUsage.usage) 
                                && (inputReport.Usage == newUsage.usagePage))))
                    {
                        input = inputReport;
                        break;
                    }
                }
                if ((null != input))
                {
                    // For toggle items, a match in the previous list means the item was already
                    // active, so it is not reported as added.
                    if (input.IsToggle)
                    {
                        bool isReallyNew = false;
                        foreach (HidNative.UsageAndPage oldUsage in previousUsages)
                        {
                            if (((oldUsage.usage == newUsage.usage) 
                                        && (oldUsage.usagePage == newUsage.usagePage)))
                            {
                                isReallyNew = true;
                                break;
                            }
                        }
                        if ((false == isReallyNew))
                        {
                            added.Add(new HidNative.UsageAndPage { usage = newUsage.usage, usagePage = newUsage.usagePage });
                        }
                    }
                    else
                    {
                        added.Add(new HidNative.UsageAndPage { usage = newUsage.usage, usagePage = newUsage.usagePage });
                    }
                }
            }
        }
        // Previous usages whose item is not in this report's layout, or is not a toggle, never
        // produce a removal.
        foreach (HidNative.UsageAndPage oldUsage in previousUsages)
        {
            LayoutPartition input = null;
            foreach (LayoutPartition inputReport in this.InputValues)
            {
                if (((inputReport.ReportId == reportId) 
                            && ((inputReport.UsagePage == oldUsage.usage) 
                            && (inputReport.Usage == oldUsage.usagePage))))
                {
                    input = inputReport;
                    break;
                }
            }
            if (((input != null) 
                        && input.IsToggle))
            {
                bool isNewUsage = false;
                foreach (HidNative.UsageAndPage newUsage in currentUsages)
                {
                    if (((newUsage.usage == oldUsage.usage) 
                                && (newUsage.usagePage == oldUsage.usagePage)))
                    {
                        isNewUsage = true;
                        break;
                    }
                }
                if ((false == isNewUsage))
                {
                    removed.Add(new HidNative.UsageAndPage { usage = oldUsage.usage, usagePage = oldUsage.usagePage });
                }
            }
        }
    }
}
