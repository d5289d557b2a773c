/*
 * Thrown when path validation rejects an element; the message names that element.
 */
using System;

namespace com.obrotro.wi.util.path
{
	public class InvalidPathException:java.lang.Exception
	{
		public InvalidPathException(String pathElement):base("Invalid path element: " + pathElement)
		{
		}
	}
}
