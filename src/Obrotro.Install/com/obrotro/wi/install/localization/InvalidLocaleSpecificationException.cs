/*
 * Thrown when a locale string has no parts or more than three.
 */
using System;
namespace com.obrotro.wi.install.localization
{	
    public class InvalidLocaleSpecificationException : java.lang.Exception
	{
		public InvalidLocaleSpecificationException()
		{
		}
	}
}
