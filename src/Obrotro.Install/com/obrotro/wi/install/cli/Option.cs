namespace com.obrotro.wi.install.cli
{
    /// <summary>
    /// Base class for all command-line options.  Options represent a
    /// unit of user input - for example, a specific SiteOption might
    /// contain a site definition to use for operations.  Options are
    /// built by OptionFactories and collected in Options instances.  
    /// When actOn() is invoked on an Options instance, its actOn() 
    /// method gets called, traversing all options defined for that
    /// operation.  This allows unitized processing of command-line
    /// inputs.  
    ///
    /// Options should set the state of an actionEnvironment object to
    /// reflect the option data inputted for that instance.  Actions  
    /// typically check action environment state after a call to its 
    /// actOn() method completes, to determine how to proceed with 
    /// instance-specific processing.  
    /// 
    /// An optoinal postSiteProcessAction() is available in case
    /// some option needs to operation on the locally loaded site file
    /// after site processing has been done.  Its default implementation
    /// is null, meaning no operation is expected.
    /// </summary>
    public abstract class Option
    {
        /// <summary>
        /// activates this option
        /// </summary>
        ///
        /// <param name="actEnv">current action environment</param>
        public abstract void actOn(ActionEnvironment actEnv);


        /// <summary>
        /// returns whether this option must be the only one parsed in the current
        /// operation, or not
        /// </summary>
        ///
        /// <returns>
        /// true if by itself; false otherwise (default)
        /// </returns>
        public virtual bool mustBeOnlyOption()
        {
            // Options.buildOptionList rejects a list where two options return true, or where one
            // returns true and any other option does not ignore it.
            return false;
        }


        /// <summary>
        /// returns whether this option will ignore a preceding violator of
        /// mustBeOnlyOption(), or not.
        /// </summary>
        ///
        /// <returns>
        /// true if it ignores violations; false if it does not (default)
        /// </returns>
        public virtual bool ignoresOnlyOption()
        {
            // This is consulted only for options that do not themselves return true from
            // mustBeOnlyOption.
            return false;
        }


        /// <summary>
        /// change the state of the site after performing all other operations,
        /// if necessary (default: do nothing)
        /// </summary>
        ///
        /// <param name="actEnv">current action environment</param>
        public virtual void postSiteProcessAction(ActionEnvironment actEnv)
        {
            // This runs after site processing, in list order, through
            // Options.postSiteProcessAction.
            ;
        }
    }
}
