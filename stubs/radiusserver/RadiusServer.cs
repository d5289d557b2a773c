// Stand-in for a RADIUS server with token users (RFC 2865 Access-Request/Accept/Reject/Challenge,
// RFC 3579 Message-Authenticator), on UDP 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace StandIn.Radius
{
	/// <summary>
	/// Users file, one user a line: name pin tokencode [mode [value]]. The passcode is pin followed
	/// by tokencode. Modes, after a right passcode:
	///   next T     challenge NEXT_TOKENCODE; the answer must be T.
	///   newpin     challenge CHANGE_PIN_USER; the answer is the new PIN (4 to 8 letters or digits).
	///   either P   challenge CHANGE_PIN_EITHER; "n" leads to CHANGE_PIN_USER, "y" to the system PIN P.
	///   system P   challenge SYSTEM_PIN_READY; "y" gets the challenge text CHANGE_PIN_SYSTEM_[P], then
	///              "y" takes P as the PIN; "n" at either step refuses.
	///   challenge A  a challenge with a prompt of the server's own; the answer must be A.
	/// A request is dropped unless its Message-Authenticator checks out; a repeat of a request
	/// (same sender, identifier and request authenticator) gets the reply already sent.
	/// </summary>
	public class RadiusServer
	{
		private const byte ACCESS_REQUEST = 1, ACCESS_ACCEPT = 2, ACCESS_REJECT = 3, ACCESS_CHALLENGE = 11;
		private const byte USER_NAME = 1, USER_PASSWORD = 2, REPLY_MESSAGE = 18, STATE = 24, MESSAGE_AUTHENTICATOR = 80;

		private class User
		{
			public string Pin, Tokencode, Mode, Value;
		}

		private class Pending
		{
			public User User;
			public string Step;
		}

		private readonly byte[] secret;
		private readonly Dictionary<string, User> users = new Dictionary<string, User>();
		private readonly Dictionary<string, Pending> pending = new Dictionary<string, Pending>();
		private readonly Dictionary<string, byte[]> sentReplies = new Dictionary<string, byte[]>();
		private readonly RandomNumberGenerator rng = RandomNumberGenerator.Create();
		private readonly Socket socket;
		private Thread thread;

		public RadiusServer(int port, string secret, IEnumerable<string> userLines)
		{
			this.secret = Encoding.UTF8.GetBytes(secret);
			foreach (string line in userLines)
			{
				string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (f.Length < 3 || f[0].StartsWith("#"))
					continue;
				users[f[0]] = new User { Pin = f[1], Tokencode = f[2], Mode = f.Length > 3 ? f[3] : null, Value = f.Length > 4 ? f[4] : null };
			}
			socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			socket.Bind(new IPEndPoint(IPAddress.Loopback, port));
		}

		public int Port { get { return ((IPEndPoint)socket.LocalEndPoint).Port; } }

		public void Start()
		{
			thread = new Thread(Serve) { IsBackground = true, Name = "RADIUS stand-in" };
			thread.Start();
		}

		public void Stop()
		{
			socket.Close();
			thread.Join();
		}

		private void Serve()
		{
			byte[] buffer = new byte[4096];
			while (true)
			{
				EndPoint from = new IPEndPoint(IPAddress.Any, 0);
				int n;
				try
				{
					n = socket.ReceiveFrom(buffer, ref from);
				}
				catch (SocketException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				byte[] reply = Handle(buffer.Take(n).ToArray(), from.ToString());
				if (reply != null)
					socket.SendTo(reply, from);
			}
		}

		/// <summary>Returns the reply to send, or null to drop the datagram.</summary>
		private byte[] Handle(byte[] p, string sender)
		{
			if (p.Length < 20 || p[0] != ACCESS_REQUEST)
				return null;
			int len = (p[2] << 8) | p[3];
			if (len < 20 || len > p.Length)
				return null;
			Array.Resize(ref p, len);
			var attrs = new List<KeyValuePair<byte, byte[]>>();
			int maOffset = -1;
			for (int i = 20; i < len; i += p[i + 1])
			{
				if (i + 2 > len || p[i + 1] < 2 || i + p[i + 1] > len)
					return null;
				if (p[i] == MESSAGE_AUTHENTICATOR)
					maOffset = i;
				attrs.Add(new KeyValuePair<byte, byte[]>(p[i], p.Skip(i + 2).Take(p[i + 1] - 2).ToArray()));
			}
			if (maOffset < 0 || p[maOffset + 1] != 18)
				return null;
			byte[] signed = (byte[])p.Clone();
			Array.Clear(signed, maOffset + 2, 16);
			if (!Hmac(signed).SequenceEqual(p.Skip(maOffset + 2).Take(16)))
				return null;
			byte[] requestAuth = p.Skip(4).Take(16).ToArray();

			lock (this)
			{
				string key = sender + "/" + p[1] + "/" + Convert.ToBase64String(requestAuth);
				byte[] sent;
				if (sentReplies.TryGetValue(key, out sent))
					return sent;
				string name = Text(Attr(attrs, USER_NAME));
				byte[] hidden = Attr(attrs, USER_PASSWORD);
				if (name == null || hidden == null || hidden.Length % 16 != 0)
					return null;
				string answer = Text(Unhide(hidden, requestAuth));
				byte[] state = Attr(attrs, STATE);

				string message;
				byte code = Decide(name, answer, state == null ? null : Convert.ToBase64String(state), out message);
				byte[] reply = Reply(code, p[1], requestAuth, message);
				if (sentReplies.Count > 1000)
					sentReplies.Clear();
				sentReplies[key] = reply;
				return reply;
			}
		}

		/// <summary>Runs one round of a user's logon; message is the Reply-Message of a challenge.</summary>
		private byte Decide(string name, string answer, string state, out string message)
		{
			message = null;
			User user;
			Pending round = null;
			if (state != null && (!pending.TryGetValue(state, out round) || !users.TryGetValue(name, out user) || user != round.User))
				return ACCESS_REJECT;
			if (state != null)
				pending.Remove(state);
			if (round == null)
			{
				if (!users.TryGetValue(name, out user) || answer != user.Pin + user.Tokencode)
					return ACCESS_REJECT;
				switch (user.Mode)
				{
					case "next": message = "NEXT_TOKENCODE"; break;
					case "newpin": message = "CHANGE_PIN_USER"; break;
					case "either": message = "CHANGE_PIN_EITHER"; break;
					case "system": message = "SYSTEM_PIN_READY"; break;
					case "challenge": message = "Enter the response code."; return Challenge(user, "CHALLENGE");
					default: return ACCESS_ACCEPT;
				}
				return Challenge(user, message);
			}
			user = round.User;
			switch (round.Step)
			{
				case "NEXT_TOKENCODE":
					if (answer != user.Value)
						return ACCESS_REJECT;
					user.Tokencode = user.Value;
					user.Mode = null;
					return ACCESS_ACCEPT;
				case "CHANGE_PIN_USER":
					if (answer.Length < 4 || answer.Length > 8 || !answer.All(char.IsLetterOrDigit))
						return ACCESS_REJECT;
					user.Pin = answer;
					user.Mode = null;
					return ACCESS_ACCEPT;
				case "CHANGE_PIN_EITHER":
					if (answer == "n")
						return Challenge(user, message = "CHANGE_PIN_USER");
					goto case "SYSTEM_PIN_READY";
				case "SYSTEM_PIN_READY":
					if (answer != "y")
						return ACCESS_REJECT;
					message = "CHANGE_PIN_SYSTEM_[" + user.Value + "]";
					return Challenge(user, "SYSTEM_PIN");
				case "CHALLENGE":
					return answer == user.Value ? ACCESS_ACCEPT : ACCESS_REJECT;
				case "SYSTEM_PIN":
					if (answer != "y")
						return ACCESS_REJECT;
					user.Pin = user.Value;
					user.Mode = null;
					return ACCESS_ACCEPT;
			}
			return ACCESS_REJECT;
		}

		private byte[] challengeState;

		private byte Challenge(User user, string step)
		{
			challengeState = new byte[16];
			rng.GetBytes(challengeState);
			pending[Convert.ToBase64String(challengeState)] = new Pending { User = user, Step = step };
			return ACCESS_CHALLENGE;
		}

		/// <summary>
		/// Builds the reply: Message-Authenticator over the reply with the request authenticator in
		/// place, then the response authenticator MD5(code+id+length+request auth+attributes+secret).
		/// </summary>
		private byte[] Reply(byte code, byte id, byte[] requestAuth, string message)
		{
			var body = new MemoryStream();
			if (message != null)
				WriteAttr(body, REPLY_MESSAGE, Encoding.UTF8.GetBytes(message));
			if (code == ACCESS_CHALLENGE)
				WriteAttr(body, STATE, challengeState);
			int maOffset = 20 + (int)body.Length;
			WriteAttr(body, MESSAGE_AUTHENTICATOR, new byte[16]);
			byte[] r = new byte[20 + body.Length];
			r[0] = code;
			r[1] = id;
			r[2] = (byte)(r.Length >> 8);
			r[3] = (byte)r.Length;
			Buffer.BlockCopy(requestAuth, 0, r, 4, 16);
			Buffer.BlockCopy(body.ToArray(), 0, r, 20, (int)body.Length);
			Buffer.BlockCopy(Hmac(r), 0, r, maOffset + 2, 16);
			using (MD5 md5 = MD5.Create())
				Buffer.BlockCopy(md5.ComputeHash(r.Concat(secret).ToArray()), 0, r, 4, 16);
			return r;
		}

		private static void WriteAttr(Stream s, byte type, byte[] value)
		{
			s.WriteByte(type);
			s.WriteByte((byte)(value.Length + 2));
			s.Write(value, 0, value.Length);
		}

		private static byte[] Attr(List<KeyValuePair<byte, byte[]>> attrs, byte type)
		{
			foreach (var a in attrs)
				if (a.Key == type)
					return a.Value;
			return null;
		}

		private static string Text(byte[] b)
		{
			return b == null ? null : Encoding.UTF8.GetString(b);
		}

		private byte[] Hmac(byte[] data)
		{
			using (HMACMD5 h = new HMACMD5(secret))
				return h.ComputeHash(data);
		}

		/// <summary>RFC 2865 5.2: p(i) = c(i) xor MD5(secret + c(i-1)), c(0) the request authenticator; zero padding dropped.</summary>
		private byte[] Unhide(byte[] c, byte[] requestAuth)
		{
			byte[] p = new byte[c.Length];
			byte[] previous = requestAuth;
			using (MD5 md5 = MD5.Create())
			{
				for (int i = 0; i < c.Length; i += 16)
				{
					byte[] b = md5.ComputeHash(secret.Concat(previous).ToArray());
					for (int j = 0; j < 16; j++)
						p[i + j] = (byte)(c[i + j] ^ b[j]);
					previous = c.Skip(i).Take(16).ToArray();
				}
			}
			int n = p.Length;
			while (n > 0 && p[n - 1] == 0)
				n--;
			return p.Take(n).ToArray();
		}
	}
}
