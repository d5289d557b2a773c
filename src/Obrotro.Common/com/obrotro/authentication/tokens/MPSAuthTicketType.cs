using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.obrotro.authentication.tokens
{
	/**
	 *
	 * AuthTicket type object.
	 */
	public class MPSAuthTicketType
	{
		private String name;
		/// <summary>
		/// The constructor is private, so CTXS1 is the only instance the shown code creates. A
		/// reference comparison is therefore enough to recognise it.
		/// </summary>
		public static readonly MPSAuthTicketType CTXS1 = new MPSAuthTicketType("CTXS1");

		private MPSAuthTicketType(String name)
		{
			this.name = name;
		}

		/**
		 * Gets the AuthTicket type name.
		 *
		 * @return  A string with the AuthTicket type name.
		 */
		public virtual String getName()
		{
			return name;
		}

		public new virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
