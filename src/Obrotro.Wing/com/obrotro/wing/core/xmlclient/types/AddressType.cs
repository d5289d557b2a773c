/*
 * Fixed set of six address kinds, each bound to its wire token, such as "dot" for IPv4. The
 * constructor is private, so the static fields are the only instances and can be compared by
 * reference.
 */
namespace com.obrotro.wing.core.xmlclient.types
{
	using System;
	using com.ms.vjsharp.cor;

	public sealed class AddressType
	{
		private System.String type = null;

		public static readonly AddressType DNS = new AddressType("dns");
		public static readonly AddressType DNS_PORT = new AddressType("dns-port");
		public static readonly AddressType IPv4 = new AddressType("dot");
		public static readonly AddressType IPv4_PORT = new AddressType("dot-port");
		public static readonly AddressType PORT = new AddressType("port");
		public static readonly AddressType URI = new AddressType("uri");

		private AddressType(System.String type)
		{
			this.type = type;
		}

		public override System.String ToString()
		{
			return type;
		}

		/// <summary>
		/// Needs an exact, case-sensitive match, so "DNS" or null returns null rather than
		/// throwing.
		/// </summary>
		public static AddressType parse(System.String value)
		{
			if ("dns".Equals(value))
			{
				return DNS;
			}
			else if ("dns-port".Equals(value))
			{
				return DNS_PORT;
			}
			else if ("dot".Equals(value))
			{
				return IPv4;
			}
			else if ("dot-port".Equals(value))
			{
				return IPv4_PORT;
			}
			else if ("port".Equals(value))
			{
				return PORT;
			}
			else if ("uri".Equals(value))
			{
				return URI;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Maps only DNS and IPv4 from the other AddressType; every other input, including null,
		/// gives null.
		/// </summary>
		public static AddressType convert(com.obrotro.wing.types.AddressType src)
		{
			if (src == com.obrotro.wing.types.AddressType.DNS)
			{
				return AddressType.DNS;
			}
			else if (src == com.obrotro.wing.types.AddressType.IPv4)
			{
				return AddressType.IPv4;
			}
			return null;
		}
	}
}
