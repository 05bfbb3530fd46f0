/// <summary>
/// One value usage of an opened HID interface, from its value caps. ValueLength is the value's
/// size in bytes (bit size times report count).
/// </summary>
internal sealed class GeometryBlock
{
	public ushort UsagePage { get; set; }

	public ushort Usage { get; set; }

	public byte ReportId { get; set; }

	public int ValueLength { get; set; }

	public MediaKind Mode { get; set; }
}
