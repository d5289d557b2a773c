/*
 * Represents a RADIUS packet as a code plus a map from attribute type to the values of that type,
 * and converts it to and from wire format. getWireData lays out the 20-byte header with a fresh
 * random request authenticator, puts a Message-Authenticator attribute first, then writes every
 * stored value. It hides User-Password values with the secret and signs the finished packet with
 * HMAC-MD5. validateResponseData checks a received reply against the request bytes and the secret
 * before the data constructor parses it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace com.obrotro.radius.impl
{
	using com.obrotro.radius;
	using System;
	using System.IO;

    public partial class PacketImpl : RadiusPacket
	{
		public sbyte m_code;
		/// <summary>
		/// Each type byte maps to all of its values; getAttribute returns only the first.
		/// </summary>
		public Dictionary<byte, List<sbyte[]>> m_attributes;
		public const string STRING_ENCODING = "UTF8";
		/// <summary>
		/// No byte-order mark, so encoding a string yields only the UTF-8 bytes of its characters.
		/// </summary>
		public static Encoding UTF8EncodingWithNoBOM = new UTF8Encoding(false);
		public const int AUTHENTICATOR_SIZE = 16;
		public const int PKT_HEADER_SIZE = 20;
		public const int PKT_HEADER_OFFSET_CODE = 0;
		public const int PKT_HEADER_OFFSET_ID = 1;
		public const int PKT_HEADER_OFFSET_LEN = 2;
		public const int PKT_HEADER_OFFSET_AUTH = 4;
		public const int ATTR_HEADER_SIZE = 2;
		public const int ATTR_HEADER_OFFSET_TYPE = 0;
		public const int ATTR_HEADER_OFFSET_LEN = 1;
		public const int MAX_PACKET_SIZE = 4096;
		public const int MIN_PACKET_SIZE = 20;
		public const int MAX_ATTR_SIZE = 255;
		public const int MIN_ATTR_SIZE = 2;
		public const int MAX_ATTR_VALUE_SIZE = 253;
		public const int MAX_USER_NAME_ATTR_SIZE = 253;
		public const int MIN_USER_NAME_ATTR_SIZE = 1;
		public const int MAX_USER_PASSWORD_ATTR_SIZE = 128;
		public const int MIN_USER_PASSWORD_ATTR_SIZE = 16;
		public const int USER_PASSWORD_ATTR_SEG_SIZE = 16;
		private const int PW_BLOBSIZE = 16;
		private const int SIGNATURE_SIZE = 16;
		public PacketImpl(sbyte code)
		{
			this.m_code = 0;
			this.m_attributes = null;
			this.m_code = code;
			this.m_attributes = new Dictionary<byte, List<sbyte[]>>(10);
		}
		/// <summary>
		/// data must already have passed validateResponseData, which keeps every attribute length
		/// between 2 and 255 and inside the declared packet length. Parsing starts after the
		/// 20-byte header and steps forward by each attribute's length byte.
		/// </summary>
		public PacketImpl(sbyte[] data)
		{
			this.m_code = 0;
			this.m_attributes = null;
			this.m_code = PacketImpl.parsePacketCode(data);
			this.m_attributes = new Dictionary<byte, List<sbyte[]>>(10);
			int packetLen = PacketImpl.parsePacketLen(data);
			for (int i = 20; i < packetLen; i += PacketImpl.parseAttributeLen(data, i))
			{
				this.addAttributeValue(PacketImpl.parseAttributeType(data, i), PacketImpl.parseAttributeValue(data, i));
			}
		}

		public virtual sbyte getCode()
		{
			return this.m_code;
		}

		/// <summary>
		/// Returns the first value stored for the type, or null when there is none.
		/// </summary>
		public virtual sbyte[] getAttribute(sbyte type)
		{
			
			if (this.m_attributes.ContainsKey((byte)type))
			{
				return this.m_attributes[(byte)type][0];
			}
			return null;
		}

		/// <summary>
		/// Removes every value of the type at once.
		/// </summary>
		public virtual void clearAttribute(sbyte type)
		{
			if (this.m_attributes.ContainsKey((byte)type))
			{
				this.m_attributes.Remove((byte)type);
			}
		}

		public virtual void setUserName(string name)
		{
			this.setStringAttribute(1, name);
		}

		/// <summary>
		/// Stored in plain text; getWireData hides it with the secret when the packet is encoded.
		/// </summary>
		public virtual void setUserPassword(string password)
		{
			this.setStringAttribute(2, password);
		}

		public virtual sbyte[][] getAttributeValues(sbyte type)
		{
			var tb = (byte)type;
			if (this.m_attributes.ContainsKey(tb))
			{
				return this.m_attributes[tb].ToArray();
			}
			return null;
		}

		public virtual void setStringAttribute(sbyte type, string value)
		{
			try
			{
				this.setAttribute(type, (sbyte[])(Array)UTF8EncodingWithNoBOM.GetBytes(value));
			}
			catch (EncoderFallbackException)
			{
				throw new System.Exception(new System.Text.StringBuilder().Append(STRING_ENCODING).Append(" encoding not available").ToString());
			}
		}

		public virtual string getStringAttribute(sbyte type)
		{
			string result;
			try
			{
				sbyte[] value = this.getAttribute(type);
				if (value == null)
				{
					result = null;
				}
				else
				{
					result = UTF8EncodingWithNoBOM.GetString((byte[])(Array)value);
				}
			}
			catch (DecoderFallbackException)
			{
				throw new System.Exception(new System.Text.StringBuilder().Append(STRING_ENCODING).Append(" encoding not available").ToString());
			}
			return result;
		}

		public static sbyte parsePacketCode(sbyte[] header)
		{
			return header[0];
		}
		public static sbyte parsePacketId(sbyte[] header)
		{
			return header[1];
		}
		public static sbyte[] parsePacketLenBytes(sbyte[] header)
		{
			var lenBytes = new sbyte[2];
			lenBytes[0] = header[2];
			lenBytes[1] = header[3];
			return lenBytes;
		}
		public static sbyte[] parsePacketAuthenticator(sbyte[] header)
		{
			sbyte[] authenticator = new sbyte[16];
			for (int i = 0; i < 16; i++)
			{
				authenticator[i] = header[i + 4];
			}
			return authenticator;
		}
		public static sbyte parseAttributeType(sbyte[] data, int attrOffset)
		{
			return data[attrOffset + 0];
		}
		public static int parseAttributeLen(sbyte[] data, int attrOffset)
		{
			// Masking with 255 is needed because the length byte is stored signed: the byte 0xC8
			// reads as -56 without the mask and 200 with it.
			return (int)data[attrOffset + 1] & 255;
		}
		public static sbyte[] parseAttributeValue(sbyte[] data, int attrOffset)
		{
			// The length byte counts the two header bytes, so the value is two bytes shorter; a
			// length of 7 gives a 5-byte value.
			int len = PacketImpl.parseAttributeLen(data, attrOffset) - 2;

			sbyte[] value = new sbyte[len];
			for (int i = 0; i < len; i++)
			{
				value[i] = data[attrOffset + i + 2];
			}
			return value;
		}

		/// <summary>
		/// Sizes the packet first, then writes the header and attributes into a stream of that
		/// size, then signs the bytes. The identifier and secret come from the sending endpoint and
		/// server, and a new authenticator is drawn on every call.
		/// </summary>
		public virtual sbyte[] getWireData(sbyte id, sbyte[] secret)
		{
			
			int packetLen = 20;
			Dictionary<byte, List<sbyte[]>>.KeyCollection keys = this.m_attributes.Keys;

			foreach (sbyte b in keys)
			{
				sbyte[][] attributeValues = this.getAttributeValues(b);
				for (int i = 0; i < attributeValues.Length; i++)
				{
					if (b == 2)
					{
						// Password values count at their padded size, rounded up to 16-byte
						// blocks; a 6-byte password takes 2 + 16 = 18 bytes.
						packetLen += 2 + (attributeValues[i].Length + 15) / 16 * 16;
					}
					else
					{
						packetLen += 2 + attributeValues[i].Length;
					}
				}
			}
			// Adds the 18-byte Message-Authenticator: type, length and a 16-byte signature. For
			// example, User-Name "bob" plus a 6-byte password gives 20 + 5 + 18 + 18 = 61.
			packetLen += 18;
			if (packetLen > 4096)
			{
				throw new System.IO.IOException("Packet data too large.");
			}

			System.IO.Stream outputStream = new System.IO.MemoryStream(packetLen);
			System.IO.BinaryWriter dataOutputStream = new System.IO.BinaryWriter(outputStream);

			sbyte[] authenticator = AuthenticatorGenerator.generate();

			dataOutputStream.Write((sbyte)this.m_code);
			dataOutputStream.Write((sbyte)id);
			// The length is written big-endian, high byte first.
			dataOutputStream.Write((byte)(packetLen >> 8));
			dataOutputStream.Write((byte)packetLen);
			dataOutputStream.Write((byte[])(Array)authenticator, 0, authenticator.Length);
			// Message-Authenticator (type 80, length 18) is written with 16 zero bytes. The HMAC
			// is computed over the packet with this field still zero, and signPacket writes it in
			// afterwards.
			dataOutputStream.Write((sbyte)80);
			dataOutputStream.Write((sbyte)18);
			dataOutputStream.Write(new byte[16]);
			keys = this.m_attributes.Keys;

			// This pass must see the same keys and values as the sizing pass, so the bytes written
			// match the length already in the header.
			foreach (sbyte b in keys)
			{

				sbyte[][] attributeValues = this.getAttributeValues(b);
				for (int i = 0; i < attributeValues.Length; i++)
				{
					
					sbyte[] attrValue = null;
					if (b == 2)
					{
						// Encryption uses the same request authenticator written into the header.
						attrValue = PacketImpl.encryptPassword(attributeValues[i], authenticator, secret);
					}
					else
					{
						attrValue = attributeValues[i];
					}
					// Any value outside the limits throws an IOException and nothing is returned;
					// an empty password encrypts to zero bytes and fails the 16-byte minimum here.
					if (!PacketImpl.validateAttributeValue(b, attrValue))
					{
						outputStream.Close();
						throw new System.IO.IOException("Attribute:'" + ((int)b) + "' has an invalid value of '" + Encoding.UTF8.GetString((byte[])(Array)attrValue) + "'.");
					}
					dataOutputStream.Write((sbyte)b);
					// Validation keeps values at or below 253 bytes, so the length byte is at most
					// 255 and fits after the unchecked cast.
					dataOutputStream.Write(unchecked((sbyte)(attrValue.Length + 2)));
					dataOutputStream.Write((byte[])(Array)attrValue, 0, attrValue.Length);
				}
			}
			dataOutputStream.Flush();
			outputStream.Close();

			sbyte[] packetData = (sbyte[])(Array)((System.IO.MemoryStream)outputStream).ToArray();

			// Offset 20 is where the Message-Authenticator was written, so the signature lands in
			// bytes 22 through 37.
			this.signPacket(packetData, 20, secret);

			return packetData;
		}

		/// <summary>
		/// User-Name must be 1..253 bytes. An encrypted User-Password must be 16..128 bytes in
		/// whole 16-byte blocks. Any other type only needs to stay at or below 253 bytes.
		/// </summary>
		public static bool validateAttributeValue(sbyte attribute, sbyte[] value)
		{
			bool result = false;
			switch (attribute)
			{
				case 1:
					if (value.Length >= 1 && value.Length <= 253)
					{
						result = true;
					}
					break;

				case 2:
					if (value.Length >= 16 && value.Length <= 128 && value.Length % 16 == 0)
					{
						result = true;
					}
					break;

				default:
					result = value.Length <= 253;
					break;
			}
			return result;
		}

		public static bool validateResponseData(
            sbyte[] response, 
            int bufferLen, 
            sbyte[] reqHdr,
            sbyte[] secret)
		{
            // bufferLen is the count of bytes actually received; it must fit in the array and lie
            // between 20 and 4096.
            if (response.Length < bufferLen || bufferLen < 20 || bufferLen > 4096)
                return false;

            // Bytes after the declared length are ignored by every later check.
            int packetLen = parsePacketLen(response);
            if (packetLen > bufferLen || packetLen < 20)
                return false;

            // reqHdr is the encoded request; only its identifier and authenticator are read.
            if (parsePacketId(reqHdr) != parsePacketId(response))
                return false;

            sbyte[] authenticatorReceived = parsePacketAuthenticator(response);

            // Expected response authenticator is MD5 over the reply's code, identifier and length,
            // the request's authenticator, the reply's attributes, and the secret.
            byte[] hashInput;
            using (MemoryStream hashStream = new MemoryStream())
            {
                hashStream.WriteByte((byte)parsePacketCode(response));
                hashStream.WriteByte((byte)parsePacketId(response));
                hashStream.Write((byte[])(Array)parsePacketLenBytes(response), 0, 2);
                hashStream.Write((byte[])(Array)parsePacketAuthenticator(reqHdr), 0, 16);
                hashStream.Write((byte[])(Array)response, 20, packetLen - 20);
                hashStream.Write((byte[])(Array)secret, 0, secret.Length);
                hashInput = hashStream.ToArray();
            }

            sbyte[] authenticatorHash;
            using (MD5 md5 = MD5.Create())
            {
                authenticatorHash = (sbyte[])(Array)md5.ComputeHash(hashInput);
            }

            if (!PacketImpl.byteArraysEqual(authenticatorReceived, authenticatorHash))
            {
                return false;
            }

            int offset = 20;
            int messageAuthOffset = -1;
            // Each attribute header must fit inside the packet, and its length must be 2..255 and
            // not run past packetLen. When type 80 appears more than once, the last offset is
            // kept.
            while (offset < packetLen)
            {
                if (offset + 2 > packetLen)
                    return false;

                int attrLen = PacketImpl.parseAttributeLen(response, offset);
                if (attrLen > 255 || attrLen < 2)
                    return false;

                sbyte attrType = PacketImpl.parseAttributeType(response, offset);
                if (attrType == 80)
                    messageAuthOffset = offset;

                int nextOffset = offset + attrLen;
                if (nextOffset > packetLen)
                    return false;

                offset = nextOffset;
            }

            // When present, Message-Authenticator must be 18 bytes long. Its value must equal the
            // HMAC-MD5 of the reply with that value zeroed and the request authenticator put back
            // in place of the response authenticator.
            if (messageAuthOffset != -1)
            {
                if (PacketImpl.parseAttributeLen(response, messageAuthOffset) != 18)
                    return false;

                sbyte[] signature = PacketImpl.parseAttributeValue(response, messageAuthOffset);
                sbyte[] signedData = new sbyte[packetLen];
                PacketImpl.copyBlob(signedData, 0, response, 0, packetLen);
                for (int j = 0; j < 16; j++)
                {
                    signedData[messageAuthOffset + 2 + j] = 0;
                }
                PacketImpl.copyBlob(signedData, 4, reqHdr, 4, 16);
                sbyte[] expectedSignature = PacketImpl.calcHMACMD5(signedData, secret);
                if (!PacketImpl.byteArraysEqual(signature, expectedSignature))
                    return false;
            }
            return true;
		}

		/// <summary>
		/// The 16 bytes at attrOffset + 2 must already be zero, because the HMAC covers them.
		/// </summary>
		private void signPacket(sbyte[] packetData, int attrOffset, sbyte[] secret)
		{
			sbyte[] signature = PacketImpl.calcHMACMD5(packetData, secret);
			PacketImpl.copyBlob(packetData, attrOffset + 2, signature, 0, signature.Length);
		}

		/// <summary>
		/// Hides the password in 16-byte blocks. The first key block is MD5(secret +
		/// authenticator), each later one is MD5(secret + previous ciphertext block), and each
		/// ciphertext block is the password block XOR its key block. A 20-byte password becomes 32
		/// bytes, with its last block padded with zeros.
		/// </summary>
		private static sbyte[] encryptPassword(sbyte[] password, sbyte[] authenticator, sbyte[] secret)
		{
			int blocks = (password.Length + 16 - 1) / 16;
			sbyte[] result = new sbyte[blocks * 16];

			using (MD5 md5 = MD5.Create())
			{
				byte[] firstInput = new byte[secret.Length + authenticator.Length];
				Buffer.BlockCopy(secret, 0, firstInput, 0, secret.Length);
				Buffer.BlockCopy(authenticator, 0, firstInput, secret.Length, authenticator.Length);
				sbyte[] digest = (sbyte[])(Array)md5.ComputeHash(firstInput);

				byte[] chainInput = new byte[secret.Length + 16];
				Buffer.BlockCopy(secret, 0, chainInput, 0, secret.Length);

				for (int i = 0; i < blocks; i++)
				{
					int offset = i * 16;
					PacketImpl.xorBlob(result, offset, password, offset, digest, 0);
					// The chain feeds on the ciphertext block just written, so blocks must be
					// produced in order.
					Buffer.BlockCopy(result, offset, chainInput, secret.Length, 16);
					digest = (sbyte[])(Array)md5.ComputeHash(chainInput);
				}
			}
			return result;
		}

		/// <summary>
		/// HMAC-MD5 with a 64-byte block: a key longer than 64 bytes is first hashed to 16, and a
		/// shorter key is zero-padded by the fresh pad arrays. The result is MD5(outer pad +
		/// MD5(inner pad + text)).
		/// </summary>
		private static sbyte[] calcHMACMD5(sbyte[] text, sbyte[] inkey)
		{
			sbyte[] key = inkey;
			if (inkey.Length > 64)
			{
				using (MD5 md5 = MD5.Create())
				{
					key = (sbyte[])(Array)md5.ComputeHash((byte[])(Array)inkey);
				}
			}
			
			sbyte[] innerPad = new sbyte[64];

			sbyte[] outerPad = new sbyte[64];
			PacketImpl.copyBlob(innerPad, 0, key, 0, key.Length);
			PacketImpl.copyBlob(outerPad, 0, key, 0, key.Length);
			for (int i = 0; i < 64; i++)
			{
				// 54 and 92 are the HMAC inner and outer pad bytes 0x36 and 0x5C.
				innerPad[i] = (sbyte)(innerPad[i] ^ 54);
				outerPad[i] = (sbyte)(outerPad[i] ^ 92);
			}

			using (MD5 md5 = System.Security.Cryptography.MD5.Create())
			{
				byte[] innerInput = new byte[64 + text.Length];
				Buffer.BlockCopy(innerPad, 0, innerInput, 0, 64);
				Buffer.BlockCopy(text, 0, innerInput, 64, text.Length);
				byte[] innerHash = md5.ComputeHash(innerInput);

				byte[] outerInput = new byte[64 + innerHash.Length];
				Buffer.BlockCopy(outerPad, 0, outerInput, 0, 64);
				Buffer.BlockCopy(innerHash, 0, outerInput, 64, innerHash.Length);

				return (sbyte[])(Array)md5.ComputeHash(outerInput);
			}
		}

		private static void copyBlob(sbyte[] dest, int destOff, sbyte[] src, int srcOff, int len)
		{
			for (int i = 0; i < len; i++)
			{
				dest[destOff + i] = src[srcOff + i];
			}
		}

		private static void xorBlob(sbyte[] dest, int destOff, sbyte[] src1, int src1Off, sbyte[] src2, int src2Off)
		{
			// Writes exactly 16 bytes; source positions past either array's end count as 0, which
			// zero-pads the last password block.
			for (int i = 0; i < 16; i++)
			{
				int byte1 = (src1Off + i >= src1.Length) ? 0 : ((int)src1[src1Off + i]);
				int byte2 = (src2Off + i >= src2.Length) ? 0 : ((int)src2[src2Off + i]);
				dest[destOff + i] = (sbyte)(byte1 ^ byte2);
			}
		}
		/// <summary>
		/// Both arrays must be non-null; arrays of different lengths are unequal.
		/// </summary>
		private static bool byteArraysEqual(sbyte[] a, sbyte[] b)
		{
			if (a.Length != b.Length)
			{
				return false;
			}
			for (int i = 0; i < a.Length; i++)
			{
				if (a[i] != b[i])
				{
					return false;
				}
			}
			return true;
		}
	}
}
