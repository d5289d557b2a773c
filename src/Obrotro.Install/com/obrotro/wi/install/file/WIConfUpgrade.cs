/*
 * Static helpers for upgrading a WIConfiguration: one extends a comma-separated property value,
 * and the other filters a comma-separated list of fixed-size token groups.
 */
using System;
using java.util;
using com.obrotro.wi.install;

namespace com.obrotro.wi.install.file
{
public partial class WIConfUpgrade
{

	private static readonly java.util.Map newClientConfigKey = new java.util.HashMap();

	private  WIConfUpgrade()
	{
	}

	/// <summary>
	/// A missing or empty value gets extraValueData alone; otherwise it is appended after a comma,
	/// without a duplicate check.
	/// </summary>
	private static void appendExtraClientConfigData(WIConfiguration newConfiguration, String key, String extraValueData)
	{
		String existingValue = newConfiguration.getPropertyValue(key);
		if (existingValue == null || existingValue.Equals(""))
			newConfiguration.setPropertyValue(key, extraValueData);
		else
			newConfiguration.setPropertyValue(key, existingValue + "," + extraValueData);
	}

	private static String removeIPPrefixFormat(String setting, int components)
	{
		StringTokenizer st = new StringTokenizer(setting, ",");
		String result = "";

		// A token count that is not a multiple of components returns the setting unchanged.
		if (st.countTokens() % components != 0)
		{
			return setting;
		}
		
		while (st.hasMoreTokens())
		{
			String srcNetwork = st.nextToken(), nextToken = null;
			bool needsConversion = false;
			
			if (srcNetwork.IndexOf('/') != -1 || srcNetwork.Equals("*"))
			{
				needsConversion = true;
				result += srcNetwork + ",";
			}

			for (int i = 1; i < components; i++)
			{
				nextToken = st.nextToken();
				if (needsConversion)
					result += nextToken + ",";
			}
		}
		// Drops the trailing comma; if no group was kept, the result stays empty.
		if (result.EndsWith(",", StringComparison.Ordinal))
		{
			result = result.Substring(0, result.Length - 1);
		}
		return result;
	}
}
}
