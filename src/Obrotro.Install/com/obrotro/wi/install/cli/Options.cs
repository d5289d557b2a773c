using System;
using System.Text;
using com.obrotro.wi.install.cli.stringparser;

namespace com.obrotro.wi.install.cli
{
    /// <summary>
    /// Wrapper class for all operations passed in from a command line.
    /// This struct wraps all operations in an operation sequence
    /// with an operation descriptor, to make understanding what's
    /// going to be done in a call easier, to make data manipulation 
    /// easier, and to make passing those manipulations along a call
    /// chain easier.  Component actions are polymorphic
    /// to backward-compatible operations such as install(), installAll(), etc.
    /// </summary>
    public class Options
    {
        /// <summary>
        /// Builds an Options object for a given input argument string, given an 
        /// input action environment.
        /// </summary>
        ///
        /// <param name="argString">
        /// string of command line element(s)
        /// </param>
        /// <param name="actEnv">
        /// current action environment
        /// </param>
        public Options(String argString, ActionEnvironment actEnv)
        {
            buildOptionList(
                OptionStringParser.parse(argString),
                actEnv);
        }


        /// <summary>
        /// Builds an Options object from an input string vector given an 
        /// input action environment.  the string vector passed into this
        /// constructor is assumed to have come from the native Unicode environment 
        /// variable representing the process' argument vector. 
        /// </summary>
        ///
        /// <param name="args">array of CL args</param>
        /// <param name="actEnv">current action environment</param>
        public Options(String[] args, ActionEnvironment actEnv)
        {
            buildOptionList(args, actEnv);
        }


        /// <summary>
        /// converts args list into a vector of operation descriptors
        /// </summary>
        ///
        /// <param name="args">array of CL args</param>
        /// <param name="actEnv">current action environment</param>
        private void buildOptionList(String[] args,
                                     ActionEnvironment actEnv)
        {
            optionList = new java.util.ArrayList();
            SiteLibException sle = null;
            for (int idx = 0; idx < args.Length; idx++)
            {
                // A bare "-" ends option parsing; later arguments are never examined.
                if (String.Equals(args[idx], "-"))
                {
                    break;
                }
                try
                {
                    Option option =
                        actEnv.getOptionFactory().getOption(args, idx, actEnv);
                    if (option != null)
                    {
                        optionList.add(option);
                    }
                }
                catch (SiteLibException e)
                {
                    // Parsing continues past an error so the remaining flags still apply their
                    // side effects, and the first error is the one thrown.
                    if (sle == null)
                    {
                        sle = e;
                    }
                }
            }
            if (sle != null)
            {
                throw sle;
            }
            bool mustHaveSingleOption = false;
            // This starts true and is ANDed with each other option, so a single option that does
            // not ignore the rule makes the must-be-only option fail. Zero other options passes.
            bool ignoreMustHaveSingleOption = true;
            java.util.Iterator enumeration = optionList.iterator();
            while (enumeration.hasNext())
            {
                Option op = (Option)enumeration.next();
                if (op.mustBeOnlyOption())
                {
                    // Two must-be-only options always fail, no matter what the other options
                    // allow.
                    if (mustHaveSingleOption)
                    {
                        throw new
                            SiteLibException(SiteLibException.MUST_HAVE_SINGLE_OPTION);
                    }
                    mustHaveSingleOption = true;
                }
                else
                {
                    ignoreMustHaveSingleOption &= op.ignoresOnlyOption();
                }
            }
            if (mustHaveSingleOption &&
                !ignoreMustHaveSingleOption)
            {
                throw new SiteLibException(SiteLibException.MUST_HAVE_SINGLE_OPTION);
            }
        }


        /// <summary>
        /// Builds a Options object given just a list
        /// </summary>
        ///
        /// <param name="optionList">a list</param>
        public Options(java.util.List optionList)
        {
            this.optionList = optionList;
        }


        /// <summary>
        /// process all options in options list in order
        /// </summary>
        ///
        /// <param name="actEnv">current action environment</param>
        public virtual void actOn(ActionEnvironment actEnv)
        {
            // Registered first, so options can read the full option set while acting.
            actEnv.setOptions(this);
            java.util.Iterator options = optionList.iterator();
            while (options.hasNext())
            {
                Option o = (Option)options.next();
                o.actOn(actEnv);
            }
        }


        /// <summary>
        /// run the post-site-processing action of all options in options list in order
        /// </summary>
        ///
        /// <param name="actEnv">current action environment</param>
        public virtual void postSiteProcessAction(ActionEnvironment actEnv)
        {
            java.util.Iterator options = optionList.iterator();
            while (options.hasNext())
            {
                Option o = (Option)options.next();
                o.postSiteProcessAction(actEnv);
            }
        }


        /// <summary>
        /// returns a string representing these options.  A list of all operations
        /// contained in the operation list, individually reported by their own .ToString()
        /// methods, are returned in comma-separated values using this method.
        /// </summary>
        ///
        /// <returns>
        /// string representing the values of this object
        /// </returns>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            java.util.Iterator options = optionList.iterator();
            while (options.hasNext())
            {
                Option op = (Option)options.next();
                sb.Append(op.ToString());
                if (options.hasNext())
                {
                    sb.Append(", ");
                }
            }
            return sb.ToString();
        }


        /// <summary>
        /// list of Option objects
        /// </summary>
        public java.util.List optionList;
    }
}
