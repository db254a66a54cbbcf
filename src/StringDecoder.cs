/// <summary>
/// Reverses a per-character XOR: the low byte is XORed with length minus index, the high byte with
/// the index, and the rebuilt string is interned.
/// </summary>
public class StringDecoder
{
	public StringDecoder()
	{
		
	}
	public static string Decode(string encoded) => DecodeString(encoded);
	public static string bzq(string encoded) => DecodeString(encoded);
	public static string DecodeString(string encoded)
	{
		int length = encoded.Length;
		char[] chars = new char[length];
		for (int index = 0; index < chars.Length; index++)
		{
			char current = encoded[index];
			byte low = (byte)(current ^ length - index);
			byte high = (byte)(current >> 8 ^ index);
			chars[index] = (char)(high << 8 | low);
		}
		return string.Intern(new string(chars));
	}
}
