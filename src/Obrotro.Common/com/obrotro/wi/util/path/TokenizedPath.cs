/*
 * Splits a path string on one separator character into a list of element strings, then compares,
 * joins and slices such lists. Leading, trailing and repeated separators yield no elements, so
 * "/a//b/" becomes [a, b]. Each constructor fills a fresh ArrayList, so paths never share a list.
 * getAncestry matches elements ignoring case, while Equals and GetHashCode depend on case: "A/b"
 * and "a/b" are not Equals, yet getAncestry reports them equal.
 */
using System;
using java.util;

namespace com.obrotro.wi.util.path
{
	public class TokenizedPath
	{
		private String pathSeparator;

		private List pathAsList;

		public TokenizedPath(char pathSeparatorChar)
		{
			pathAsList = new ArrayList();
			pathSeparator = System.Convert.ToString(pathSeparatorChar);
		}

		public TokenizedPath(String pathStr, char pathSeparatorChar)
		{
			pathAsList = new ArrayList();                        // store the string as a list
			pathSeparator = System.Convert.ToString(pathSeparatorChar);
			try
			{
				this.buildTokenizedPath(pathStr, false); // dont validate
			}
			catch (InvalidPathException e)
			{
			}
			// wont happen since validation is turned off
		}

		/// <exception cref="InvalidPathException">
		/// </exception>
		public TokenizedPath(String pathStr, char pathSeparatorChar, bool validate)
		{
			pathAsList = new ArrayList();                        // store the string as a list
			pathSeparator = System.Convert.ToString(pathSeparatorChar);
			// With validation on, an element that starts or ends with a space throws
			// InvalidPathException and no object is produced.
			this.buildTokenizedPath(pathStr, validate);
		}

		public TokenizedPath(TokenizedPath path)
		{
			pathAsList = new ArrayList();
			pathSeparator = path.pathSeparator;
			// The separator comes from the source path, and its elements are copied into this
			// path's own list.
			this.pathAsList.addAll(path.pathAsList);
		}

		public TokenizedPath(TokenizedPath rootPath, String descendantPathStr):this(rootPath)
		{
			// Descendant elements are appended after the copied root elements and are split on the
			// root's separator.
			try
			{
				this.buildTokenizedPath(descendantPathStr, false); // dont validate
			}
			catch (InvalidPathException e)
			{
			}
			// wont happen since validation is turned off
		}

		/// <exception cref="InvalidPathException">
		/// </exception>
		public TokenizedPath(TokenizedPath rootPath, String descendantPathStr, bool validate):this(rootPath)
		{
			this.buildTokenizedPath(descendantPathStr, validate);
		}

		public TokenizedPath(TokenizedPath rootPath, TokenizedPath descendantPath):this(rootPath)
		{
			this.pathAsList.addAll(descendantPath.pathAsList);
		}

		public override String ToString()
		{
			return toString(pathSeparator[0]);
		}

		public virtual System.String toString(char pathSeparatorChar)
		{
			java.lang.StringBuffer retBuffer = new java.lang.StringBuffer();
			Iterator iterator = pathAsList.iterator();
			while (iterator.hasNext())
			{
				System.String pathElement = (System.String) iterator.next();
				retBuffer.append(pathElement);
				if (iterator.hasNext())
				{
					// No separator goes before the first element or after the last, so [a, b] with
					// '/' gives "a/b" with no leading slash.
					retBuffer.append(pathSeparatorChar);
				}
			}
			return retBuffer.ToString();
		}

		public override bool Equals(Object obj)
		{
			if (obj is TokenizedPath)
			{
				TokenizedPath otherPath = (TokenizedPath) obj;
				// ArrayList equality compares the elements in order with case-sensitive string
				// equality.
				return (otherPath.pathAsList.Equals(pathAsList) && otherPath.pathSeparator.Equals(pathSeparator))?true:false;
			}
			else
			{
				return false;
			}
		}

		public override int GetHashCode()
		{
			return pathSeparator.GetHashCode() ^ pathAsList.GetHashCode();
		}

		public virtual bool isBlank()
		{
			return (pathAsList.size() == 0) ? true : false;
		}

		public virtual bool hasParent()
		{
			// A single element has no parent; getParent throws IllegalStateException for it and
			// for a blank path.
			return (pathAsList.size() > 1) ? true : false;
		}

		public virtual TokenizedPath getParent()
		{
			if (!hasParent())
			{
				throw new java.lang.IllegalStateException("No parent node");
			}
			return new TokenizedPath(pathAsList.subList(0, pathAsList.size()-1), pathSeparator);
		}

		public virtual String getLeafName()
		{
			if (isBlank())
			{
				return "";
			}
			else
			{
				return (System.String) pathAsList.get(pathAsList.size()-1);
			}
		}

		public virtual System.String getRootName()
		{
			if (isBlank())
			{
				return "";
			}
			else
			{
				return (System.String) pathAsList.get(0);
			}
		}

		public virtual PathAncestry getAncestry(TokenizedPath other)
		{
			int counter1, counter2;
			// Walks both lists in step up to the shorter length; any pair of elements that differ,
			// ignoring case, makes the paths unrelated, and the method returns null.
			for (counter1 = 0, counter2 = 0; counter1 < other.pathAsList.size() && counter2 < pathAsList.size(); counter1++, counter2++)
			{

				System.String otherPathElement = (System.String) other.pathAsList.get(counter1);
				System.String pathElement = (System.String) pathAsList.get(counter2);
				if (!String.Compare(otherPathElement, pathElement, StringComparison.OrdinalIgnoreCase).Equals(0))
				{
					return null;
				}
			}
			// Elements left over in this path make it a descendant of other; for example "a/b/c"
			// against "A/b" gives isDescendant with separating path "c".
			if (counter2 < pathAsList.size())
			{
				return new PathAncestry(true, false, new TokenizedPath(pathAsList.subList(counter2, pathAsList.size()), pathSeparator));
			}
			else if (counter1 < other.pathAsList.size())
			{
				// When other is longer, this path is its ancestor, and the separating path holds
				// other's remaining elements under this path's separator.
				return new PathAncestry(false, true, new TokenizedPath(other.pathAsList.subList(counter1, other.pathAsList.size()), pathSeparator));
			}
			else
			{
				// Equal length and matching elements give an empty separating path with both flags
				// false.
				return new PathAncestry(false, false, new TokenizedPath(pathSeparator));
			}
		}

		private TokenizedPath(String pathSeparator)
		{
			pathAsList = new ArrayList();
			this.pathSeparator = pathSeparator;
		}

		private TokenizedPath(List pathAsList, String pathSeparator)
		{
			this.pathAsList = new ArrayList();
			this.pathAsList.addAll(pathAsList);
			this.pathSeparator = pathSeparator;
		}

		/// <exception cref="InvalidPathException">
		/// </exception>
		private void  buildTokenizedPath(System.String pathStr, bool validate)
		{
			StringTokenizer st = new StringTokenizer(pathStr, pathSeparator);
			while (st.hasMoreTokens())
			{
				System.String pathElement = st.nextToken();
				if (validate)
				{
					// Only a leading or trailing space is rejected; spaces inside an element and
					// other whitespace pass.
					if (pathElement.StartsWith(" ") || pathElement.EndsWith(" "))
					{
						throw new InvalidPathException(pathElement);
					}
				}
				pathAsList.add(pathElement);
			}
		}
	}
}
