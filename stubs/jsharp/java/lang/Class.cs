// Stand-in for the J# runtime (vjslib): java.lang.Class over global::System.Type.
namespace java.lang
{
	public sealed class Class
	{
		private readonly global::System.Type type;

		private Class(global::System.Type type) { this.type = type; }

		public static Class FromType(global::System.Type type) { return type == null ? null : new Class(type); }
		public static global::System.Type ToType(Class clazz) { return clazz == null ? null : clazz.type; }

		public string getName() { return type.FullName; }

		/// <summary>Finds the named class in the assemblies loaded so far, then in those beside this one.</summary>
		public static Class forName(string name)
		{
			global::System.Type t = global::System.Type.GetType(name);
			if (t == null)
			{
				foreach (global::System.Reflection.Assembly a in global::System.AppDomain.CurrentDomain.GetAssemblies())
				{
					t = a.GetType(name);
					if (t != null)
						break;
				}
			}
			if (t == null)
				throw new ClassNotFoundException(name);
			return new Class(t);
		}

		public object newInstance()
		{
			try
			{
				return global::System.Activator.CreateInstance(type);
			}
			catch (global::System.MissingMethodException e)
			{
				throw new InstantiationException(e.Message);
			}
			catch (global::System.MemberAccessException e)
			{
				throw new IllegalAccessException(e.Message);
			}
			catch (global::System.Reflection.TargetInvocationException e)
			{
				// Java passes on an exception thrown by the constructor unchanged. Here it becomes
				// an InstantiationException that carries only its message.
				throw new InstantiationException(e.InnerException == null ? e.Message : e.InnerException.Message);
			}
		}

		public bool isInstance(object o) { return o != null && type.IsInstanceOfType(o); }
		public override bool Equals(object o) { return o is Class && ((Class)o).type == type; }
		public override int GetHashCode() { return type.GetHashCode(); }
		public override string ToString() { return (type.IsInterface ? "interface " : "class ") + getName(); }
	}
}
