namespace com.obrotro.radius.impl
{
	using System.Collections.Generic;

	public partial class PacketImpl
	{
		/// <summary>
		/// The length field is two bytes, high byte first.
		/// </summary>
		public static int parsePacketLen(sbyte[] header)
		{
			return (((int)header[2] & 255) << 8) | ((int)header[3] & 255);
		}

		/// <summary>
		/// Adds one more value for the type, after those it already has. The value is copied into
		/// an sbyte[] of its own: callers pass byte[] data cast to sbyte[], which Mono refuses to
		/// store in a list of sbyte[].
		/// </summary>
		public virtual void addAttributeValue(sbyte type, sbyte[] value)
		{
			sbyte[] copy = new sbyte[value.Length];
			System.Buffer.BlockCopy(value, 0, copy, 0, value.Length);
			if (!this.m_attributes.ContainsKey((byte)type))
			{
				this.m_attributes[(byte)type] = new List<sbyte[]>();
			}
			this.m_attributes[(byte)type].Add(copy);
		}

		/// <summary>
		/// Replaces every value the type had with this one.
		/// </summary>
		public virtual void setAttribute(sbyte type, sbyte[] value)
		{
			this.clearAttribute(type);
			this.addAttributeValue(type, value);
		}
	}
}
