/*
 * Splits a raw string into tokens one character at a time, with subclasses deciding through
 * handleChar which characters end a token or change state. Characters that handleChar does not
 * consume are appended to the current token. The exception is a backslash, which makes the next
 * character literal and skips handleChar for it. Tokens collect in a list the instance never
 * clears, so the static parse methods create a new parser for each call.
 */
using System;
using System.Collections;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.obrotro.wi.install.cli.stringparser
{

	public abstract class BasicStringParser
	{
        private java.util.List strs;
        private bool escaped;
        private System.Text.StringBuilder currentStrBuf;

        [JavaFlags(1024)]
		abstract public bool handleChar(char nextChar);

        [JavaFlags(0)]
        public BasicStringParser()
        {
            strs = new java.util.ArrayList();
            escaped = false;
            currentStrBuf = new System.Text.StringBuilder();
        }

        [JavaFlags(0)]
        virtual public void appendStr()
        {
            String str = currentStrBuf.ToString();
            if (str.Length > 0)
            {
                strs.add(str);
                currentStrBuf = new System.Text.StringBuilder();
            }
        }

        [JavaFlags(0)]
        virtual public void appendChar(char nextChar)
        {
            currentStrBuf.Append(nextChar);
        }

        [JavaFlags(0)]
        virtual public java.util.List parseString(System.String rawStr)
        {
            char nextChar;
            int rawStrIdx = 0;
            while (rawStrIdx < rawStr.Length)
            {
                nextChar = rawStr[rawStrIdx++];


                if (escaped)
                {
                    appendChar(nextChar);
                    escaped = false;
                    continue;
                }

                if (!handleChar(nextChar))
                {
                    switch (nextChar)
                    {
                        case '\\':
                            escaped = true;
                            break;
                        default:
                            appendChar(nextChar);
                            break;
                    }
                }
            }
            appendStr();
            return strs;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
	}
}
