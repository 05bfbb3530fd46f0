/*
 * Shared request templates built by Create with only command, kind and payload set, so channel
 * stays 1 and device id and sequence stay 0. Each field is a single instance, and calling its
 * setters changes it for every user.
 */
using System.Runtime.CompilerServices;

internal static class KnownMessages
{
	/// <summary>
	/// new byte[1] is a single zero byte. Encoded, this gives length 6 and byte 3 = 6 | (1 &lt;&lt;
	/// 6) = 70.
	/// </summary>
	public static readonly HidMessage ReadTelephonyStatus = Create(18, HidMessage.MessageKind2.Read, new byte[1]);

	public static readonly HidMessage WriteTelephonyFlags = Create(18, HidMessage.MessageKind2.Write, new byte[3] { 1, 0, 0 });

	public static readonly HidMessage ReadButtonState = Create(18, HidMessage.MessageKind2.Read, new byte[1] { 8 });

	public static readonly HidMessage WriteButtonState = Create(18, HidMessage.MessageKind2.Write, new byte[2] { 8, 0 });

	public static readonly HidMessage ReadLineState = Create(19, HidMessage.MessageKind2.Read, new byte[1] { 34 });

	public static readonly HidMessage WriteLineState = Create(19, HidMessage.MessageKind2.Write, new byte[2] { 34, 7 });

	public static readonly HidMessage ReadAudioLink = Create(13, HidMessage.MessageKind2.Read, new byte[1] { 17 });

	public static readonly HidMessage WriteAudioLink = Create(13, HidMessage.MessageKind2.Write, new byte[1] { 18 });

	public static readonly HidMessage ReadDeviceInfo = Create(18, HidMessage.MessageKind2.Read, new byte[1] { 2 });

	private static HidMessage Create(byte command, HidMessage.MessageKind2 kind, byte[] payload)
	{
		HidMessage message = new HidMessage();
		message.Command(command);
		message.MessageKind(kind);
		message.Payload(payload);
		return message;
	}
}
