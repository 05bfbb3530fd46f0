using System;

/// <summary>
/// The vendor message channel of a device. jy(handler) removes a message listener.
/// </summary>
internal interface ReportChannelBase : IDisposable
{
	int Timeout { get; set; }

	void AddMessageListener(EventHandler<HidMessageEventArgs> value);

	void RemoveMessageListener(EventHandler<HidMessageEventArgs> value);

	void jy(EventHandler<HidMessageEventArgs> value);

	void Send(HidMessage request);

	HidMessage Request(HidMessage request);

	HidMessage RequestWithTimeout(HidMessage request, int timeoutms);
}
