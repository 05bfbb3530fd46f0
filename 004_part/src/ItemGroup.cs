/// <summary>
/// The HID report types, in the native order.
/// </summary>
internal enum ItemGroup
{
	Input,
	Output,
	Feature
}
