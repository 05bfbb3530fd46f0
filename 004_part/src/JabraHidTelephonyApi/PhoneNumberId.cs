namespace JabraHidTelephonyApi
{
	/// <summary>
	/// Dialed is the number keyed in on the device during the current call, Redial the one keyed
	/// in during the call before. The values match the library's internal enum.
	/// </summary>
	public enum PhoneNumberId
	{
		Dialed,
		Redial
	}
}
