namespace com.obrotro.wing.util
{
	/// <summary>
	/// String helpers that accept null where the string methods would fail.
	/// </summary>
	public sealed class Strings
	{
		private Strings()
		{
		}

		/// <summary>
		/// Equal strings, or both null.
		/// </summary>
		public static bool equals(string a, string b)
		{
			return a == null ? b == null : a.Equals(b);
		}

		public static bool equalsIgnoreCase(string a, string b)
		{
			return a == null ? b == null : a.Equals(b, System.StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The SHA-1 hash of the string's UTF-8 bytes, as hex.
		/// </summary>
		public static string toSHA1Hex(string s)
		{
			using (System.Security.Cryptography.SHA1 sha = System.Security.Cryptography.SHA1.Create())
			{
				return System.BitConverter.ToString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(s))).Replace("-", "");
			}
		}

		/// <summary>
		/// Null or "".
		/// </summary>
		public static bool isEmpty(string s)
		{
			return s == null || s.Length == 0;
		}

		/// <summary>
		/// Null, "" or white space only.
		/// </summary>
		public static bool isEmptyOrWhiteSpace(string s)
		{
			return s == null || s.Trim().Length == 0;
		}

		/// <summary>
		/// "" for null.
		/// </summary>
		public static string ensureNonNull(string s)
		{
			return s == null ? "" : s;
		}

		/// <summary>
		/// Whether s has a character below a space, or DEL.
		/// </summary>
		public static bool hasControlChars(string s)
		{
			if (s != null)
			{
				foreach (char c in s)
				{
					if (c < ' ' || c == '\u007f')
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// s with every from replaced by to; null for null.
		/// </summary>
		public static string replace(string s, string from, string to)
		{
			return s == null || isEmpty(from) ? s : s.Replace(from, to == null ? "" : to);
		}

		/// <summary>
		/// The index of c in s, or -1 (also for null).
		/// </summary>
		public static int indexOf(string s, char c)
		{
			return s == null ? -1 : s.IndexOf(c);
		}

		/// <summary>
		/// The characters from begin on; null for null.
		/// </summary>
		public static string substring(string s, int begin)
		{
			return s == null ? null : s.Substring(begin);
		}

		/// <summary>
		/// The characters from begin up to end (not included), as Java's substring; null for null.
		/// </summary>
		public static string substring(string s, int begin, int end)
		{
			return s == null ? null : s.Substring(begin, end - begin);
		}

		/// <summary>
		/// s without leading and trailing white space; null for null.
		/// </summary>
		public static string trim(string s)
		{
			return s == null ? null : s.Trim();
		}

		public static bool startsWith(string s, string prefix)
		{
			return s != null && prefix != null && s.StartsWith(prefix, System.StringComparison.Ordinal);
		}

		public static bool endsWith(string s, string suffix)
		{
			return s != null && suffix != null && s.EndsWith(suffix, System.StringComparison.Ordinal);
		}

		/// <summary>
		/// s in the named encoding (Java names such as "UTF8" or "UTF-16LE"); null for null.
		/// </summary>
		/// <exception cref="java.io.UnsupportedEncodingException">for an unknown encoding</exception>
		public static sbyte[] getBytes(string s, string encoding)
		{
			if (s == null)
			{
				return null;
			}
			System.Text.Encoding enc;
			try
			{
				enc = System.Text.Encoding.GetEncoding(encoding.Equals("UTF8", System.StringComparison.OrdinalIgnoreCase) ? "utf-8" : encoding);
			}
			catch (System.ArgumentException)
			{
				throw new java.io.UnsupportedEncodingException(encoding);
			}
			return (sbyte[]) (System.Array) enc.GetBytes(s);
		}

		/// <summary>
		/// The string whose UTF-16 little-endian bytes these are.
		/// </summary>
		public static string fromUTF16LEBytes(sbyte[] bytes)
		{
			return bytes == null ? null : System.Text.Encoding.Unicode.GetString((byte[]) (System.Array) bytes);
		}
		/// <summary>
		/// Whether s is a whole number in the radix that fits a long; false for null or "".
		/// </summary>
		public static bool isLong(string s, int radix)
		{
			if (isEmpty(s))
			{
				return false;
			}
			try
			{
				java.lang.Long.parseLong(s, radix);
				return true;
			}
			catch (java.lang.NumberFormatException)
			{
				return false;
			}
		}

		/// <summary>
		/// Whether every character of s is allowed: spaces, letters and digits each when their flag
		/// says so, and the characters of otherChars; false for null.
		/// </summary>
		public static bool isValidString(string s, bool allowSpaces, bool allowLetters, bool allowDigits, string otherChars)
		{
			if (s == null)
			{
				return false;
			}
			foreach (char c in s)
			{
				bool ok = (allowSpaces && c == ' ') || (allowLetters && char.IsLetter(c)) || (allowDigits && char.IsDigit(c))
					|| (otherChars != null && otherChars.IndexOf(c) >= 0);
				if (!ok)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The four bytes of a dotted IPv4 address; null for null or anything else.
		/// </summary>
		public static sbyte[] parseIpAddress(string s)
		{
			if (s == null)
			{
				return null;
			}
			string[] parts = s.Trim().Split('.');
			if (parts.Length != 4)
			{
				return null;
			}
			sbyte[] result = new sbyte[4];
			for (int i = 0; i < 4; i++)
			{
				int b;
				if (parts[i].Length == 0 || parts[i].Length > 3 || !int.TryParse(parts[i], System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out b) || b > 255)
				{
					return null;
				}
				result[i] = (sbyte) b;
			}
			return result;
		}

		/// <summary>
		/// The parts of s between the separators; null for null.
		/// </summary>
		public static string[] split(string s, char separator)
		{
			return s == null ? null : s.Split(separator);
		}

		/// <summary>
		/// At most limit parts of s, the last holding the rest; null for null.
		/// </summary>
		public static string[] split(string s, char separator, int limit)
		{
			return s == null ? null : s.Split(new char[] { separator }, limit);
		}

		/// <summary>
		/// s without the characters of chars at either end; null for null.
		/// </summary>
		public static string trim(string s, string chars)
		{
			return s == null ? null : s.Trim(chars.ToCharArray());
		}

		/// <summary>
		/// s with each character whose Java character type (Character.getType) is one of
		/// unsafeTypes, and is not one of allowed, replaced by replacement; null for null.
		/// </summary>
		public static string replaceUnsafeCharacters(string s, sbyte[] unsafeTypes, char[] allowed, char replacement)
		{
			if (s == null)
			{
				return null;
			}
			char[] result = s.ToCharArray();
			for (int i = 0; i < result.Length; i++)
			{
				char c = result[i];
				if (allowed != null && System.Array.IndexOf(allowed, c) >= 0)
				{
					continue;
				}
				int type = javaCharacterType(c);
				foreach (sbyte t in unsafeTypes)
				{
					if (t == type)
					{
						result[i] = replacement;
						break;
					}
				}
			}
			return new string(result);
		}

		/// <summary>
		/// The Java character type of c (UNASSIGNED 0, LINE_SEPARATOR 13, PARAGRAPH_SEPARATOR 14,
		/// CONTROL 15, FORMAT 16, PRIVATE_USE 18, SURROGATE 19; other types as Java numbers them).
		/// </summary>
		private static int javaCharacterType(char c)
		{
			switch (char.GetUnicodeCategory(c))
			{
				case System.Globalization.UnicodeCategory.UppercaseLetter: return 1;
				case System.Globalization.UnicodeCategory.LowercaseLetter: return 2;
				case System.Globalization.UnicodeCategory.TitlecaseLetter: return 3;
				case System.Globalization.UnicodeCategory.ModifierLetter: return 4;
				case System.Globalization.UnicodeCategory.OtherLetter: return 5;
				case System.Globalization.UnicodeCategory.NonSpacingMark: return 6;
				case System.Globalization.UnicodeCategory.EnclosingMark: return 7;
				case System.Globalization.UnicodeCategory.SpacingCombiningMark: return 8;
				case System.Globalization.UnicodeCategory.DecimalDigitNumber: return 9;
				case System.Globalization.UnicodeCategory.LetterNumber: return 10;
				case System.Globalization.UnicodeCategory.OtherNumber: return 11;
				case System.Globalization.UnicodeCategory.SpaceSeparator: return 12;
				case System.Globalization.UnicodeCategory.LineSeparator: return 13;
				case System.Globalization.UnicodeCategory.ParagraphSeparator: return 14;
				case System.Globalization.UnicodeCategory.Control: return 15;
				case System.Globalization.UnicodeCategory.Format: return 16;
				case System.Globalization.UnicodeCategory.PrivateUse: return 18;
				case System.Globalization.UnicodeCategory.Surrogate: return 19;
				case System.Globalization.UnicodeCategory.DashPunctuation: return 20;
				case System.Globalization.UnicodeCategory.OpenPunctuation: return 21;
				case System.Globalization.UnicodeCategory.ClosePunctuation: return 22;
				case System.Globalization.UnicodeCategory.ConnectorPunctuation: return 23;
				case System.Globalization.UnicodeCategory.OtherPunctuation: return 24;
				case System.Globalization.UnicodeCategory.MathSymbol: return 25;
				case System.Globalization.UnicodeCategory.CurrencySymbol: return 26;
				case System.Globalization.UnicodeCategory.ModifierSymbol: return 27;
				case System.Globalization.UnicodeCategory.OtherSymbol: return 28;
				case System.Globalization.UnicodeCategory.InitialQuotePunctuation: return 29;
				case System.Globalization.UnicodeCategory.FinalQuotePunctuation: return 30;
				default: return 0;
			}
		}
	}
}
