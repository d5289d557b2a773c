// Stand-in for the farm's XML service: the "ctx1" password encoding and the A-to-P text form the
// XML client (com.obrotro.wing.core.xmlclient: AccessTokenConverter, ApplistTransaction) uses
// through ObrotroCodec.
using System.Text;

namespace StandIn.Farm
{
	/// <summary>
	/// ctx1 = encodeAtoP(encodeXOR(UTF-8 bytes, 0xA5)), as AccessTokenConverter builds it. Read
	/// from the names only: XOR each byte with the key; A to P writes each byte as two letters
	/// 'A' + its high and low four bits. The service only encodes (a stored password, compared
	/// with the one received; an icon) and never decodes.
	/// </summary>
	public static class Codec
	{
		public static string ctx1(string password)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(password);
			for (int i = 0; i < bytes.Length; i++)
			{
				bytes[i] ^= 0xA5;
			}
			return encodeAtoP(bytes);
		}

		public static string encodeAtoP(byte[] bytes)
		{
			StringBuilder text = new StringBuilder(bytes.Length * 2);
			foreach (byte b in bytes)
			{
				text.Append((char) ('A' + (b >> 4))).Append((char) ('A' + (b & 15)));
			}
			return text.ToString();
		}
	}
}
