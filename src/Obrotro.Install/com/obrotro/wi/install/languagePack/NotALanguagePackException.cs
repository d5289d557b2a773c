/*
 * Thrown when a location is not a usable language pack.
 */
using System;
namespace com.obrotro.wi.install.languagePack
{
	
    public class NotALanguagePackException : java.lang.Exception
	{
        public NotALanguagePackException()
		{
		}
	}
}
