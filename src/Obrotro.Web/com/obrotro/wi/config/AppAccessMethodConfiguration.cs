/*
 * Reads the list of enabled access methods once, then answers whether a given method is among them
 * by comparing names without regard to case.
 */
using System;
using com.obrotro.wing.types;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// How resources are reached: ApplicationAccessMethods lists Remote and/or Streaming
	/// (Remote by default).
	/// </summary>
	public class AppAccessMethodConfiguration
	{
		private java.util.List methods;

		public AppAccessMethodConfiguration(ConfigurationValues values)
		{
			// When the setting is absent the list holds only Remote, so Streaming is off by
			// default.
			methods = ConfigurationValues.splitList(values.getString("ApplicationAccessMethods", "Remote"));
		}

		public virtual bool isEnabledAppAccessMethod(AppAccessMethod method)
		{
			java.util.Iterator it = methods.iterator();
			while (it.hasNext())
			{
				if (method != null && String.Equals((String)it.next(), method.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}
	}
}
