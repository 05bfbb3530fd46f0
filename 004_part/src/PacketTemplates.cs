/// <summary>
/// Builds seven fixed HidMessage values once, in the static constructor. Two are Event messages
/// with command 13 and three-byte payloads. Five are Read messages with command 2 and a one-byte
/// payload of 0, 1, 2, 3 or 21.
/// </summary>
internal static class PacketTemplates 
{
	
	public static readonly HidMessage EventFilterOne;

	public static readonly HidMessage EventFilterTwo;

	public static readonly HidMessage ReadFilterEmpty;

	public static readonly HidMessage ReadFilterOne;

	public static readonly HidMessage ReadFilterTwo;

	public static readonly HidMessage ReadFilterThree;

	public static readonly HidMessage ReadFilterTwentyOne;

	/// <summary>
	/// Every field is assigned here exactly once, before the class is first used.
	/// </summary>
	static PacketTemplates()
	{
		HidMessage _temp;
		_temp = new HidMessage();
		// Command 13 with kind Event; the two event templates differ only in the first payload
		// byte, 1 or 2.
		_temp.Command(13);
		_temp.MessageKind(HidMessage.MessageKind2.Event);
		byte[] eventFilterOneBytes = new byte[] { 1, 5, 0 };
		_temp.Payload(eventFilterOneBytes);
		EventFilterOne = _temp;
		HidMessage _temp2;
		_temp2 = new HidMessage();
		_temp2.Command(13);
		_temp2.MessageKind(HidMessage.MessageKind2.Event);
		byte[] eventFilterTwoBytes = new byte[] { 2, 5, 0 };
		_temp2.Payload(eventFilterTwoBytes);
		EventFilterTwo = _temp2;
		HidMessage _temp3;
		_temp3 = new HidMessage();
		// Command 2 with kind Read; the Read templates differ only in their single payload byte.
		_temp3.Command(2);
		_temp3.MessageKind(HidMessage.MessageKind2.Read);
		byte[] readFilterEmptyBytes = new byte[] { 0 };
		_temp3.Payload(readFilterEmptyBytes);
		ReadFilterEmpty = _temp3;
		HidMessage _temp4;
		_temp4 = new HidMessage();
		_temp4.Command(2);
		_temp4.MessageKind(HidMessage.MessageKind2.Read);
		byte[] readFilterOneBytes = new byte[] { 1 };
		_temp4.Payload(readFilterOneBytes);
		ReadFilterOne = _temp4;
		HidMessage _temp5;
		_temp5 = new HidMessage();
		_temp5.Command(2);
		_temp5.MessageKind(HidMessage.MessageKind2.Read);
		byte[] readFilterTwoBytes = new byte[] { 2 };
		_temp5.Payload(readFilterTwoBytes);
		ReadFilterTwo = _temp5;
		HidMessage _temp6;
		_temp6 = new HidMessage();
		_temp6.Command(2);
		_temp6.MessageKind(HidMessage.MessageKind2.Read);
		byte[] readFilterThreeBytes = new byte[] { 3 };
		_temp6.Payload(readFilterThreeBytes);
		ReadFilterThree = _temp6;
		HidMessage _temp7;
		_temp7 = new HidMessage();
		_temp7.Command(2);
		_temp7.MessageKind(HidMessage.MessageKind2.Read);
		byte[] readFilterTwentyOneBytes = new byte[] { 21 };
		_temp7.Payload(readFilterTwentyOneBytes);
		ReadFilterTwentyOne = _temp7;
	}
}
