/*
 * Maps Java-style class lookup and resource reading onto .NET assemblies: loadClass resolves
 * either a plain name or an assembly-qualified one, and getClassResourceStream copies a manifest
 * resource from a class's assembly into an in-memory stream.
 */
using System;
using java.lang;
using java.io;
using com.ms.vjsharp.lang;
namespace com.obrotro.wing.platform
{
	public sealed class Platform
	{
		private Platform()
		{
		}

		/// <summary>
		/// Loads a class named "Assembly!Namespace.Class": the part before the exclamation mark names
		/// the assembly (loaded from beside the running ones) and the rest the class in it.
		/// </summary>
		public static Class loadClass(string name)
		{
			int bang = name.IndexOf('!');
			// Without an exclamation mark, the lookup falls back to the ordinary Class.forName
			// path.
			if (bang < 0)
				return Class.forName(name);
			string className = name.Substring(bang + 1);
			System.Reflection.Assembly assembly;
			try
			{
				assembly = System.Reflection.Assembly.Load(name.Substring(0, bang));
			}
			catch (System.IO.IOException)
			{
				// A load failure that surfaces as IOException is reported as
				// ClassNotFoundException with the full name, as a missing type is.
				throw new ClassNotFoundException(name);
			}
			System.Type type = assembly.GetType(className);
			if (type == null)
				throw new ClassNotFoundException(name);
			return Class.FromType(type);
		}

		public static InputStream getClassResourceStream(Class clazz, string name)
		{
			string resourceName = name;
			// A leading slash is dropped, so "/a/b.txt" looks up manifest resource "a/b.txt".
			if (StringImpl.startsWith(resourceName, "/"))
				resourceName = StringImpl.substring(resourceName, 1);
			System.IO.Stream bytestream = Class.ToType(clazz).Assembly.GetManifestResourceStream(resourceName);
			if (bytestream != null)
			{
				int size = (int)bytestream.Length;
				sbyte[] b = new sbyte[size];
				int offset = 0;
				while (offset < size)
				{
					int read = bytestream.Read((byte[])(System.Array)b, offset, size - offset);
					if (read <= 0)
						break;
					offset += read;
				}
				return new ByteArrayInputStream(b);
			}
			else
				return null;
		}
	}
}
