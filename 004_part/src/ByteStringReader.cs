/*
 * Reads a string from a byte array starting at an offset. Without a prefix, ASCII reads up to the
 * first zero byte or the array end, and UTF-8 reads to the array end. With lengthPrefixed set, the
 * byte at offset gives the length and the text starts after it. Null, out-of-range or zero-length
 * input gives an empty string.
 */
using System;

internal static class ByteStringReader 
{
	
	public static string ReadAsciiString(byte[] data, int offset, bool lengthPrefixed) 
	{
		string result = string.Empty;
		if (((data != null) && (data.Length > offset))) {
			int length;
			if (lengthPrefixed) {
				length = data[offset];
			}
			else {
				length = 0;
				for (int index = offset; (index < data.Length); index = (index + 1)) {
					if ((data[index] == 0)) {
						break;
					}
					length = (length + 1);
				}
			}
			// Example: data {3,65,66,67}, offset 0, prefixed: length is 3, the copy starts at
			// index 1, and the result is "ABC".
			if (((length > 0) && (length <= (data.Length - offset)))) {
				byte[] buffer = new byte[length];
				if (lengthPrefixed) {
					offset = (offset + 1);
				}
				Array.Copy(data, offset, buffer, 0, length);
				result = System.Text.Encoding.ASCII.GetString(buffer);
			}
		}
		return result;
	}
	
	public static string ReadUtf8String(byte[] data, int offset, bool lengthPrefixed) 
	{
		string result = string.Empty;
		if (((data != null) && (data.Length > offset))) {
			int length;
			if (lengthPrefixed) {
				length = data[offset];
			}
			else {
				length = (data.Length - offset);
			}
			if (((length > 0) && (length <= (data.Length - offset)))) {
				byte[] buffer = new byte[length];
				if (lengthPrefixed) {
					offset = (offset + 1);
				}
				Array.Copy(data, offset, buffer, 0, length);
				result = System.Text.Encoding.UTF8.GetString(buffer);
			}
		}
		return result;
	}
}
