/// <summary>
/// Maps an operation code to display text from ResourceStrings. Any code that is not listed gets
/// the formatted fallback string containing the number.
/// </summary>
internal static class OperationMessages 
{
	public static string GetOperationText(int code) 
	{
		string text;
		switch (code) 
		{
		// Some texts are shared with other tables: code 42 and code 65531 use the same strings as
		// in ResponseMessages, and 65535 uses the same string as ResultMessages.
		case 47:
			text = ResourceStrings.vi(83582562);
			break;
		case 158:
			text = ResourceStrings.vi(83582577);
			break;
		case 36:
			text = ResourceStrings.vi(83582540);
			break;
		case 80:
			text = ResourceStrings.vi(83582559);
			break;
		case 112:
			text = ResourceStrings.vi(83582638);
			break;
		case 33:
			text = ResourceStrings.vi(83582653);
			break;
		case 42:
			text = ResourceStrings.vi(83582509);
			break;
		case 151:
			text = ResourceStrings.vi(83582601);
			break;
		case 43:
			text = ResourceStrings.vi(83582617);
			break;
		case 32:
			text = ResourceStrings.vi(83582701);
			break;
		case 65531:
			text = ResourceStrings.vi(83582491);
			break;
		case 65532:
			text = ResourceStrings.vi(83582707);
			break;
		case 65533:
			text = ResourceStrings.vi(83582656);
			break;
		case 65535:
			text = ResourceStrings.vi(83582870);
			break;
		// Codes 176 through 187 form an unbroken run, and each has its own string.
		case 176:
			text = ResourceStrings.vi(83582678);
			break;
		case 177:
			text = ResourceStrings.vi(83582244);
			break;
		case 178:
			text = ResourceStrings.vi(83582218);
			break;
		case 179:
			text = ResourceStrings.vi(83582232);
			break;
		case 180:
			text = ResourceStrings.vi(83582318);
			break;
		case 181:
			text = ResourceStrings.vi(83582332);
			break;
		case 182:
			text = ResourceStrings.vi(83582274);
			break;
		case 183:
			text = ResourceStrings.vi(83582288);
			break;
		case 184:
			text = ResourceStrings.vi(83582374);
			break;
		case 185:
			text = ResourceStrings.vi(83582388);
			break;
		case 186:
			text = ResourceStrings.vi(83582362);
			break;
		case 187:
			text = ResourceStrings.vi(83582440);
			break;
		default:
			// The same fallback format string is used by every message table and by CodeFormatter.
			text = string.Format(ResourceStrings.vi(83582859), code);
			break;
		}
		return text;
	}
}
