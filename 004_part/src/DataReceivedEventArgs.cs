using System;

/// <summary>
/// The bytes of one value item of an input report.
/// </summary>
internal sealed class DataReceivedEventArgs : EventArgs
{
	public string ProductName { get; set; }

	public GeometryBlock Report { get; set; }

	public byte[] Data { get; set; }
}
