using System;
using System.Collections;
using com.obrotro.wing.util;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.obrotro.wi.pageutils
{
	/// <summary>
	/// Contains information about the currently displayed nav bar with footer page.
	/// 
	/// This is a Enum class designed for use in a switch statement which also provides
	/// the ability to output a string describing itself (useful in constucting URLs for source switching).
	/// </summary>
	public class NavLink
	{
		//keep track of each created instance in a static array
		private static readonly java.util.ArrayList ALL_INSTANCES = new java.util.ArrayList();

		//=============================================================================
		// Instance Creation
		//=============================================================================
		public static readonly NavLink LOGIN = new NavLink("login");
		/// <summary>
		/// Each instance registers itself in ALL_INSTANCES on creation, so fromString finds only
		/// links declared here.
		/// </summary>
		public static readonly NavLink MESSAGES = new NavLink("messages");
		public static readonly NavLink LOGINSETTINGS = new NavLink("loginsettings");
		public static readonly NavLink APPLIST = new NavLink("applist");
		public static readonly NavLink SETTINGS = new NavLink("settings");
		private String name;
		//unique constructor, to ensure only ever static instances of this class are created
		private NavLink(String name) 
		{ 
			this.name = name; 
			// ALL_INSTANCES must be initialised before these fields; it is declared first, so
			// static initialisation order guarantees this.
			ALL_INSTANCES.add(this); 
		}

		/// <summary>
		/// Return the name of this NavLink.
		/// </summary>
		public override String ToString()
		{
			return name;
		}

		/// <summary>
		/// Tries to return the NavLink whose name corresponds to 
		/// the specified string.
		/// </summary>
		/// <param name="str">The name to look up</param>
		/// <returns>The matching NavLink, or null if there is none</returns>
		public static NavLink fromString(String str)
		{
			// Matching is exact and case-sensitive; an unknown or null name returns null.
			NavLink returnVal = null;
			java.util.Iterator it = ALL_INSTANCES.iterator();
			while (it.hasNext())
			{
				NavLink navLink = (NavLink) it.next();
                                   if (StringImpl.equals(navLink.ToString(), (object) str) == true)
				{
					returnVal = navLink;
					break;
				}
			}
			return returnVal;
		}
	}
}
