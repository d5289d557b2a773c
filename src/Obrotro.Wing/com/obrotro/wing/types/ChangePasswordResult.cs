namespace com.obrotro.wing.types
{
	/// <summary>
	/// The outcome of a password change. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class ChangePasswordResult
	{
		public static readonly ChangePasswordResult SUCCESS = new ChangePasswordResult("success");
		public static readonly ChangePasswordResult NOT_SUPPORTED = new ChangePasswordResult("not-supported");
		public static readonly ChangePasswordResult UNKNOWN_FAILURE = new ChangePasswordResult("unknown-failure");
		public static readonly ChangePasswordResult USER_OR_OLD_INVALID = new ChangePasswordResult("user-or-old-invalid");
		public static readonly ChangePasswordResult NEW_INVALID = new ChangePasswordResult("new-invalid");
		public static readonly ChangePasswordResult FAILED_CONSISTENCY_CHECK = new ChangePasswordResult("failed-consistency-check");

		private string name;

		private ChangePasswordResult(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
