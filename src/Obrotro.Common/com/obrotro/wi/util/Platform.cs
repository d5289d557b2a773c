namespace com.obrotro.wi.util
{
	/// <summary> An unsual class to get the platform we are in.
	/// 
	/// </summary>
	public class Platform
	{

		/// <summary>
		/// This build runs on .NET, so isDotNet is true and isJava false.
		/// </summary>
		private static bool isDotNet_ = true;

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
