/*
 * Rethrows any .NET SSL-layer exception as a Java-side one and never returns normally.
 * System.IO.IOException becomes java.io.IOException, keeping its message and cause;
 * ObrotroException and every other type become SslException.
 */
using System;
using System.IO;
using java.io;
using com.obrotro.sslsdk.dotnet;
using Math = java.lang.Math;

#pragma warning disable 1591

namespace com.obrotro.sdk.security.exceptions
{
	public class SslExceptionUtils
	{
		/// <exception cref=" java.io.IOException">
		/// </exception>
		/// <exception cref=" com.obrotro.sdk.security.exceptions.SslException">
		/// </exception>
		public static void  HandleDotNetException(Exception e)
		{
			if(e is ObrotroException)
			{
				throw new SslException(e);
			}
			else if(e is System.IO.IOException)
			{
				throw new java.io.IOException(e.Message,e);
			}
			else
			{
				throw new SslException(e);
			}
		}
	}
}
