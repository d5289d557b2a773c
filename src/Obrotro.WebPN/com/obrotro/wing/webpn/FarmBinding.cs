/*
 * Holds one farm's name together with the access token for that farm, and checks both as they come
 * in. The name must be non-null and non-empty and the token non-null, or IllegalArgumentException
 * is thrown. The name cannot change after construction, while setAccessToken can replace the token
 * under the same check.
 */
using System;
using com.ms.vjsharp.util;
using java.io;
using java.lang;
using com.obrotro.authentication.tokens;
using com.ms.vjsharp.lang;

namespace com.obrotro.wing.webpn
{
	public class FarmBinding : Serializable
	{
		private string farm = null;
		private com.obrotro.authentication.tokens.AccessToken token = null;
		
		public FarmBinding(string farm, com.obrotro.authentication.tokens.AccessToken token)
		{
			this.farm = null;
			this.token = null;
			validateFarmName(farm);
			validateToken(token);
			this.farm = farm;
			this.token = token;
		}
		
		public virtual string getFarmName()
		{
			return this.farm;
		}
		
		public virtual com.obrotro.authentication.tokens.AccessToken getAccessToken()
		{
			return this.token;
		}
		
		/// <summary>
		/// Validation runs before assignment, so passing null throws and leaves the previous token
		/// in place.
		/// </summary>
		public virtual void  setAccessToken(com.obrotro.authentication.tokens.AccessToken token)
		{
			validateToken(token);
			this.token = token;
		}
		
		private static void  validateFarmName(string name)
		{
			if (name == null || "".Equals(name))
			{
				throw new IllegalArgumentException("The farm name must be non-null and non-empty");
			}
		}
		
		private static void  validateToken(com.obrotro.authentication.tokens.AccessToken token)
		{
			if (token == null)
			{
				throw new IllegalArgumentException("The access token must be non-null");
			}
		}
		
		new public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
