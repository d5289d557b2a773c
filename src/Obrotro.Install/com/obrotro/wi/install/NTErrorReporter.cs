namespace com.obrotro.wi.install {
	using System;
	using System.Windows.Forms;

	using Logger = com.obrotro.wi.install.logging.Logger;
	using MessageSeverity = com.obrotro.wi.install.logging.MessageSeverity;
	using com.ms.vjsharp.cor;
	
	/// <summary> Reports errors which occur during the install on NT, wrapping
	/// exceptions that are not SiteLib exceptions.
	/// </summary>
	
	public class NTErrorReporter:ErrorReporter
	{
		/// <returns> the default error reporter, which will always be an NTErrorReporter
		/// </returns>
		public static NTErrorReporter getNTErrorReporter()
		{
            // Returns the registered reporter when it is an NT one; otherwise a new instance that
            // is not registered here.
            ErrorReporter defaultReporter = getErrorReporter();
			if (defaultReporter is NTErrorReporter)
			{
				return (NTErrorReporter) defaultReporter;
			}
			// Error reporter will be NT one just created
			return new NTErrorReporter();
		}
		
		[JavaFlags(0)]
		public NTErrorReporter()
		{
		}
		
		// //////////////////////////////////////////////////
		// some class methods
		// //////////////////////////////////////////////////
		
		/// <summary>
		/// Handle a generic error which causes an exception; exceptions that are not
		/// SiteLib exceptions are logged and reported as internal errors.
		/// </summary>
		public virtual int handleError(ActionEnvironment actEnv, System.Exception e)
		{
			// SiteLib exceptions go straight to the base handler; any other exception is logged
			// with its stack trace and wrapped as INTERNAL_ERROR.
			if (e is SiteLibException)
			{
				return base.handleError(actEnv, (SiteLibException) e);
			}
			
			Logger.getLogger().log(this, "Catching an unhandled System.Exception: " + e.StackTrace, MessageSeverity.ERROR);
			return base.handleError(actEnv, new SiteLibException(SiteLibException.INTERNAL_ERROR, e.ToString(), e.StackTrace));
		}
		
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual System.Object  MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String  ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
