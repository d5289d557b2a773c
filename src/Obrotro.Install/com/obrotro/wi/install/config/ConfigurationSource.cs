namespace com.obrotro.wi.install.config
{
	/*
	* Defines the configuration source that should be used.
	*/
	
	public interface ConfigurationSource
	{
		
		/*
		* Returns the string (to be put in bootstrap.conf) to load configuration
		* data from the source.
		*/
		
		System.String getBootstrapConfigString();
	}
}
