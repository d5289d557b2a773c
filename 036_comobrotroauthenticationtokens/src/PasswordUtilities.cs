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
