/*
 * Orders Displayable objects by display name through the default-locale Collator. It treats a null
 * name as empty and any pair that is not both Displayable as equal.
 */
using com.ms.vjsharp.util;
using java.text;
using java.lang;

namespace com.obrotro.wing.webpn
{
	public class DisplayableComparator : java.util.Comparator
	{
		public virtual int compare(object a, object b)
		{
			int bComp = 0;
			if (a is Displayable && b is Displayable)
			{
				Collator collator = Collator.getInstance();
				string strA = (((Displayable) a)).getDisplayName();
				string strB = (((Displayable) b)).getDisplayName();
				// A null name is replaced by the empty string, so a missing name sorts like "" and
				// the collator never receives null.
				if (strA == null)
				{
					strA = "";
				}
				if (strB == null)
				{
					strB = "";
				}
				bComp = collator.compare(strA, strB);
			}
			return bComp;
		}

		new public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
