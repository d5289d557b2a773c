// Stand-in for the J# runtime (vjslib): com.ms.vjsharp.lang.ObjectImpl, java.lang.Object's members for .NET objects.
namespace com.ms.vjsharp.lang
{
	public sealed class ObjectImpl
	{
		private static readonly System.Reflection.MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

		/// <summary>A shallow copy of the object, as Object.clone() makes it.</summary>
		public static object clone(object o)
		{
			if (o == null)
				throw new java.lang.NullPointerException();
			return memberwiseClone.Invoke(o, null);
		}

		/// <summary>Object.toString(): the class name, '@' and the identity hash in hex.</summary>
		public static string jloToString(object o)
		{
			return o.GetType().FullName + "@" + java.lang.Integer.toHexString(hashCode(o));
		}

		public static java.lang.Class getClass(object o) { return java.lang.Class.FromType(o.GetType()); }

		public static int hashCode(object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
	}

	/// <summary>The cast to String that the J# compiler generated.</summary>
	public sealed class __n214b0f1c28eed475ce67c68b
	{
		public static string genCastToString(object o)
		{
			if (o == null || o is string)
				return (string)o;
			throw new java.lang.ClassCastException(o.GetType().FullName);
		}
	}

	public sealed class ThrowableWrapper
	{
		public static java.lang.Throwable wrapThrowable(System.Exception e)
		{
			return e as java.lang.Throwable ?? new com.ms.vjsharp.cor.JavaCOREException(e);
		}
	}
}

// Namespaces the generated code names in its usings and holds nothing the code calls.
namespace com.ms.vjsharp.lang.threads { internal sealed class NamespaceMarker { } }
namespace com.ms.vjsharp.lang.text { internal sealed class NamespaceMarker { } }
namespace com.ms.vjsharp.lang.reflect { internal sealed class NamespaceMarker { } }
namespace com.ms.vjsharp.lang.io { internal sealed class NamespaceMarker { } }
