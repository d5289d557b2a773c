/* ****************************
 * Start Java Source Conversion
 * Sun Jul 18 18:44:10 IST 2004-2004
 * Converted for runtime execution
 * ****************************/


using com.ms.vjsharp.lang;
using com.ms.vjsharp.@lang;
namespace com.obrotro.wing.core.mpssource {
	  /**
	* Exposes methods supported by a desktop
	*/
	
	public interface MPSDesktopControl : Behavior 
	{
		
		/// <summary>
		/// Only offered where the desktop allows power off; env carries the session in which the
		/// call runs.
		/// </summary>
		void powerOff(Context env); 
	}
}
