using System.Text;

namespace com.obrotro.wing.util
{
	/// <summary>
	/// The byte encodings of the farm's XML protocol: passwords are XORed with a key byte and
	/// written as letters ("A to P", one letter per half byte, high half first); icon data
	/// comes as letters or in base 64.
	/// </summary>
	public sealed class ObrotroCodec
	{
		private ObrotroCodec()
		{
		}

		/// <summary>
		/// Each byte XORed with key.
		/// </summary>
		public static sbyte[] encodeXOR(sbyte[] bytes, sbyte key)
		{
			sbyte[] result = new sbyte[bytes.Length];
			for (int i = 0; i < bytes.Length; i++)
			{
				result[i] = (sbyte) (bytes[i] ^ key);
			}
			return result;
		}

		public static sbyte[] decodeXOR(sbyte[] bytes, sbyte key)
		{
			return encodeXOR(bytes, key);
		}

		/// <summary>
		/// Two letters per byte: 'A' plus the high half, then 'A' plus the low half.
		/// </summary>
		public static string encodeAtoP(sbyte[] bytes)
		{
			StringBuilder sb = new StringBuilder(bytes.Length * 2);
			foreach (sbyte b in bytes)
			{
				sb.Append((char) ('A' + ((b >> 4) & 0x0F))).Append((char) ('A' + (b & 0x0F)));
			}
			return sb.ToString();
		}

		/// <exception cref="java.lang.IllegalArgumentException">for an odd length or a letter outside A to P</exception>
		public static sbyte[] decodeAtoP(string text)
		{
			if (text.Length % 2 != 0)
			{
				throw new java.lang.IllegalArgumentException("A to P text must have an even length");
			}
			sbyte[] bytes = new sbyte[text.Length / 2];
			for (int i = 0; i < bytes.Length; i++)
			{
				bytes[i] = (sbyte) ((nibble(text[2 * i]) << 4) | nibble(text[2 * i + 1]));
			}
			return bytes;
		}

		public static char[] base64Encode(sbyte[] bytes)
		{
			return System.Convert.ToBase64String((byte[]) (System.Array) bytes).ToCharArray();
		}

		/// <exception cref="java.lang.IllegalArgumentException">if the text is not base 64</exception>
		public static sbyte[] base64Decode(char[] text)
		{
			try
			{
				return (sbyte[]) (System.Array) System.Convert.FromBase64CharArray(text, 0, text.Length);
			}
			catch (System.FormatException e)
			{
				throw new java.lang.IllegalArgumentException(e.Message);
			}
		}

		private static int nibble(char c)
		{
			if (c < 'A' || c > 'P')
			{
				throw new java.lang.IllegalArgumentException("Not an A to P letter: " + c);
			}
			return c - 'A';
		}
	}
}
