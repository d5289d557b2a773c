using System;
using java.lang;

namespace com.obrotro.wing.core.xmlclient.socketpool
{
	///<summary>
	/// The pool manager keeps track of information use IE when the thread
	/// runs it passes thru the records and adjusts socket numbers 
	///</summary>
	public class SocketPoolRecord
	{
		///<summary>
		/// number of used sockets
		///</summary>
		public int @out = 0;
		
		///<summary>
		/// number of pooled sockets
		///</summary>
		public int pooled = 0;
		
		///<summary>
		/// accumulator for averaging
		///</summary>
		public int accum_out = 0;
		
		///<summary>
		/// accumulator for averaging
		///</summary>
		public double accum_ratio = 0;
		
		///<summary>
		/// number of passes through the records 
		///</summary>
		public int passCount = 0;


		public virtual Object MemberwiseClone()
		{
			Object clone = com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}


		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

	}
}
