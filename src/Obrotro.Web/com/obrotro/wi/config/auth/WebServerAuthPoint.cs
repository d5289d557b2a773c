using System;

namespace com.obrotro.wi.config.auth
{
	/// <summary>
	/// Users authenticate at the web server that hosts the site (AuthenticationPoint WebServer).
	/// </summary>
	public class WebServerAuthPoint : AuthPoint
	{
	}
}
