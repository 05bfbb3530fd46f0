namespace JabraHidTelephonyApi
{
	/// <summary>
	/// Busy and Idle report the line, OffHook the hook switch, AudioLink and CommunicationLink the
	/// links the device announces. The values match the library's internal state enum.
	/// </summary>
	public enum StateId
	{
		Unknown,
		Busy,
		Idle,
		OffHook,
		AudioLink,
		CommunicationLink
	}
}
