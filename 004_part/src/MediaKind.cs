/// <summary>
/// Usage is a button item; Variable a value array, read as bytes; Value a single value.
/// </summary>
internal enum MediaKind
{
	Usage,
	Variable,
	Value
}
