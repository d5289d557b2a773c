/*
 * Holds the string that the -wep flag built from the remaining arguments and, when run, hands it
 * to RegistryUtil to store in the registry; the option asks to run alone.
 */
using System;
using com.obrotro.wi.install;
using com.obrotro.wi.install.registry;

namespace com.obrotro.wi.install.cli
{
	/// <summary>
	/// Stores the joined extra parameter string in the registry.
	/// </summary>
	public class WriteExtraParametersOption : Option
	{
		private String extraParamsStr;
		
		public WriteExtraParametersOption(String extraParamsStr):base()
		{
			this.extraParamsStr = extraParamsStr;
		}

		public override bool mustBeOnlyOption()
		{
			return true;
		}
		
		public override void actOn(ActionEnvironment actEnv)
		{
			// When nothing follows -wep, an empty string is still passed on here.
			RegistryUtil.writeExtraParameters(extraParamsStr);
		}
		
		public override System.String ToString()
		{
			return "Write extra parameters: " + extraParamsStr;
		}

        [System.Diagnostics.DebuggerStepThrough()]
        public new virtual object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }
	}
}
