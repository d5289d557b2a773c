/*
 * Base for all warnings, holding the key that Warner localizes, shows and logs.
 */
namespace com.obrotro.wi.install.warn
{
	public abstract class Warning
	{
		public Warning(string warningString)
		{
			this.warningString = warningString;
		}
		
		public virtual string getWarningString()
		{
			return warningString;
		}
		
		private string warningString;
	}
}
