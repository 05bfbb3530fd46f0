/// <summary>
/// Maps a response code to display text from ResourceStrings. Code 9 shares its string with
/// StatusMessages code 226, and unlisted codes get the numbered fallback.
/// </summary>
internal static class ResponseMessages 
{
	
	public static string GetResponseText(int code) 
	{
		string text;
		switch (code) {
		case 9:
			text = ResourceStrings.vi(83582793);
			break;
		case 24:
			text = ResourceStrings.vi(83582922);
			break;
		case 32:
			text = ResourceStrings.vi(83582919);
			break;
		case 33:
			text = ResourceStrings.vi(83582940);
			break;
		case 42:
			text = ResourceStrings.vi(83582509);
			break;
		case 30:
			text = ResourceStrings.vi(83582520);
			break;
		case 23:
			text = ResourceStrings.vi(83582474);
			break;
		case 65531:
			text = ResourceStrings.vi(83582491);
			break;
		default:
			text = string.Format(ResourceStrings.vi(83582859), code);
			break;
		}
		return text;
	}
}
