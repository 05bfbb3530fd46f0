/// <summary>
/// Turns numeric codes into display text from ResourceStrings. The one-argument Describe names a
/// category. The two-argument Describe passes the code to that category's message table; pairs such
/// as 8 and 65344 share one table. Unknown categories and codes get a formatted fallback string
/// that contains the number.
/// </summary>
internal static class CodeFormatter 
{
	
	public static string Describe(int code) 
	{
		string text;
		switch (code) {
		case 8:
			text = ResourceStrings.vi(83582462);
			break;
		case 9:
			text = ResourceStrings.vi(83582452);
			break;
		case 11:
			text = ResourceStrings.vi(83582407);
			break;
		case 12:
			text = ResourceStrings.vi(83582423);
			break;
		case 65280:
			text = ResourceStrings.vi(83581984);
			break;
		case 65312:
			text = ResourceStrings.vi(83582006);
			break;
		case 65328:
			text = ResourceStrings.vi(83581956);
			break;
		case 65344:
			text = ResourceStrings.vi(83582057);
			break;
		case 65360:
			text = ResourceStrings.vi(83582052);
			break;
		default:
			text = string.Format(ResourceStrings.vi(83582859), code);
			break;
		}
		return text;
	}
	
	public static string Describe(int category, int code) 
	{
		string text;
		switch (category) {
		case 8:
		case 65344:
			text = ResponseMessages.GetResponseText(code);
			break;
		case 11:
		case 65328:
			text = OperationMessages.GetOperationText(code);
			break;
		case 12:
		case 65312:
			text = StatusMessages.GetMessage(code);
			break;
		case 65280:
			text = ResultMessages.GetResultText(code);
			break;
		case 9:
			// Category 9 has only one known code, 7; any other code gets the numbered fallback.
			text = (code == 7) ? ResourceStrings.vi(83582030) : string.Format(ResourceStrings.vi(83582859), code);
			break;
		default:
			text = string.Format(ResourceStrings.vi(83582859), code);
			break;
		}
		return text;
	}
}
