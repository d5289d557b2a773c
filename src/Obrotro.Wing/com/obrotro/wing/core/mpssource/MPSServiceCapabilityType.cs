/* ****************************
 * Start Java Source Conversion
 * Sun Jul 18 18:44:10 IST 2004-2004
 * Converted for runtime execution
 * ****************************/

using System;

using com.ms.vjsharp.lang;
namespace com.obrotro.wing.core.mpssource {
	  /**
	* A capability that an MPS service may support.
	*/
	public sealed class MPSServiceCapabilityType
	{

	  /// <summary>
	  /// Holds a fixed set of six capability values, each wrapping a lowercase hyphenated name. The
	  /// constructor is private, so no instances exist beyond these six. ToString returns the
	  /// wrapped name, and parse maps a string back to the matching instance, ignoring case. It
	  /// returns null when the string matches none of the six.
	  /// </summary>
	  public static readonly MPSServiceCapabilityType SEPARATE_CREDENTIALS_VALIDATION = new MPSServiceCapabilityType("separate-credentials-validation");

	  public static readonly MPSServiceCapabilityType LAUNCH_REFERENCE = new MPSServiceCapabilityType("launch-reference");

	  public static readonly MPSServiceCapabilityType INTEGRATED_AUTHENTICATION = new MPSServiceCapabilityType("integrated-authentication");

	  public static readonly MPSServiceCapabilityType RADE_SESSION_PROXY = new MPSServiceCapabilityType("rade-session-proxy");

	  public static readonly MPSServiceCapabilityType MULTI_IMAGE_ICONS = new MPSServiceCapabilityType("multi-image-icons");

	  public static readonly MPSServiceCapabilityType SID_ENUMERATION = new MPSServiceCapabilityType("sid-enumeration");
	  
	  /// <summary>
	  /// Set once by the constructor; it is both the text ToString returns and the key parse
	  /// compares against.
	  /// </summary>
	  private string type = null;

	  /* ************************************
	   * Methods
	   * ************************************/
	  
	  private MPSServiceCapabilityType(String type)
	  {

	    this.type = type;
	  }

	  public override string ToString() {

	    return type;
	  }

	  
	  
	  public static MPSServiceCapabilityType parse( String value) {

	    MPSServiceCapabilityType service_cap = null;

	    // An ordinal, case-insensitive comparison, so "Launch-Reference" yields LAUNCH_REFERENCE;
	    // a null value matches no branch.
	    if (String.Equals(SEPARATE_CREDENTIALS_VALIDATION.ToString(), value, StringComparison.OrdinalIgnoreCase))
	      {
		  service_cap = SEPARATE_CREDENTIALS_VALIDATION;
	      }
	    else if (String.Equals(LAUNCH_REFERENCE.ToString(), value, StringComparison.OrdinalIgnoreCase))
	      {
		  service_cap = LAUNCH_REFERENCE;
	      }
	    else if (String.Equals(INTEGRATED_AUTHENTICATION.ToString(), value, StringComparison.OrdinalIgnoreCase))
	      {
		  service_cap = INTEGRATED_AUTHENTICATION;
	     }
	    else if (String.Equals(RADE_SESSION_PROXY.ToString(), value, StringComparison.OrdinalIgnoreCase))
	      {
		  service_cap = RADE_SESSION_PROXY;
	      }
	    else if (String.Equals(MULTI_IMAGE_ICONS.ToString(), value, StringComparison.OrdinalIgnoreCase))
	      {
		  service_cap = MULTI_IMAGE_ICONS;
	      }
	    else if (String.Equals(SID_ENUMERATION.ToString(), value, StringComparison.OrdinalIgnoreCase))
	      {
		  service_cap = SID_ENUMERATION;
	      }

	    // Null here means the value names none of the six known capabilities, so callers must
	    // check for it.
	    return  service_cap;
	  }
	}
}
