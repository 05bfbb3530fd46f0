using System;

/// <summary>
/// One HID interface of a device (its top-level collection). VendorId is the collection's usage
/// page. Add/Remove*Handler add and remove the DataReceived and EntryChanged handlers;
/// SetOutputItem and WriteOutputBytes write items, as SetItemState and WriteItemValue do.
/// </summary>
internal interface HidDevice : IDisposable
{
	ushort VendorId { get; }

	bool IsOpen { get; }

	void Open();

	void Close();

	bool ContainsItem(int usagePage, int usageId, MediaKind kind, ItemGroup group);

	void SetItemState(int usagePage, int usageId, bool state);

	void WriteItemValue(int usagePage, int usageId, byte[] data);

	bool GetFeatureState(int usagePage, int usageId);

	void SetReportState(int usagePage, int usageId, bool state);

	void SetOutputItem(int usagePage, int usageId, bool state);

	void WriteOutputBytes(int usagePage, int usageId, byte[] data);

	void AddDataReceivedHandler(EventHandler<DataReceivedEventArgs> handler);

	void RemoveDataReceivedHandler(EventHandler<DataReceivedEventArgs> handler);

	void AddEntryChangedHandler(EventHandler<DeviceEventArgs> handler);

	void RemoveEntryChangedHandler(EventHandler<DeviceEventArgs> handler);
}
