using System.Globalization;

/// <summary>
/// The library's hidden string table. Its texts are not part of this code: each id is given back
/// as its number in text, so every caller gets a non-null string.
/// </summary>
internal static class ResourceStrings
{
	public static string vi(int id)
	{
		return id.ToString(CultureInfo.InvariantCulture);
	}
}
