/*
 * Collects all program output in an in-memory string instead of writing it anywhere directly, and
 * `dump` returns everything written so far.
 */
using System;
using System.IO;
using com.obrotro.wi.install;
using com.obrotro.wi.install.logging;
using System.Diagnostics;

namespace com.obrotro.wi.install
{
	public class ASCOutputWriter : OutputWriter
	{
		/// <summary>
		/// `pw` is the same object as `sw`, so text sent through `write` or `writeLine` appears in
		/// `dump`. Both fields are public, so outside code can write to them too.
		/// </summary>
		public System.IO.StringWriter sw;
		public System.IO.TextWriter pw;
		public ASCOutputWriter() : base()
		{
			sw = new System.IO.StringWriter();
			pw = sw;
		}
		
		public override void  write(System.String output)
		{
			pw.Write(output);
		}
		public override void  writeLine()
		{
			pw.WriteLine();
		}
		public override void writeLine(System.String output)
		{
			pw.WriteLine(output);
		}
		
		public virtual System.String dump()
		{
			return sw.ToString();
		}

        [DebuggerStepThrough()]
        public new virtual object MemberwiseClone()
		{
            return base.MemberwiseClone();
		}
		
        [DebuggerStepThrough()]
        public override System.String ToString()
		{
			return base.ToString();
		}
	}
}
