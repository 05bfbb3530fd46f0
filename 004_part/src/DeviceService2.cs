using System;
using System.Collections.ObjectModel;

/// <summary>
/// One physical device: its identity and its HID interfaces. GetInterfaces() gives the
/// interfaces, Add/RemoveClosedHandler(handler) add and remove the handler called when an
/// interface finds the device gone.
/// </summary>
internal interface DeviceService2 : IDisposable
{
	string Name { get; }

	int Size { get; }

	int Priority { get; }

	Version Version { get; }

	string Label { get; }

	string Path { get; }

	bool IsReady { get; }

	bool IsSupportedDeviceType { get; }

	ReadOnlyCollection<HidDevice> GetInterfaces();

	void AddClosedHandler(EventHandler handler);

	void RemoveClosedHandler(EventHandler handler);

	bool ContainsItem(int reportId, int bitIndex, int bitLength, MediaKind fenlarioHidReportType, ItemGroup fenlarioUsageApi);
}
