/// <summary>
/// Phone numbers the session keeps; the values match the public PhoneNumberId one for one.
/// </summary>
internal enum SessionPhoneNumberId
{
	Dialed,
	Redial
}
