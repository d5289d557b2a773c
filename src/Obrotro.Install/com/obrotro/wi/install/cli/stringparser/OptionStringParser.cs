/*
 * Splits a command-line string on spaces and treats text between double quotes as one token. For
 * example, -x "my site" y gives ["-x", "my site", "y"].
 */
using System;
using com.ms.vjsharp.cor;
namespace com.obrotro.wi.install.cli.stringparser
{
	public class OptionStringParser : BasicStringParser
	{
		private bool quoted;

		public static System.String[] parse(System.String rawStr)
		{
			java.util.List strs = new com.obrotro.wi.install.cli.stringparser.OptionStringParser().parseString(rawStr);
			return (System.String[]) strs.toArray(new System.String[0]);
		}

        [JavaFlags(0)]
        public OptionStringParser()
        {
            quoted = false;
        }

        [JavaFlags(0)]
        override public bool handleChar(char nextChar)
        {
            bool STRING_IN_QUOTES = true;
            bool handled = false;
            if (nextChar == ' ')
            {
                if (quoted)
                {
                    appendChar(nextChar);
                }
                else
                {
                    appendStr();
                }
                handled = true;
            }
            else if (nextChar == '\"')
            {
                quoted = quoted ^ STRING_IN_QUOTES;
                handled = true;
            }
            return handled;
        }
	}
}
