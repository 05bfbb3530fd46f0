/*
 * Packs a HidMessage into a 5-byte header plus payload, and unpacks it again. The header holds
 * channel, device id, sequence, a byte with the total length in its low six bits and the kind in
 * its top two, and then the command.
 */
using System;

internal static class HidMessageCodec
{
	public static byte[] Encode(HidMessage message)
	{
		if (message.Channel() == 0)
		{
			throw new ArgumentOutOfRangeException(ResourceStrings.vi(83582778), ResourceStrings.vi(83582773));
		}
		int num = ((message.Payload() == null) ? 0 : message.Payload().Length);
		// Six length bits cap the frame at 63 bytes, so a payload may hold at most 58. For
		// example, a 3-byte Write payload gives byte 3 = 8 | (2 << 6) = 136.
		if (num + 5 > 63)
		{
			throw new ArgumentOutOfRangeException(ResourceStrings.vi(83582778), ResourceStrings.vi(83582831));
		}
		byte[] buffer = new byte[5 + num];
		buffer[0] = message.Channel();
		buffer[1] = message.DeviceId();
		buffer[2] = message.Sequence();
		buffer[3] = (byte)((num + 5) | ((int)message.MessageKind() << 6));
		buffer[4] = message.Command();
		if (message.Payload() != null)
		{
			message.Payload().CopyTo(buffer, 5);
		}
		return buffer;
	}

	public static HidMessage Decode(byte[] raw)
	{
		if (raw.Length < 5)
		{
			return null;
		}
		HidMessage message = new HidMessage();
		message.Channel(raw[0]);
		message.DeviceId(raw[1]);
		message.Sequence(raw[2]);
		message.Command(raw[4]);
		byte b = raw[3];
		message.Length((byte)(b & 0x3F));
		// Payload size comes from the length field, not from the array. Bytes missing from raw
		// stay zero, and a length under 5 yields no payload.
		int num = Math.Max(message.Length() - 5, 0);
		message.MessageKind((HidMessage.MessageKind2)(b >> 6));
		if (num > 0)
		{
			message.Payload(new byte[num]);
			int num2 = Math.Min(num, raw.Length - 5);
			Array.ConstrainedCopy(raw, 5, message.Payload(), 0, num2);
		}
		return message;
	}
}
