/// <summary>
/// Device states; the values match the public StateId one for one.
/// </summary>
internal enum SessionStateId
{
	Unknown,
	Busy,
	Idle,
	OffHook,
	AudioLink,
	CommunicationLink
}
