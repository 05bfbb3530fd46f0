using System;

/// <summary>
/// A button item of an input report became active or inactive.
/// </summary>
internal sealed class DeviceEventArgs : EventArgs
{
	public string ProductName { get; set; }

	public LayoutPartition Value { get; set; }

	public bool IsActive { get; set; }
}
