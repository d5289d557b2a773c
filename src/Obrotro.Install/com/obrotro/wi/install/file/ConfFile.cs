/*
 * Holds a flat set of name=value settings in a public hash map. The path constructor parses a file
 * into it, callers read and change entries through getPropertyValue and setPropertyValue, and
 * writeConfiguration prints every entry back out. Because only the map is kept, comment lines and
 * the original line order are lost on a round trip, and the output follows the map's iteration
 * order.
 */
namespace com.obrotro.wi.install.file
{
	using System;
	
	using logging = com.obrotro.wi.install.logging;
	using com.obrotro.wi.util;
	
	/// <summary>
	/// This class provides a mechanism to read/write
	/// installation configuration files.
	/// The format of these files is as such:
	/// &lt;prop_name&gt;=&lt;prop_value&gt;
	/// </summary>
	public class ConfFile
	{
		public const System.String PROPVAL_ON = "On";
		public const System.String PROPVAL_OFF = "Off";
		
		public const System.String DEFAULT_ENCODING = "UTF8";
		
		public java.util.Map properties;
		
		public ConfFile():base()
		{
			properties = new java.util.HashMap();
		}
		
		/// <exception cref="com.obrotro.wi.install.SiteLibException">
		/// </exception>
		public ConfFile(System.String confFilePath):base()
		{
			properties = new java.util.HashMap();
			readInConfiguration(confFilePath, DEFAULT_ENCODING);
		}
		
        /// <exception cref="com.obrotro.wi.install.SiteLibException">
        /// </exception>
        public virtual void readInConfiguration(System.String confPath, System.String encoding)
        {
            logging.Logger.getLogger().log(this, "Reading in conf file " + confPath +
                " with encoding " +
                encoding,
                logging.MessageSeverity.INFO);

            java.io.BufferedReader reader = null;
            try
            {
                java.io.FileInputStream fileStream = new java.io.FileInputStream(confPath);
                java.io.InputStreamReader streamReader = StreamRWFactory.getInputStreamReader(fileStream, encoding);
                reader = new java.io.BufferedReader(streamReader);
                while (reader.ready())
                {
                    System.String line = reader.readLine();
                    // The split is at the first '=', so the value may itself contain '='; for
                    // example "SiteName = My=Site" gives the name "SiteName" and the value
                    // "My=Site" after trimming.
                    int split = line.IndexOf('=');

                    // A line is skipped as a comment only when '#' is its very first character,
                    // since this test runs before trimming; lines with no '=' are also skipped.
                    if ((!line.StartsWith("#")) && (split != - 1))
                    {
                        System.String name = line.Substring(0, split).Trim();
                        System.String value_Renamed = line.Substring(split + 1).Trim();

                        // A name seen twice keeps its later value.
                        properties.put(name, value_Renamed);
                    }
                }

            }
            catch (java.io.IOException ioE)
            {
                // Read failures become a SiteLibException with IO_ERROR, while an error during the
                // close in the finally block is ignored.
                throw new SiteLibException(SiteLibException.IO_ERROR,
                    ioE.getMessage());
            }
            finally
            {
                if (reader != null)
                {
                    try
                    {
                        reader.close();
                    }
                    catch (java.io.IOException)
                    {
                    }
                }
            }
        }
		
		public virtual java.util.Iterator getPropertyNames()
		{
			return properties.keySet().iterator();
		}
		
		
		public virtual System.String getPropertyValue(System.String name)
		{
			// Returns null when the name is not present, since the lookup goes straight to the
			// map.
			return ((System.String) properties.get(name));
		}
		
		
		public virtual void  setPropertyValue(System.String name, System.String value_Renamed)
		{
			properties.put(name, value_Renamed);
		}
		
        /// <exception cref="java.io.IOException">
        /// </exception>
        public virtual void writeConfiguration(java.io.PrintWriter writer)
        {
            java.util.Iterator en = getPropertyNames();
            while (en.hasNext())
            {
                System.String propertyName = (System.String)en.next();
                System.String value_Renamed = (System.String)properties.get(propertyName);
                writer.println(propertyName + "=" + value_Renamed);
            }
        }
    }
}
