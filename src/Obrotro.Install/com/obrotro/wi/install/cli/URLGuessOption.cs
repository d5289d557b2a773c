/*
 * Prints, as a single line, the URL that IISUtil.guessURL derives for one location given at
 * construction; the option asks to run alone on the command line.
 */
using System;
using com.obrotro.wi.install;
using com.obrotro.wi.install.iis;

namespace com.obrotro.wi.install.cli
{
	/// <summary>
	/// Prints the URL guessed for one location given on the command line.
	/// </summary>
	public class URLGuessOption:Option
	{
		private IISLocation loc;
		
		public URLGuessOption(IISLocation loc):base()
		{
			this.loc = loc;
		}
		public override bool mustBeOnlyOption()
		{
			
			return true;
		}
		
		public override void actOn(ActionEnvironment actEnv)
		{
			// The line goes through the global writer, so it lands in whichever OutputWriter is
			// current at run time.
			OutputWriter.getOutputWriter().writeLine(IISUtil.guessURL(loc));
		}
		
		public override System.String ToString()
		{
			return "URLGuess " + loc.ToString();
		}

        [System.Diagnostics.DebuggerStepThrough()]
        public new virtual object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }
	}
}
