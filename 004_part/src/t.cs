/// <summary>
/// Device states; the values match the public StateId one for one.
/// </summary>
internal enum t
{
	Unknown,
	Busy,
	Idle,
	OffHook,
	AudioLink,
	CommunicationLink
}
