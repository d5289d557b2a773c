/*
 * Defines a fixed set of search outcomes, each with a name and a rank: OK is 1, PARTIAL_PERSISTENT
 * is 2 and PARTIAL_TEMP is 3. The static constructor builds all three, and ToString returns the
 * name.
 */
using com.ms.vjsharp.util;
using java.io;
using java.lang;
using com.ms.vjsharp.lang;

namespace com.obrotro.wing.webpn
{
	public class SearchStatus
	{
		private string name = null;
		
		private int precedence;
		
		public static readonly SearchStatus OK;
		public static readonly SearchStatus PARTIAL_PERSISTENT;
		public static readonly SearchStatus PARTIAL_TEMP;
		
		private  SearchStatus(string name, int precedence)
		{
			this.name = null;
			this.name = name;
			this.precedence = precedence;
		}
		
		/// <summary>
		/// Compares ranks strictly: PARTIAL_TEMP against OK gives 3 &gt; 1, which is true, and a
		/// status against itself gives false. A null argument throws IllegalArgumentException.
		/// </summary>
		public virtual bool isHigherPrecedenceThan(SearchStatus toComp)
		{
			if (toComp == null)
			{
				throw new IllegalArgumentException("Cannot compare to null");
			}
			return precedence > toComp.precedence;
		}
		
		public override string ToString()
		{
			return name;
		}
		
		new public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		static SearchStatus()
		{
			OK = new SearchStatus("OK", 1);
			PARTIAL_PERSISTENT = new SearchStatus("PARTIAL_PERSISTENT", 2);
			PARTIAL_TEMP = new SearchStatus("PARTIAL_TEMP", 3);
		}
	}
}
