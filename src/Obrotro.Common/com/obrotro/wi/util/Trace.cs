using System;

namespace com.obrotro.wi.util
{
	/// <summary>
	/// Diagnostic tracing by type ("Network", "Authentication", "SOCKET_POOL", ...). The types that
	/// are on are named in the application setting "Trace" as a comma-separated list ("*" turns all
	/// of them on); messages go to System.Diagnostics.Trace with the tracing object's class.
	/// </summary>
	public sealed class Trace
	{
		private Trace()
		{
		}

		public static bool enabled(String type)
		{
			String types = System.Configuration.ConfigurationManager.AppSettings["Trace"];
			if (types == null)
			{
				return false;
			}
			foreach (String t in types.Split(','))
			{
				String name = t.Trim();
				if (name == "*" || String.Equals(name, type, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		public static bool isTypeEnabled(String type)
		{
			return enabled(type);
		}

		/// <summary>
		/// An integer application setting, 0 when it is not set or not a number.
		/// </summary>
		public static int getPropertyAsInteger(String name)
		{
			int value;
			return Int32.TryParse(System.Configuration.ConfigurationManager.AppSettings[name], out value) ? value : 0;
		}

		public static void trace(Object source, String message)
		{
			System.Diagnostics.Trace.WriteLine(sourceName(source) + ": " + message);
		}

		public static void trace(Object source, String message, Object extra)
		{
			trace(source, message + " " + extra);
		}

		public static void traceIf(bool condition, Object source, String message)
		{
			if (condition)
			{
				trace(source, message);
			}
		}

		public static void traceIf(bool condition, Object source, String message, Object extra)
		{
			if (condition)
			{
				trace(source, message, extra);
			}
		}

		private static String sourceName(Object source)
		{
			if (source is java.lang.Class)
			{
				return ((java.lang.Class) source).getName();
			}
			return source == null ? "" : source.GetType().FullName;
		}
	}
}
