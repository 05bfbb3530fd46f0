/// <summary>
/// Maps a status code to text. Code 226 shares its string with ResponseMessages code 9, and
/// unlisted codes get the numbered fallback.
/// </summary>
internal static class StatusMessages 
{
	public static string GetMessage(int code) {
		string text;
		switch (code) {
		case 226:
			text = ResourceStrings.vi(83582793);
			break;
		case 233:
			text = ResourceStrings.vi(83582790);
			break;
		case 234:
			text = ResourceStrings.vi(83582806);
			break;
		case 263:
			text = ResourceStrings.vi(83582884);
			break;
		default:
			text = string.Format(ResourceStrings.vi(83582859), code);
			break;
		}
		return text;
	}
}
