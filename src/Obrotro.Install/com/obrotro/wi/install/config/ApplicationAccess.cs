/*
* Defines the ways an application can be accessed through the web interface.
*/

namespace com.obrotro.wi.install.config
{
	/// <summary>
	/// Base of the access types; each subclass sets its type and whether it is signed.
	/// </summary>
	public abstract class ApplicationAccess
	{
		public const System.String EMBEDDED_ACCESS = "Embedded";
		public const System.String EMBEDDED_LOCAL_ACCESS = "EmbeddedLocal";

		protected System.String accessType;
		protected bool signed;

		public ApplicationAccess()
		{
		}
	}
}
