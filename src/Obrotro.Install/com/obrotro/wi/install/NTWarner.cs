/*
 * Declares Windows-specific warning constants as shared static fields on a Warner subclass. Each
 * constant pairs a number with a message template of a warn package type. The class itself adds
 * only the clone and string overrides.
 */
namespace com.obrotro.wi.install {
	using System;
	
	using Warning0 = com.obrotro.wi.install.warn.Warning0;
	using Warning1 = com.obrotro.wi.install.warn.Warning1;
	using Warning2 = com.obrotro.wi.install.warn.Warning2;
	using Warning1Ssl = com.obrotro.wi.install.warn.Warning1Ssl;
	using com.ms.vjsharp.cor;
	
	/// <summary> Warning constants for NT.
	/// </summary>
	public class NTWarner:Warner
	{
		// NT warnings (400-450)
		public static readonly Warning0 CANNOT_UNINSTALL_OLD_PRODUCT = new Warning0(400, "Unable to remove old product");
		/// <summary>
		/// Warning codes start at 400; 404 is not used. Each type's suffix matches the number of
		/// placeholders.
		/// </summary>
		public static readonly Warning2 SITE_UPGRADE_FAILED = new Warning2(401, "Site upgrade failed, continuing: {0} for {1}");
		/// <summary>
		/// 402 and 403 both report that auto registration did not complete before the
		/// Administration Console launches. 403 is the case where the resource list is unsecured.
		/// </summary>
		public static readonly Warning0 AUTO_REGISTRATION_FAILED = new Warning0(402, "Going to launch Administration Console, Auto Registration of this site failed, you may need to register it manually");
		public static readonly Warning1Ssl AUTO_REGISTRATION_FAILED_SSL_WARNING = new Warning1Ssl(403, "Going to launch Administration Console, Auto Registration of this site aborted because the resource list is unsecured; you may need to register it manually");
		/// <summary>
		/// Takes no arguments, so the message does not say which action's rollback failed.
		/// </summary>
		public static readonly Warning0 ROLLBACK_FAILED = new Warning0(405, "Error while executing an action rollback");
		public static readonly Warning0 SITE_FILES_DELETE_FAILED = new Warning0(406, "Unable to delete all files in website, there may be some files still remaining");
		public static readonly Warning1 SITE_IN_ROOT_UNINSTALL_INCOMPLETE = new Warning1(407, "Some site resources were located in DefaultSite and were not removed: {0}");
		/// <summary>
		/// The first argument is the old version and the second the reason it was not removed.
		/// </summary>
		public static readonly Warning2 PRODUCT_UPGRADE_FAILED = new Warning2(408, "Unable to remove older product version {0}: {1}");
		
		[JavaFlags(0)]
		public NTWarner()
		{
		}
		
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual System.Object  MemberwiseClone()
		{
			// This clone result is discarded; the shallow copy below is what is returned.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String  ToString()
		{
			// Uses the runtime's Java-style text for the object instead of a custom description.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
