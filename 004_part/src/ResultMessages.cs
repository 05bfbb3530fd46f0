/// <summary>
/// Maps a result code to text: 1 and 65535 have their own strings, and every other code gets the
/// numbered fallback.
/// </summary>
internal static class ResultMessages 
{
	
	public static string GetResultText(int code) 
	{
		string text;
		switch (code) 
		{
		case 1:
			text = ResourceStrings.vi(83582852);
			break;
		case 65535:
			text = ResourceStrings.vi(83582870);
			break;
		default:
			text = string.Format(ResourceStrings.vi(83582859), code);
			break;
		}
		return text;
	}
}
