namespace com.obrotro.wi.install.site
{
	using System;
	using ActionEnvironment = com.obrotro.wi.install.ActionEnvironment;
	using SiteLibException = com.obrotro.wi.install.SiteLibException;
	using SiteDefinition = com.obrotro.wi.install.cli.SiteDefinition;
	using ComponentProcessor = com.obrotro.wi.install.component.ComponentProcessor;
	
	/// <summary>
	/// Title: SiteProcessor
    /// Description: Provides an super class for the process of installing a
	/// site and all components associated with that installation.
	/// </summary>
	public abstract class SiteProcessor
	{
		
		/// <summary>
		/// These fields are set through the setters before processComponents runs.
		/// </summary>
		public System.String siteDefType;
		public SiteDefinition siteDef;
		
		/// <summary> Gets the field suffix that defines all related fields
		/// referenced in config file.
		/// </summary>
		public abstract System.String getVerifyFieldSuffix();

        /// <summary> 
        /// Process the current site definition.
        /// </summary>
        /// <param name="actEnv">The current unique action environment, 
        /// used for many settings issues.</param>		
        public abstract void process(ActionEnvironment actEnv);

		public SiteProcessor()
		{
		}
		
		/// <summary> Sets the temporary field for this processor of the type of site definition that will be installed.
		/// </summary>
		public virtual void  setSiteDefType(System.String siteDefType)
		{
			this.siteDefType = siteDefType;
		}
		
		/// <summary> Sets the temporary field for this processor 
		/// of the site definition first found that will be installed.
		/// </summary>
		public virtual void  setSiteDef(SiteDefinition siteDef)
		{
			this.siteDef = siteDef;
		}
		
		/// <summary> Processes the components of an installation.  Each component
		/// references a type of installaion artifact.  Specifically, PNA files,
        /// language specific actions files and site specific action files will
        /// have additional information.
		/// </summary>
		/// <param name="actEnv">The global instance of this running installation program.
        /// </param>
		/// <param name="pnaComponentProcessor">The component processor for
        /// installing PNA data.
		/// </param>
		/// <param name="wiComponentProcessor">The component processor for
        /// installing WI site specific data.
		/// </param>
		/// <param name="lidComponentProcessor">The component processor for
        /// installing language data.
		/// </param>
        /// <exception cref="SiteLibException">if a fatal problem occurs</exception>
        public virtual void  processComponents(ActionEnvironment actEnv, ComponentProcessor pnaComponentProcessor, ComponentProcessor wiComponentProcessor, ComponentProcessor lidComponentProcessor)
        {
            // Components run in a fixed order, PNA, then WI, then language, so a later one can
            // depend on an earlier one.
            processComponent(actEnv, pnaComponentProcessor);
            processComponent(actEnv, wiComponentProcessor);
            processComponent(actEnv, lidComponentProcessor);
        }

		
		/// <summary> Processes the site definition and installs all components, returns
		/// when completed
		/// </summary>
        /// <exception cref="SiteLibException">if a fatal problem occurs</exception>
        public virtual void  processComponent(ActionEnvironment actEnv, ComponentProcessor componentProcessor)
        {
            // A component runs only when the site definition holds its prefix plus this
            // processor's suffix; a missing key skips it.
            if (siteDef.get(componentProcessor.getFieldPrefix() + getVerifyFieldSuffix()) != null)
            {
                componentProcessor.process(actEnv, this);
            }
        }
	}
}
