/*
 * A checked Java-style exception that holds only a message, declared by each PNAgentService parse
 * method.
 */
namespace com.obrotro.wing.pnagent
{
	using System;
	using com.ms.vjsharp.cor;

	public class InvalidProtocolException : java.lang.Exception
	{
		public InvalidProtocolException(string msg) : base(msg)
		{
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(0x408005)]
		public new virtual object MemberwiseClone()
		{
			// The result of ObjectImpl.clone is discarded; only the memberwise copy is returned.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
