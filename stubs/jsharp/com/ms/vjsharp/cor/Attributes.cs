// Stand-in for the J# runtime (vjslib): the com.ms.vjsharp.cor attributes the J# compiler left on the code; they carry no behaviour here.
namespace com.ms.vjsharp.cor
{
	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true)]
	public sealed class JavaFlagsAttribute : System.Attribute
	{
		public JavaFlagsAttribute(int flags) { }
	}

	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true)]
	public sealed class JavaThrownExceptionsAttribute : System.Attribute
	{
		public JavaThrownExceptionsAttribute(string exceptions) { }
	}

	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true)]
	public sealed class JavaInterfacesAttribute : System.Attribute
	{
		public JavaInterfacesAttribute(string interfaces) { }
	}

	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true)]
	public sealed class JavaInterfaceAttribute : System.Attribute
	{
	}

	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true)]
	public sealed class JavaOuterClassAttribute : System.Attribute
	{
		public JavaOuterClassAttribute(System.Type outer) { }
	}

	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true)]
	public sealed class InnerAttribute : System.Attribute
	{
	}

	/// <summary>The J# runtime's wrapper of a non-Java exception.</summary>
	public class JavaCOREException : java.lang.RuntimeException
	{
		public JavaCOREException(System.Exception cause) : base(cause) { }
	}
}
