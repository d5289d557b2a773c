namespace com.obrotro.wing
{
	/// <summary>
	/// The farm cannot launch yet (for example a desktop is starting); the launch should be tried
	/// again after the hinted delay, with the retry key.
	/// </summary>
	public class RetryRequiredException : ResourceUseException
	{
		private int retryDelayHint;
		private string retryReason;
		private string retryKey;

		public RetryRequiredException(System.Exception cause) : base(cause == null ? null : cause.Message, cause)
		{
		}

		/// <summary>
		/// Seconds to wait before retrying.
		/// </summary>
		public virtual int getRetryDelayHint()
		{
			return retryDelayHint;
		}

		public virtual void setRetryDelayHint(int value)
		{
			retryDelayHint = value;
		}

		public virtual string getRetryReason()
		{
			return retryReason;
		}

		public virtual void setRetryReason(string value)
		{
			retryReason = value;
		}

		public virtual string getRetryKey()
		{
			return retryKey;
		}

		public virtual void setRetryKey(string value)
		{
			retryKey = value;
		}
	}
}
