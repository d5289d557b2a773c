/*
 * Splits a path list on java.io.File.pathSeparatorChar and drops empty entries. Backslashes still
 * escape the next character, so a literal backslash must be written twice.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.wi.install.cli.stringparser
{

	public class PathListParser : BasicStringParser
	{
		public static java.util.List parse(System.String rawStr)
		{
			return new com.obrotro.wi.install.cli.stringparser.PathListParser().parseString(rawStr);
		}

        [JavaFlags(0)]
        public PathListParser()
        {
        }

        [JavaFlags(0)]
        public override bool handleChar(char nextChar)
        {
            bool handled = false;
            if (nextChar == java.io.File.pathSeparatorChar)
            {
                appendStr();
                handled = true;
            }
            return handled;
        }
	}
}
