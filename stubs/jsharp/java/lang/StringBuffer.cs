// Stand-in for the J# runtime (vjslib): java.lang.StringBuffer.
namespace java.lang
{
	public sealed class StringBuffer
	{
		private readonly global::System.Text.StringBuilder sb;

		public StringBuffer() { sb = new global::System.Text.StringBuilder(); }
		public StringBuffer(int capacity) { sb = new global::System.Text.StringBuilder(capacity); }
		public StringBuffer(string s) { sb = new global::System.Text.StringBuilder(s); }

		public StringBuffer append(string s) { sb.Append(s ?? "null"); return this; }
		public StringBuffer append(object o) { sb.Append(o == null ? "null" : (o is bool ? Boolean.toString((bool)o) : o.ToString())); return this; }
		public StringBuffer append(char c) { sb.Append(c); return this; }
		public StringBuffer append(char[] c) { sb.Append(c); return this; }
		public StringBuffer append(char[] c, int offset, int len) { sb.Append(c, offset, len); return this; }
		public StringBuffer append(int i) { sb.Append(i); return this; }
		public StringBuffer append(long l) { sb.Append(l); return this; }
		public StringBuffer append(bool b) { sb.Append(Boolean.toString(b)); return this; }
		public StringBuffer append(StringBuffer b) { sb.Append(b == null ? "null" : b.ToString()); return this; }
		public StringBuffer insert(int offset, string s) { sb.Insert(offset, s ?? "null"); return this; }
		public StringBuffer insert(int offset, char c) { sb.Insert(offset, c); return this; }
		public StringBuffer deleteCharAt(int index) { sb.Remove(index, 1); return this; }
		public StringBuffer delete(int start, int end) { sb.Remove(start, global::System.Math.Min(end, sb.Length) - start); return this; }
		public StringBuffer replace(int start, int end, string s) { sb.Remove(start, global::System.Math.Min(end, sb.Length) - start); sb.Insert(start, s); return this; }
		public StringBuffer reverse() { char[] c = sb.ToString().ToCharArray(); global::System.Array.Reverse(c); sb.Length = 0; sb.Append(c); return this; }
		public int length() { return sb.Length; }
		public char charAt(int index) { return sb[index]; }
		public void setCharAt(int index, char c) { sb[index] = c; }
		public void setLength(int length) { sb.Length = length; }
		public int indexOf(string s) { return sb.ToString().IndexOf(s, global::System.StringComparison.Ordinal); }
		public string substring(int start) { return sb.ToString(start, sb.Length - start); }
		public string substring(int start, int end) { return sb.ToString(start, end - start); }
		public override string ToString() { return sb.ToString(); }
	}
}
