/*
 * A command-line option that switches the action environment to non-interactive mode when acted
 * on. It also answers true to ignoresOnlyOption.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.obrotro.wi.install.cli
{


	public class QuietOption : Option
	{
		public QuietOption()
		{
		}

		override public bool ignoresOnlyOption()
		{
			return true;
		}
		
        [JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		override public void actOn(ActionEnvironment actEnv)
		{
			actEnv.setInteractive(false);
		}
		
		override public System.String ToString()
		{
			return "Quiet";
		}
	}
}
