using System;

/// <summary>
/// One HID interface of a device (its top-level collection). VendorId is the collection's usage
/// page. The oo/op overloads add and remove the DataReceived and EntryChanged handlers and write
/// items, as the callers name them.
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

	void oo(int usagePage, int usageId, bool state);

	void oo(int usagePage, int usageId, byte[] data);

	void oo(EventHandler<DataReceivedEventArgs> handler);

	void op(EventHandler<DataReceivedEventArgs> handler);

	void oo(EventHandler<DeviceEventArgs> handler);

	void op(EventHandler<DeviceEventArgs> handler);
}
