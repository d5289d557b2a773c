using System;
using com.obrotro.wi.install.cli;

namespace  com.obrotro.wi.install.config
{
	
	/*
	* Defines the authentication point used for authenticating user logon.
	*/
	public class AuthPoint
	{
		
		private System.String authPointType;
		private System.String agPromptPassword;
		
		
		/// <summary>
		/// Default constructor.
		/// This will assign a default authentication point type of WebInterface and a default AG prompt at logon setting of Off
		/// </summary>
		public AuthPoint()
		{
			this.authPointType = "WebInterface";
			this.agPromptPassword = "Off";
		}
		
		/// <summary>
		/// Constructor that allows specifying the type of authentication point.
		/// This constructor will also assume that AG Prompt at Logon is set to Off
		/// </summary>
		/// <param name="authPointType">the type of authentication point</param>
		public AuthPoint(System.String authPointType)
		{
			// Starts from the same defaults as the no-argument constructor, then overrides the
			// type; AG Prompt at Logon stays "Off".
			this.authPointType = "WebInterface";
			this.agPromptPassword = "Off";
			this.authPointType = authPointType;
		}
		
		
		/// <summary>
		/// Retrieves the type of authentication point.
		/// </summary>
		/// <returns></returns>
		public virtual System.String getAuthPointType()
		{
			return this.authPointType;
		}
		
		/// <summary>
		/// Sets the type of authentication point
		/// </summary>
		/// <param name="authPointType">the type of authentication point</param>
		public virtual void  setAuthPointType(System.String authPointType)
		{
			this.authPointType = authPointType;
		}
		
		/// <summary>
		/// Retrieves the value that corresponds to AG Prompt at Logon
		/// </summary>
		/// <returns>the AG Prompt at Logon value</returns>
		public virtual System.String getAGPromptPassword()
		{
			return this.agPromptPassword;
		}
		
		/// <summary>
		/// Sets the value of AG Prompt at Logon
		/// </summary>
		/// <param name="agPromptPassword">AG Prompt at Logon value</param>
		public virtual void  setAGPromptPassword(System.String agPromptPassword)
		{
			this.agPromptPassword = agPromptPassword;
		}
		
		/// <summary>
		/// helper method that determines if the AuthenticationPoint of the site definition is ADFS
		/// </summary>
		/// <param name="siteDef">the SiteDefinition object</param>
		/// <returns>true if AUthenticatioPt is ADFS false if not.</returns>
		public static System.Boolean IsADFS(SiteDefinition siteDef)
		{
			//default to false
			bool rc = false;
            // A site definition with no AuthenticationPoint entry counts as not ADFS.
            if (siteDef.get("AuthenticationPoint") != null)
            {
                // The cast assumes the stored value is an AuthPoint; any other type throws an
                // InvalidCastException.
                AuthPoint authpoint = (AuthPoint)siteDef.get("AuthenticationPoint");
                // Case-insensitive, so "adfs" and "ADFS" both match. A null type compares unequal
                // and gives false.
                if (String.Equals(authpoint.getAuthPointType(),"ADFS",StringComparison.OrdinalIgnoreCase))
                {
                    rc = true;
                }
            }
            return rc;
		}
	}
}
