namespace com.obrotro.wing.types
{
	/// <summary>
	/// The colours of a session: 16, 256, high colour (16 bit) or true colour (24 bit). The
	/// instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class ColorDepth
	{
		public static readonly ColorDepth COLOR_16 = new ColorDepth("16", 1, 8);
		public static readonly ColorDepth COLOR_256 = new ColorDepth("256", 2, 8);
		public static readonly ColorDepth COLOR_HIGH = new ColorDepth("high", 4, 16);
		public static readonly ColorDepth COLOR_TRUE = new ColorDepth("true", 8, 24);

		private static readonly ColorDepth[] ALL = { COLOR_16, COLOR_256, COLOR_HIGH, COLOR_TRUE };

		private string name;
		private int ica;
		private int rdp;

		private ColorDepth(string name, int ica, int rdp)
		{
			this.name = name;
			this.ica = ica;
			this.rdp = rdp;
		}

		/// <summary>
		/// The ICA code: 1, 2, 4 or 8 (the codes the farm also uses for published apps).
		/// </summary>
		public int toICA()
		{
			return ica;
		}

		/// <summary>
		/// Bits per pixel for the RDP client, which has no depth below 8.
		/// </summary>
		public int toRDP()
		{
			return rdp;
		}

		/// <summary>
		/// The depth with the given ICA code; null for null or any other string.
		/// </summary>
		public static ColorDepth fromICAString(string value)
		{
			for (int i = 0; i < ALL.Length; i++)
			{
				if (java.lang.Integer.toString(ALL[i].ica).Equals(value))
				{
					return ALL[i];
				}
			}
			return null;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
