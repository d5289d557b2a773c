namespace com.obrotro.wing.types
{
	/// <summary>
	/// The outcome of checking an access token. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class AccessTokenValidationResult
	{
		public static readonly AccessTokenValidationResult SUCCESS = new AccessTokenValidationResult("success", true);
		public static readonly AccessTokenValidationResult SUCCESS_IN_EXPIRY_PERIOD = new AccessTokenValidationResult("success-in-expiry-period", true);
		public static readonly AccessTokenValidationResult FAILED = new AccessTokenValidationResult("failed", false);
		public static readonly AccessTokenValidationResult FAILED_SECRET_EXPIRED = new AccessTokenValidationResult("failed-secret-expired", false);
		public static readonly AccessTokenValidationResult FAILED_NOT_LICENSED = new AccessTokenValidationResult("failed-not-licensed", false);
		public static readonly AccessTokenValidationResult FAILED_ACCOUNT_LOCKED_OUT = new AccessTokenValidationResult("failed-account-locked-out", false);
		public static readonly AccessTokenValidationResult FAILED_ACCOUNT_DISABLED = new AccessTokenValidationResult("failed-account-disabled", false);
		public static readonly AccessTokenValidationResult FAILED_OUTSIDE_LOGIN_HOURS = new AccessTokenValidationResult("failed-outside-login-hours", false);
		public static readonly AccessTokenValidationResult FAILED_ACCOUNT_EXPIRED = new AccessTokenValidationResult("failed-account-expired", false);

		private string name;
		private bool success;

		private AccessTokenValidationResult(string name, bool success)
		{
			this.name = name;
			this.success = success;
		}

		/// <summary>
		/// True for the results that let the user in (a password about to expire included).
		/// </summary>
		public bool isSuccess()
		{
			return success;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
