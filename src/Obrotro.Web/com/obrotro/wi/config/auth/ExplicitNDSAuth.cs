using System;

namespace com.obrotro.wi.config.auth
{
	/// <summary>
	/// Explicit logon to Novell Directory Services: NDSContexts lists the contexts allowed (any
	/// when empty).
	/// </summary>
	public class ExplicitNDSAuth : ExplicitAuth
	{
		private java.util.List contexts;

		public ExplicitNDSAuth(ConfigurationValues values) : base(values)
		{
			contexts = values.getList("NDSContexts");
		}

		public virtual java.util.List getContextList()
		{
			return contexts;
		}

		/// <summary> Whether the context is one of NDSContexts, ignoring case.</summary>
		public virtual bool isValidContext(String context)
		{
			java.util.Iterator it = contexts.iterator();
			while (it.hasNext())
			{
				if (String.Equals((String)it.next(), context, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}
	}
}
