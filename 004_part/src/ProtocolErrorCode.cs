/// <summary>
/// Status byte of a device error reply (command 254). 0 and 243 to 255 each have their own text;
/// any other byte gets the generic one.
/// </summary>
internal enum ProtocolErrorCode
{
	Code0 = 0,
	Code243 = 243,
	Code244 = 244,
	Code245 = 245,
	Code246 = 246,
	Code247 = 247,
	Code248 = 248,
	Code249 = 249,
	Code250 = 250,
	Code251 = 251,
	Code252 = 252,
	Code253 = 253,
	Code254 = 254,
	Code255 = 255
}
