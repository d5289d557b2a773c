/*
 * Carries title, message and button text for a pre-login message page, all empty until set,
 * alongside PageControl's attributes.
 */
using System;
using com.obrotro.wi.pageutils;

namespace com.obrotro.wi.controls
{
	public class PreLoginMessagePageControl : PageControl
	{
		public System.String TitleString;
		public System.String MessageString;
		public System.String ButtonString;

		public PreLoginMessagePageControl()
		{
			TitleString = "";
			MessageString = "";
			ButtonString = "";
		}
	}
}
