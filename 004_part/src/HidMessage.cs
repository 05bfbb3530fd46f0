/// <summary>
/// Mutable HID message with a separate getter and setter method for each field. HidMessageCodec
/// converts it to and from raw report bytes. ToString formats its header fields, plus the first
/// payload byte when a payload exists.
/// </summary>
internal sealed class HidMessage
{
	/// <summary>
	/// Values 0 to 3 fit the two high bits of the length byte, where HidMessageCodec packs the
	/// kind.
	/// </summary>
	public enum MessageKind2
	{
		Event,
		Read,
		Write,
		Reply
	}

	private byte channel;

	private byte deviceId;

	private MessageKind2 messageKind;

	/// <summary>
	/// Filled only by HidMessageCodec.Decode; Encode ignores it and derives the length from the
	/// payload.
	/// </summary>
	private byte length;

	private byte sequence;

	private byte command;

	private byte[] payload;

	public HidMessage()
	{
		// Defaults to 1, since Encode throws on channel 0.
		channel = 1;
	}

	public byte Channel()
	{
		return channel;
	}

	public void Channel(byte value)
	{
		channel = value;
	}

	public byte DeviceId()
	{
		return deviceId;
	}

	public void DeviceId(byte value)
	{
		deviceId = value;
	}

	public MessageKind2 MessageKind()
	{
		return messageKind;
	}

	public void MessageKind(MessageKind2 value)
	{
		messageKind = value;
	}

	public byte Length()
	{
		return length;
	}

	public void Length(byte value)
	{
		length = value;
	}

	public byte Sequence()
	{
		return sequence;
	}

	public void Sequence(byte value)
	{
		sequence = value;
	}

	public byte Command()
	{
		return command;
	}

	public void Command(byte value)
	{
		command = value;
	}

	public byte[] Payload()
	{
		return payload;
	}

	public void Payload(byte[] value)
	{
		payload = value;
	}

	public override string ToString()
	{
		if (Payload() != null && Payload().Length > 0)
		{
			string format = ResourceStrings.vi(83579053);
			object[] array = new object[5]
			{
				Command(),
				Payload()[0],
				Channel(),
				DeviceId(),
				MessageKind()
			};
			return string.Format(format, array);
		}
		string format2 = ResourceStrings.vi(83579134);
		object[] array2 = new object[4]
		{
			Command(),
			Channel(),
			DeviceId(),
			MessageKind()
		};
		return string.Format(format2, array2);
	}
}
