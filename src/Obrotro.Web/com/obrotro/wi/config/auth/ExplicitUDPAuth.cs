using System;

namespace com.obrotro.wi.config.auth
{
	/// <summary>
	/// Explicit logon to Windows domains (user, domain, password). The logon page's domain
	/// field: HideDomainField (Off), DomainSelection (the domains offered in a list) and the
	/// allowed domains LoginDomains with RestrictDomains.
	/// </summary>
	public class ExplicitUDPAuth : ExplicitAuth
	{
		private bool domainFieldHidden;
		private java.util.List domainSelection;
		private java.util.List domains;

		public ExplicitUDPAuth(ConfigurationValues values) : base(values)
		{
			domainFieldHidden = values.getBoolean("HideDomainField", false);
			domainSelection = values.getList("DomainSelection");
			domains = values.getList("LoginDomains");
		}

		public virtual bool getDomainFieldHidden()
		{
			return domainFieldHidden;
		}

		public virtual java.util.List getDomainSelection()
		{
			return domainSelection;
		}

		public virtual String[] getDomainSelectionArray()
		{
			return (String[])domainSelection.toArray(new String[0]);
		}

		public virtual java.util.List getDomains()
		{
			return domains;
		}

		public virtual String[] getDomainsArray()
		{
			return (String[])domains.toArray(new String[0]);
		}
	}
}
