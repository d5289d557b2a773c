using System;
using com.ms.vjsharp.cor;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;

namespace com.obrotro.wi.pages.auth.twofactor
{
	public partial class ChangePinWarning
	{
		/// <summary>
		/// "y" accepts a PIN from the RADIUS server, whose reply carries it as
		/// "CHANGE_PIN_SYSTEM_[pin]"; change_pin_system then shows it. Any other reply is a RADIUS
		/// error.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		private ActionState doRadiusOK(com.obrotro.authenticators.IRADIUSAuthenticator authenticator)
		{
			System.String results = authenticator.authenticate("y");
			System.String pin;
			try
			{
				pin = extractPinFromChallenge(results);
			}
			catch (java.lang.IllegalArgumentException)
			{
				return new ActionState(GENERAL_RADIUS_ERROR_STATUS);
			}
			java.util.Map parameters = new java.util.HashMap();
			parameters.put("authenticator", authenticator);
			parameters.put("systemPin", pin);
			Authentication.addPageToQueueHead(wiContext, "change_pin_system", parameters);
			Authentication.redirectToNextAuthPage(wiContext);
			return new ActionState(false);
		}
	}
}
