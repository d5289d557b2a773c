/*
 * Holds the message text for a password-expiry warning page, empty until set.
 */
using System;

namespace com.obrotro.wi.controls
{
	public class PasswordExpiryWarnPageControl
	{
		public System.String expiryMessage;

		public PasswordExpiryWarnPageControl()
		{
			expiryMessage = "";
		}
	}
}
