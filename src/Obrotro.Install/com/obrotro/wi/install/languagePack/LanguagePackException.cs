/*
 * Defines the checked exception used by the language pack code, pairing a numeric error code and a
 * key string with an ordered list of message parameters. The codes are shared static instances of
 * nested sealed types, and each type selects one constructor overload. Each constructor stores the
 * code and builds a new array holding the given strings in argument order. The getters then expose
 * the number, the key and that array.
 */
using System;
using java.io;
using java.util;
using java.text;
namespace com.obrotro.wi.install.languagePack
{
	
    /// <summary>
    /// Each error code type fixes how many message parameters its constructor accepts, so a code
    /// cannot be raised with the wrong count.
    /// </summary>
    public class LanguagePackException : java.lang.Exception
	{
		/// <summary>
		/// The same numbers and keys as the matching SiteLibException codes.
		/// </summary>
		public static readonly LanguagePackErrorCode2 INTERNAL_ERROR = new LanguagePackErrorCode2(-98000, "INTERNAL_ERROR");
		public static readonly LanguagePackErrorCode1 IO_ERROR = new LanguagePackErrorCode1(-98002, "IO_ERROR");
		/// <summary>
		/// A zero-parameter code such as this one leaves getParams returning an empty array, not
		/// null.
		/// </summary>
		public static readonly LanguagePackErrorCode0 NO_LANGUAGE_PACKS_FOUND = new LanguagePackErrorCode0(-98004, "NO_LANGUAGE_PACKS_FOUND");
		public static readonly LanguagePackErrorCode2 LOCALIZED_FILE_NOT_FOUND = new LanguagePackErrorCode2(-98005, "LOCALIZED_FILE_NOT_FOUND");
		public static readonly LanguagePackErrorCode1 INVALID_LANGUAGE_PACK_FORMAT = new LanguagePackErrorCode1(-98006, "INVALID_LANGUAGE_PACK_FORMAT");
		
		/// <summary>
		/// Set by every constructor except the parameterless one.
		/// </summary>
		private LanguagePackErrorCode errType = null;

		/// <summary>
		/// Null only after the parameterless constructor; otherwise its length is 0 to 3, matching
		/// the code type used.
		/// </summary>
		private System.String[] errParams = null;
		
		/// <summary>
		/// Leaves errType null, in which case getMessage and getErrorCode throw
		/// NullReferenceException.
		/// </summary>
		public LanguagePackException()
	    {
	    }

		public LanguagePackException(LanguagePackErrorCode0 errType) 
		{
			this.errType = errType;			
			errParams = new System.String[0];
		}
		
		public LanguagePackException(LanguagePackErrorCode1 errType, System.String errParam) 
		{
			this.errType = errType;
			errParams = new System.String[1];
			errParams[0] = errParam;
		}

		public LanguagePackException(LanguagePackErrorCode2 errType, System.String errParam1, System.String errParam2) 
		{
			this.errType = errType;
			// Parameters keep argument order: (LOCALIZED_FILE_NOT_FOUND, "a", "b") gives {"a",
			// "b"}.
			errParams = new System.String[2];
			errParams[0] = errParam1;
			errParams[1] = errParam2;
		}

		public LanguagePackException(LanguagePackErrorCode3 errType, System.String errParam1, System.String errParam2, System.String errParam3) 
		{
			this.errType = errType;
			errParams = new System.String[3];
			errParams[0] = errParam1;
			errParams[1] = errParam2;
			errParams[2] = errParam3;
		}
		
		/// <summary>
		/// LanguagePackErrorCodeS takes no parameters, the same as LanguagePackErrorCode0.
		/// </summary>
		public LanguagePackException(LanguagePackErrorCodeS errType) 
		{
			this.errType = errType;			
			errParams = new System.String[0];
		}
		
		public virtual System.String[] getParams()
		{
			// Returns the stored array itself, so a caller that writes into it changes what later
			// callers of getParams see.
			return errParams;
		}

		/// <summary>
		/// Returns the code's fixed text; getParams must be consulted for the values filling it.
		/// </summary>
		public override System.String getMessage()
		{
			return errType.errorString;
		}
		
		public virtual int getErrorCode()
		{
			// Every code declared above yields a negative number; IO_ERROR, for example, gives
			// -98002.
			return errType.errorNum;
		}
		
		public virtual LanguagePackErrorCode getErrorType()
		{
			return errType;
		}
		

		/// <summary>
		/// Holds the number and key for every code; the sealed subclasses add no members, and their
		/// type only decides which exception constructor accepts them.
		/// </summary>
		public abstract class LanguagePackErrorCode
		{
			public System.String errorString;
			public int errorNum;

			public LanguagePackErrorCode(int errorNum, System.String errorString)
			{
				this.errorNum = errorNum;
				this.errorString = errorString;
			}
		}

		public sealed class LanguagePackErrorCode0 : LanguagePackErrorCode
		{
			public LanguagePackErrorCode0(int errorNum, System.String errorString) : base(errorNum, errorString)
			{
			}
		}

		public sealed class LanguagePackErrorCode1 : LanguagePackErrorCode
		{
			public LanguagePackErrorCode1(int errorNum, System.String errorString) : base(errorNum, errorString)
			{
			}
		}

		public sealed class LanguagePackErrorCode2 : LanguagePackErrorCode
		{
			public LanguagePackErrorCode2(int errorNum, System.String errorString) : base(errorNum, errorString)
			{
			}
		}

		public sealed class LanguagePackErrorCode3 : LanguagePackErrorCode
		{
			public LanguagePackErrorCode3(int errorNum, System.String errorString) : base(errorNum, errorString)
			{
			}
		}

		public sealed class LanguagePackErrorCodeS : LanguagePackErrorCode
		{
			public LanguagePackErrorCodeS(int errorNum, System.String errorString) : base(errorNum, errorString)
			{
			}
		}
	}
}
