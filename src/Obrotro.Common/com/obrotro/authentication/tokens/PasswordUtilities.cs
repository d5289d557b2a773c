using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.obrotro.authentication.tokens
{
	[JavaFlags(0x20)]
	public class PasswordUtilities
	{
		private const short OBFUSCATION_KEY = 27709;

		private PasswordUtilities()
		{
		}

		/**
		 * Masks each character of a password with the obfuscation key, so that
		 * the serialised form holds no plain password.
		 */
		public static short[] obfuscate(char[] password)
		{
			short[] result = new short[password.Length];
			for (int i = 0; i < password.Length; i++)
			{
				result[i] = (short)(password[i] ^ OBFUSCATION_KEY);
			}
			return result;
		}

		/**
		 * Reverses obfuscate.
		 */
		public static char[] unobfuscate(short[] obfuscated)
		{
			char[] result = new char[obfuscated.Length];
			for (int i = 0; i < obfuscated.Length; i++)
			{
				// Going through ushort keeps all 16 bits when a negative short is turned back into
				// a char.
				result[i] = (char)(ushort)(obfuscated[i] ^ OBFUSCATION_KEY);
			}
			return result;
		}

		public new virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
