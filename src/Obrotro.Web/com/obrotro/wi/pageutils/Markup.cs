using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.wi.pageutils
{
	/// <summary>
	/// Common Markup Utils used for pages.
	/// </summary>
	public class Markup
	{
		//CSS class applied to form labels when form validation fails
		public const String invalidFieldLabelClass = "invalidField";

		//If a keyvalue message is required for the error specified in the field, this
		//prefix indicates it is required.
         public const String invalidFieldLabelPrefix = "*";

		/// <summary>
		/// For select list items etc. Excludes trailing/leading whitespace.
		/// </summary>
		/// <returns>HTML needed to pre-select a select list item</returns>
		public static String selectedStr(bool val)
		{
			// Returns an empty string when false, so it can be placed inside a tag without adding
			// an attribute.
			return val ? "selected=\"selected\"" : "";
		}

		/// <summary>
		/// For select list items etc. Excludes trailing/leading whitespace.
		/// </summary>
		/// <returns>HTML needed to disable an item</returns>
		public static String disabledStr(bool val)
		{
			return (val ? "disabled=\"disabled\"" : "");
		}

		/// <summary>
		/// For select list items etc. Excludes trailing/leading whitespace.
		/// </summary>
		/// <returns>HTML needed to check a check box</returns>
		public static String checkedStr(bool val)
		{
			return (val ? "checked=\"checked\"" : "");
		}
	}
}
