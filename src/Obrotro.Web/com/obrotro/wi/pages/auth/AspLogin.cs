using System;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;
using com.obrotro.wing;
using com.obrotro.wi.ui;

namespace com.obrotro.wi.pages.auth
{
	/// <summary>
	/// The logon page of the ASP.NET site (auth/login.aspx): the form of the logon methods the
	/// site offers, with the domain field as the explicit logon's settings ask.
	/// </summary>
	public class AspLogin : Login
	{
		public AspLogin(WIContext wiContext) : base(wiContext)
		{
		}

		/// <summary>
		/// Logs on without the form when the method to use needs nothing typed (guest, single
		/// sign-on, certificate); true (show the form) otherwise or when the method has no page.
		/// </summary>
		public override bool processDirectLogin()
		{
			WIAuthType loginType = getDefaultLoginType(wiContext.getUserPreferences().getAuthMethod());
			if (loginType == null || WIAuthType.EXPLICIT.Equals(loginType))
			{
				return true;
			}
			return handleLoginRequest(loginType);
		}

		/// <summary>
		/// The site has no directory service tree to log on to, so an NDS logon is refused with
		/// the page's error.
		/// </summary>
		public override PageAction authenticateNDS(ExplicitNDSAuth ndsAuth, String username, String password, String passcode, String context)
		{
			UIUtils.HandleLoginFailedMessage(wiContext, MessageType.ERROR, "NDSUnsupported");
			return null;
		}

		public override void doViewControlSetup()
		{
			base.doViewControlSetup();
			viewControl.setShowLoginTypeOptions(getAllowedAuthMethods().size() > 1);
			AuthPoint authPoint = wiContext.getConfiguration().getAuthenticationConfiguration().getAuthPoint();
			if (authPoint is WIAuthPoint)
			{
				setDomainDisplay(((WIAuthPoint)authPoint).getAuthMethod(WIAuthType.EXPLICIT) as ExplicitUDPAuth);
			}
		}
	}
}
