/// <summary>
/// One button usage of an opened HID interface, from its button caps. IsToggle is set for
/// absolute items, which report their state (a hook switch, an LED) rather than a single press.
/// </summary>
internal sealed class LayoutPartition
{
	public ushort UsagePage { get; set; }

	public ushort Usage { get; set; }

	public byte ReportId { get; set; }

	public bool IsToggle { get; set; }
}
