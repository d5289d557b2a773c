/*
 * Presents a Source as a farm: it forwards the name request to the source, and sends token checks
 * and password changes through casts to other interfaces the source must also implement.
 */
namespace com.obrotro.wing.webpnimpl
{
	using com.obrotro.authentication.tokens;
	using com.obrotro.wing;
	using com.obrotro.wing.core;
	using com.obrotro.wing.types;
	using com.obrotro.wing.webpn;
	using com.ms.vjsharp.cor;
	using java.lang;
	using System.Runtime.CompilerServices;

	[JavaInterfaces("1;com/obrotro/wing/webpn/MPSFarm;"), JavaFlags(0x30)]
	public sealed class MPSFarmImpl : MPSFarm
	{
		private Source source;

		public MPSFarmImpl(Source source)
		{
			if (source == null)
			{
				throw new IllegalArgumentException("source must be non-null");
			}
			this.source = source;
		}

		[JavaThrownExceptions("1;com/obrotro/wing/SourceIOException;")]
		public AccessTokenValidity checkAccessTokenWithExpiry(AccessToken token)
		{
			// Works only when the source also implements AccessTokenValidator; otherwise the cast
			// throws InvalidCastException before any call is made.
			return ((AccessTokenValidator) this.source).checkAccessTokenWithExpiry(token);
		}

		[JavaThrownExceptions("1;com/obrotro/wing/SourceIOException;")]
		public ChangePasswordResult changePassword(AccessToken token, string oldPassword, string newPassword)
		{
			// The same cast rule applies here: the source must implement PasswordChanger, and both
			// passwords are passed on unchanged.
			return ((PasswordChanger) this.source).changePassword(token, oldPassword, newPassword);
		}

		public string getName()
		{
			return this.source.getName();
		}

		[JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
            com.ms.vjsharp.lang.ObjectImpl.clone((object) this);
            // The copy is shallow, so it shares the same source object as this instance.
            return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString((object) this);
		}
    }
}
