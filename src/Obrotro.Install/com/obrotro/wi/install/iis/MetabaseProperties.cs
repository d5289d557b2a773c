using System;

namespace com.obrotro.wi.install.iis
{
/**
 * Contains names of properties of objects under the IIS Admin Service Interface
 */
public class MetabaseProperties
{
    /** Specifies the HTTP headers for the site      */
	public const String HTTP_CUSTOM_HEADERS = "HttpCustomHeaders";

	/// <summary>
	/// Holds only property name constants; instances carry no state.
	/// </summary>
	public MetabaseProperties()
	{
	}
}
}
