// Stand-in for the J# runtime (vjslib): java.io object serialisation (ObjectOutputStream, ObjectInputStream).
// Objects of classes that implement java.io.Serializable are written field by field, each class of
// the hierarchy in turn from the base down; a class's private writeObject/readObject hook is called
// in place of its default fields when it has one. Fields marked [NonSerialized] are skipped.
namespace java.io
{
	public class NotSerializableException : IOException
	{
		public NotSerializableException(string className) : base(className) { }
	}

	internal static class SerialTypes
	{
		internal const System.Reflection.BindingFlags Fields = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;

		/// <summary>The serialisable classes of the hierarchy, base first.</summary>
		internal static System.Collections.Generic.List<System.Type> Chain(System.Type t)
		{
			System.Collections.Generic.List<System.Type> chain = new System.Collections.Generic.List<System.Type>();
			for (; t != null && typeof(Serializable).IsAssignableFrom(t); t = t.BaseType)
				chain.Insert(0, t);
			return chain;
		}

		internal static System.Collections.Generic.IEnumerable<System.Reflection.FieldInfo> DefaultFields(System.Type t)
		{
			foreach (System.Reflection.FieldInfo f in t.GetFields(Fields))
				if (!f.IsNotSerialized && !f.IsLiteral)
					yield return f;
		}

		internal static System.Reflection.MethodInfo Hook(System.Type t, string name, System.Type arg)
		{
			return t.GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly, null, new System.Type[] { arg }, null);
		}
	}

	public class ObjectOutputStream : OutputStream
	{
		private readonly OutputStream output;
		private readonly System.IO.BinaryWriter w;
		private readonly System.Collections.Generic.Dictionary<object, int> handles = new System.Collections.Generic.Dictionary<object, int>(new RefEq());
		private object current;
		private System.Type currentType;

		public ObjectOutputStream(OutputStream output)
		{
			this.output = output;
			// Output collects in memory, so nothing reaches the wrapped stream until flush or
			// close. No stream header is written, and the tagged format below is not Java's
			// serialisation format, unlike Java's ObjectOutputStream, which writes its header
			// here.
			w = new System.IO.BinaryWriter(new System.IO.MemoryStream(), System.Text.Encoding.UTF8);
		}

		public override void write(int b) { w.Write((byte)b); }

		public void writeObject(object o)
		{
			if (o == null) { w.Write((byte)0); return; }
			// Strings are written in full each time rather than shared by handle as in Java, so
			// two references to one string read back as two separate strings.
			if (o is string) { w.Write((byte)1); w.Write((string)o); return; }
			System.Type t = o.GetType();
			if (t.IsPrimitive)
			{
				w.Write((byte)2);
				w.Write(t.FullName);
				w.Write(System.Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture));
				return;
			}
			int h;
			if (handles.TryGetValue(o, out h)) { w.Write((byte)5); w.Write(h); return; }
			handles[o] = handles.Count;
			if (t.IsArray)
			{
				System.Array a = (System.Array)o;
				w.Write((byte)3);
				w.Write(t.GetElementType().AssemblyQualifiedName);
				w.Write(a.Length);
				foreach (object e in a)
					writeObject(e);
				return;
			}
			if (!(o is Serializable))
				throw new NotSerializableException(t.FullName);
			w.Write((byte)4);
			w.Write(t.AssemblyQualifiedName);
			object savedObject = current;
			System.Type savedType = currentType;
			try
			{
				current = o;
				foreach (System.Type c in SerialTypes.Chain(t))
				{
					currentType = c;
					System.Reflection.MethodInfo hook = SerialTypes.Hook(c, "writeObject", typeof(ObjectOutputStream));
					if (hook != null)
					{
						try { hook.Invoke(o, new object[] { this }); }
						catch (System.Reflection.TargetInvocationException e) { throw e.InnerException; }
					}
					else
						defaultWriteObject();
				}
			}
			finally
			{
				current = savedObject;
				currentType = savedType;
			}
		}

		/// <summary>Writes the fields of the class whose hook is running.</summary>
		public void defaultWriteObject()
		{
			if (current == null)
				throw new NotActiveException();
			foreach (System.Reflection.FieldInfo f in SerialTypes.DefaultFields(currentType))
				writeObject(f.GetValue(current));
		}

		public override void flush()
		{
			w.Flush();
			System.IO.MemoryStream ms = (System.IO.MemoryStream)w.BaseStream;
			byte[] b = ms.ToArray();
			ms.SetLength(0);
			output.write((sbyte[])(System.Array)b, 0, b.Length);
			output.flush();
		}

		public override void close() { flush(); output.close(); }

		private sealed class RefEq : System.Collections.Generic.IEqualityComparer<object>
		{
			public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
		}
	}

	public class NotActiveException : IOException
	{
	}

	public class ObjectInputStream : InputStream
	{
		private readonly System.IO.BinaryReader r;
		private readonly System.Collections.Generic.List<object> handles = new System.Collections.Generic.List<object>();
		private object current;
		private System.Type currentType;

		public ObjectInputStream(InputStream input)
		{
			// No stream header is read here, unlike Java, which reads and checks one in the
			// constructor.
			r = new System.IO.BinaryReader(new InputStreamAdapter(input), System.Text.Encoding.UTF8);
		}

		public override int read()
		{
			try { return r.ReadByte(); }
			catch (System.IO.EndOfStreamException) { return -1; }
		}

		public object readObject()
		{
			byte tag;
			try { tag = r.ReadByte(); }
			catch (System.IO.EndOfStreamException) { throw new EOFException(); }
			switch (tag)
			{
				case 0: return null;
				case 1: return r.ReadString();
				case 2:
				{
					System.Type t = System.Type.GetType(r.ReadString());
					return System.Convert.ChangeType(r.ReadString(), t, System.Globalization.CultureInfo.InvariantCulture);
				}
				case 3:
				{
					System.Type e = Find(r.ReadString());
					System.Array a = System.Array.CreateInstance(e, r.ReadInt32());
					handles.Add(a);
					for (int i = 0; i < a.Length; i++)
						a.SetValue(readObject(), i);
					return a;
				}
				case 4:
				{
					System.Type t = Find(r.ReadString());
					// No constructor runs, not even that of the first non-serialisable base class,
					// which Java calls, so fields of such base classes stay at their zero values.
					object o = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
					handles.Add(o);
					object savedObject = current;
					System.Type savedType = currentType;
					try
					{
						current = o;
						foreach (System.Type c in SerialTypes.Chain(t))
						{
							currentType = c;
							System.Reflection.MethodInfo hook = SerialTypes.Hook(c, "readObject", typeof(ObjectInputStream));
							if (hook != null)
							{
								try { hook.Invoke(o, new object[] { this }); }
								catch (System.Reflection.TargetInvocationException ex) { throw ex.InnerException; }
							}
							else
								defaultReadObject();
						}
					}
					finally
					{
						current = savedObject;
						currentType = savedType;
					}
					return o;
				}
				case 5: return handles[r.ReadInt32()];
				default: throw new StreamCorruptedException();
			}
		}

		public void defaultReadObject()
		{
			if (current == null)
				throw new NotActiveException();
			foreach (System.Reflection.FieldInfo f in SerialTypes.DefaultFields(currentType))
				f.SetValue(current, readObject());
		}

		private static System.Type Find(string name)
		{
			System.Type t = System.Type.GetType(name);
			if (t == null)
				throw new java.lang.ClassNotFoundException(name);
			return t;
		}

		public override void close() { r.Close(); }

		private sealed class InputStreamAdapter : System.IO.Stream
		{
			private readonly InputStream input;
			internal InputStreamAdapter(InputStream input) { this.input = input; }
			public override bool CanRead { get { return true; } }
			public override bool CanSeek { get { return false; } }
			public override bool CanWrite { get { return false; } }
			public override long Length { get { throw new System.NotSupportedException(); } }
			public override long Position { get { throw new System.NotSupportedException(); } set { throw new System.NotSupportedException(); } }
			public override void Flush() { }
			public override long Seek(long offset, System.IO.SeekOrigin origin) { throw new System.NotSupportedException(); }
			public override void SetLength(long value) { throw new System.NotSupportedException(); }
			public override void Write(byte[] buffer, int offset, int count) { throw new System.NotSupportedException(); }
			public override int Read(byte[] buffer, int offset, int count)
			{
				int n = input.read((sbyte[])(System.Array)buffer, offset, count);
				return n < 0 ? 0 : n;
			}
			public override void Close() { input.close(); }
		}
	}

	public class StreamCorruptedException : IOException
	{
	}
}
