using System;

namespace com.obrotro.wing.core.xmlclient.types{
	
	/// <summary> The class to handle when internal states are corrupted,
	/// i.e. something that should never have happened has happened.   
	/// Usually this is associated with some parameters that have become
	/// NULL when they previously had a value.
	/// 
	/// <P>InternalException is a subclass of RuntimeException in java.lang
	/// and, therefore, is an unchecked exception.
	/// 
	/// </summary>
	public class InternalException:java.lang.RuntimeException
	{
		private System.String errorId;
		/// <summary>
		/// Stays null when only an ID is given, so getErrorArguments() can return null.
		/// </summary>
		private java.util.Vector errorArgs;
		// Errors may have zero or more auxiliary arguments.
		
		/// <summary>Initializes a new instance of the <b><c>InternalException</c></b> class</summary>
		/// <param name="errorId">valid internal error Id
		/// </param>
		public InternalException(System.String errorId):base(errorId)
		{
			this.errorId = errorId;
		}
		
		/// <summary>Initializes a new instance of the <b><c>InternalException</c></b> class with error parameters</summary>
		/// <param name="errorId">valid internal error Id
		/// </param>
		/// <param name="arg1">additional Argument
		/// </param>
		public InternalException(System.String errorId, System.Object arg1):
			base(errorId + "(" + arg1 + ")")
		{
			errorArgs = new java.util.Vector();
			errorArgs.addElement(arg1);
			this.errorId = errorId;
		}
		
		/// <summary>Initializes a new instance of the <b><c>InternalException</c></b> class with error parameters</summary>
		/// <param name="errorId">valid internal error Id
		/// </param>
		/// <param name="arg1">additional Argument
		/// </param>
		/// <param name="arg2">additional Argument
		/// </param>
		public InternalException(System.String errorId, System.Object arg1, System.Object arg2):
			base(errorId + "(" + arg1 + "," + arg2 + ")")
		{
			errorArgs = new java.util.Vector();
			errorArgs.addElement(arg1);
			errorArgs.addElement(arg2);
			this.errorId = errorId;
		}
		
		/// <summary> Returns the arguments associated with the throwing of this exception
		/// 
		/// </summary>
		public virtual java.util.Vector getErrorArguments()
		{
			return errorArgs;
		}
		
		/// <summary> Is the passed ID actually the errorID of this exception
		/// 
		/// </summary>
		public virtual bool isEqual(System.String errorId)
		{
			return (this.errorId == errorId);
		}
		
		/// <summary> ID of the type of error, such as "InternalError". 
		/// 
		/// </summary>
		public virtual System.String getErrorId()
		{
			return this.errorId;
		}
		
		//Set errorId to be a valid error type.
		public const System.String ErrorId_InternalError = "InternalError";
		public const System.String ErrorId_InvalidKeystore = "InvalidKeystore";
		public const System.String ErrorId_CredentialsNeeded = "CredentialsNeeded";
		public const System.String ErrorId_NoTicketTag = "NoTicketTag";
	}
}
