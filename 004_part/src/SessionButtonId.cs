/// <summary>
/// Device buttons; the values match the public ButtonId one for one.
/// </summary>
internal enum SessionButtonId
{
	HookSwitch,
	Flash,
	Mute,
	Reject,
	Redial,
	VolumeUp,
	VolumeDown,
	SpeedDial,
	LineBusy,
	Ring,
	TransferDrop,
	Digit0,
	Digit1,
	Digit2,
	Digit3,
	Digit4,
	Digit5,
	Digit6,
	Digit7,
	Digit8,
	Digit9,
	Star,
	Pound,
	A,
	B,
	C,
	D
}
