namespace com.obrotro.wi.util
{
	/// <summary> An unsual class to get the platform we are in.
	/// 
	/// </summary>
	public class Platform
	{

		/// <summary>
		/// Never assigned elsewhere in this class, so isDotNet is always false and isJava always
		/// true.
		/// </summary>
		private static bool isDotNet_ = false;

		private Platform()
		{
		}

		public static bool isDotNet()
		{
			return isDotNet_;
		}

		public static bool isJava()
		{
			bool retValue = true;
			// Exclusive-or with true negates the flag.
			return isDotNet_ ^ retValue;
		}
	}
}
