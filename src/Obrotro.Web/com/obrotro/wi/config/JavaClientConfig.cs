using System;
using com.obrotro.wi.types;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// The Java client's packages the administrator chose: JavaClientPackages lists JavaPackage
	/// names (Audio, ClientDriveMapping, Clipboard, ConfigUI, PrinterMapping, SecureICA, SSL,
	/// ZeroLatency).
	/// </summary>
	public class JavaClientConfig
	{
		private java.util.List selectedPackages = new java.util.ArrayList();

		public JavaClientConfig(ConfigurationValues values)
		{
			java.util.Iterator it = values.getList("JavaClientPackages").iterator();
			while (it.hasNext())
			{
				JavaPackage p = JavaPackage.fromString((String)it.next());
				if (p == null)
				{
					throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "JavaClientPackages" });
				}
				selectedPackages.add(p);
			}
		}

		public virtual java.util.List getSelectedPackages()
		{
			return selectedPackages;
		}
	}
}
