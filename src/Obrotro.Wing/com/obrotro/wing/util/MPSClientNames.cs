namespace com.obrotro.wing.util
{
	/// <summary>
	/// The client names a launched session is given: a unique name is "WI_" followed by 17
	/// random characters of the URL-safe Base64 alphabet (letters, digits, "-" and "_"), 20 in
	/// all, the longest client name a server takes.
	/// </summary>
	public sealed class MPSClientNames
	{
		private const string PREFIX = "WI_";
		private const int NAME_LENGTH = 20;
		private const string ALPHABET = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-_";

		private static readonly System.Security.Cryptography.RandomNumberGenerator random = System.Security.Cryptography.RandomNumberGenerator.Create();

		private MPSClientNames()
		{
		}

		/// <summary> A new unique client name.</summary>
		public static string generateUnique()
		{
			byte[] bytes = new byte[NAME_LENGTH - PREFIX.Length];
			lock (random)
			{
				random.GetBytes(bytes);
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder(PREFIX);
			foreach (byte b in bytes)
			{
				sb.Append(ALPHABET[b % ALPHABET.Length]);
			}
			return sb.ToString();
		}

		/// <summary> Whether name has the form generateUnique gives.</summary>
		public static bool isValidUniqueName(string name)
		{
			if (name == null || name.Length != NAME_LENGTH || !name.StartsWith(PREFIX))
			{
				return false;
			}
			for (int i = PREFIX.Length; i < name.Length; i++)
			{
				if (ALPHABET.IndexOf(name[i]) < 0)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// A client name made from the token's short user name: its letters, digits, "-" and "_",
		/// at most 20 of them; null when the token has no user name.
		/// </summary>
		public static string fromAccessToken(com.obrotro.authentication.tokens.AccessToken token)
		{
			string user = token == null ? null : token.getShortUserName();
			if (user == null)
			{
				return null;
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (char c in user)
			{
				if (sb.Length == NAME_LENGTH)
				{
					break;
				}
				if (char.IsLetterOrDigit(c) || c == '-' || c == '_')
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}
	}
}
