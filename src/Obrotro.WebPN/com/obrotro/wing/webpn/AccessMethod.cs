/*
 * Defines a fixed set of three access methods: DISPLAY, STREAM and LOCATION. Each is created once
 * in the static constructor, and ToString prints it by name.
 */
using java.lang;
using com.obrotro.wing.config;

namespace com.obrotro.wing.webpn
{
	public sealed  class AccessMethod
	{
		private string name = null;
		
		public static readonly AccessMethod DISPLAY;
		public static readonly AccessMethod STREAM;
		public static readonly AccessMethod LOCATION;
		
		/// <summary>
		/// The constructor is private, so only this class creates instances; with no Equals
		/// override, two values are equal only when they are the same object.
		/// </summary>
		private  AccessMethod(string name)
		{
			this.name = null;
			this.name = name;
		}
		
		public override string ToString()
		{
			return this.name;
		}
		
		new public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		static AccessMethod()
		{
			DISPLAY = new AccessMethod("DISPLAY");
			STREAM = new AccessMethod("STREAM");
			LOCATION = new AccessMethod("LOCATION");
		}
	}
}
