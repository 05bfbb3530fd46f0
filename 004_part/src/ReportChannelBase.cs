using System;

/// <summary>
/// The vendor message channel of a device. RemoveVendorMessageListener(handler) removes a message
/// listener.
/// </summary>
internal interface ReportChannelBase : IDisposable
{
	void AddMessageListener(EventHandler<HidMessageEventArgs> value);

	void RemoveVendorMessageListener(EventHandler<HidMessageEventArgs> value);

	HidMessage Request(HidMessage request);
}
