using System;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// How the diagnostic log holds back repeats: a message logged again within
	/// LogDuplicateInterval seconds (3600) is logged at most LogDuplicateLimit times (10).
	/// </summary>
	public class DiagnosticLoggerConfiguration
	{
		private int duplicateLogInterval;
		private int duplicateLogLimit;

		public DiagnosticLoggerConfiguration(ConfigurationValues values)
		{
			duplicateLogInterval = values.getInt("LogDuplicateInterval", 3600);
			duplicateLogLimit = values.getInt("LogDuplicateLimit", 10);
		}

		public virtual int getDuplicateLogInterval()
		{
			return duplicateLogInterval;
		}

		public virtual int getDuplicateLogLimit()
		{
			return duplicateLogLimit;
		}
	}
}
