/*
 * Holds the state a login page is rendered from. That state covers which logon modes are allowed
 * and selected, and which inputs appear: passcode, password, domain, login button and account
 * self-service link. It also covers the domain lists and preference, the prefilled user name and
 * domain, and the NDS tree and contexts. Setters store values as given. Getters either return
 * those values or turn them into markup fragments through Markup.selectedStr and
 * Markup.disabledStr, so the page can mark options as selected or inputs as disabled.
 * allUIDisabled feeds into those disabled fragments alongside the per-input flags, and inline help
 * is assembled from WIContext strings chosen by the allowed modes.
 */
using System;
using com.obrotro.wi;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;
using java.util;

namespace com.obrotro.wi.controls
{
	
	public class LoginPageControl : PageControl
	{
		private bool showLoginTypeOptions;
		private bool showAccountSelfService;
		private bool showPasscode;
		private bool showPassword;
		private bool showLoginButton;
		private WIAuthType selectedLogonMode;
		/// <summary>
		/// No setter replaces this set, so it is filled through the reference allowedLogonModes
		/// returns; getLoginMethodInlineHelp reads it.
		/// </summary>
		private Set allowedModes;
		private bool explicitDisabled;
		private bool domainDisabled;
		private bool restrictDomains;
		private bool showDomain;
		private string[] loginDomainSelection;
		private string[] loginDomains;
		private string domain;
		private string loginDomainPreference;
		private string userName;
		private bool NDSEnabled;
		private string NDSTree;
		private string[] NDSContexts;
		private bool showFindContext;
		/// <summary>
		/// Overrides the per-input flags: getDomainDisabledStr and getExplicitDisabledStr report
		/// disabled whenever it is set, and getAllUIDisabledStr exposes it directly.
		/// </summary>
		private bool allUIDisabled;
		private string assLinkTextKey;
		
		public virtual bool getShowLoginTypeOptions()
		{
			return showLoginTypeOptions;
		}
		
		public virtual void  setShowLoginTypeOptions(bool value)
		{
			showLoginTypeOptions = value;
		}
		
		public virtual bool getShowAccountSelfService()
		{
			return showAccountSelfService;
		}
		
		public virtual void  setShowAccountSelfService(bool value)
		{
			showAccountSelfService = value;
		}
		
		public virtual System.String getAccountSelfServiceLinkTextKey()
		{
			return assLinkTextKey;
		}
		
		public virtual void  setAccountSelfServiceLinkTextKey(System.String text)
		{
			assLinkTextKey = text;
		}
		
		public virtual bool getShowPasscode()
		{
			return showPasscode;
		}
		
		public virtual void  setShowPasscode(bool value)
		{
			showPasscode = value;
		}
		
		public virtual WIAuthType getSelectedLogonMode()
		{
			return selectedLogonMode;
		}
		
		public virtual void  setSelectedLogonMode(WIAuthType value)
		{
			selectedLogonMode = value;
		}
		
		/// <summary>
		/// Returns the field itself, not a copy, so modes a caller adds to it change what
		/// getLoginMethodInlineHelp reports.
		/// </summary>
		public virtual Set allowedLogonModes()
		{
			return allowedModes;
		}
		
		public virtual bool getExplicitDisabled()
		{
			return explicitDisabled;
		}
		
		public virtual void  setExplicitDisabled(bool value)
		{
			explicitDisabled = value;
		}
		
		public virtual bool getDomainDisabled()
		{
			return domainDisabled;
		}
		
		public virtual void  setDomainDisabled(bool value)
		{
			domainDisabled = value;
		}
		
		public virtual bool getRestrictDomains()
		{
			return restrictDomains;
		}
		
		public virtual void  setRestrictDomains(bool value)
		{
			restrictDomains = value;
		}
		
		public virtual bool getShowDomain()
		{
			return showDomain;
		}
		
		/// <summary>
		/// Top help needs both the passcode and the password shown, and bottom help needs the
		/// domain input; either one is enough unless Include.isCompactLayout reports a compact
		/// layout, which suppresses all inline help. Example: passcode off, password on, domain on
		/// and a non-compact layout give true through the domain alone.
		/// </summary>
		public virtual bool getShowAnyInlineHelp(WIContext wiContext)
		{
			bool showTopHelp;
			if (getShowPasscode() && getShowPassword())
			{
				showTopHelp = true;
			}
			else
			{
				showTopHelp = false;
			}
			bool showBottomHelp = getShowDomain();
			bool showAnyInlineHelp;
			if ((showTopHelp || showBottomHelp) && !Include.isCompactLayout(wiContext))
			{
				showAnyInlineHelp = true;
			}
			else
			{
				showAnyInlineHelp = false;
			}
			return showAnyInlineHelp;
		}
		
		public virtual void  setShowDomain(bool value)
		{
			showDomain = value;
		}
		
		public virtual System.String[] getLoginDomainSelection()
		{
			return loginDomainSelection;
		}
		
		/// <summary>
		/// Starts at 0 because the constructor sets an empty array.
		/// </summary>
		public virtual int getNumLoginDomainSelection()
		{
			return loginDomainSelection.Length;
		}
		
		public virtual System.String getLoginDomainPreference()
		{
			return loginDomainPreference;
		}
		
		public virtual void  setLoginDomainPreference(System.String domainPref)
		{
			loginDomainPreference = domainPref;
		}
		
		/// <summary>
		/// Marks the option whose value equals loginDomainPreference under case-sensitive
		/// String.Equals; while no preference is set (null), no option is marked.
		/// </summary>
		public virtual System.String getDomainSelectedStr(System.String domainPreference)
		{
			bool isSelected = false;
			if (loginDomainPreference != null && (loginDomainPreference.Equals(domainPreference)))
			{
				isSelected = true;
			}
			System.String selectedStr = Markup.selectedStr(isSelected);
			return selectedStr;
		}
		
		/// <summary>
		/// Copies the Vector's elements into a new array in order, casting each to string, so later
		/// changes to the Vector don't reach the control; a non-string element throws
		/// InvalidCastException. The array overload below keeps the caller's array instead.
		/// </summary>
		public virtual void  setLoginDomainSelection(Vector value)
		{
			this.loginDomainSelection = new System.String[value.size()];
			for (int i = 0; i < value.size(); i++)
				loginDomainSelection[i] = (System.String) value.elementAt(i);
		}
		
		public virtual void  setLoginDomainSelection(System.String[] value)
		{
			this.loginDomainSelection = value;
		}
		
		public virtual System.String[] getLoginDomains()
		{
			return loginDomains;
		}
		
		public virtual int getNumLoginDomains()
		{
			return loginDomains.Length;
		}
		
		/// <summary>
		/// Same copy-and-cast as the Vector overload of setLoginDomainSelection; the array overload
		/// below stores the caller's array reference.
		/// </summary>
		public virtual void  setLoginDomains(Vector value)
		{
			this.loginDomains = new System.String[value.size()];
			for (int i = 0; i < value.size(); i++)
				loginDomains[i] = (System.String) value.elementAt(i);
		}
		
		public virtual void  setLoginDomains(System.String[] value)
		{
			this.loginDomains = value;
		}
		
		public virtual System.String getDomain()
		{
			return domain;
		}
		
		public virtual void  setDomain(System.String domain)
		{
			this.domain = domain;
		}
		
		/// <summary>
		/// The domain input is disabled if either the whole UI or just the domain input is
		/// disabled.
		/// </summary>
		public virtual System.String getDomainDisabledStr()
		{
			bool disDomain;
			if (allUIDisabled || domainDisabled)
			{
				disDomain = true;
			}
			else
			{
				disDomain = false;
			}
			System.String disabledString = Markup.disabledStr(disDomain);
			return disabledString;
		}
		
		/// <summary>
		/// Goes through the virtual setters so a subclass override of setUserName or setDomain also
		/// applies here.
		/// </summary>
		public virtual void  setUserAndDomain(System.String user, System.String domain)
		{
			setUserName(user);
			setDomain(domain);
		}
		
		public virtual System.String getUserName()
		{
			return userName;
		}
		
		public virtual void  setUserName(System.String userName)
		{
			this.userName = userName;
		}
		
		public virtual bool getNDSEnabled()
		{
			return NDSEnabled;
		}
		
		public virtual void  setNDSEnabled(bool value)
		{
			NDSEnabled = value;
		}
		
		public virtual System.String getNDSTree()
		{
			return NDSTree;
		}
		
		public virtual void  setNDSTree(System.String value)
		{
			NDSTree = value;
		}
		
		public virtual System.String[] getNDSContexts()
		{
			return NDSContexts;
		}
		
		public virtual void  setNDSContexts(System.String[] value)
		{
			NDSContexts = value;
		}
		
		public virtual int getNumNDSContexts()
		{
			return NDSContexts.Length;
		}
		
		public virtual bool getShowFindContext()
		{
			return showFindContext;
		}
		
		public virtual void  setShowFindContext(bool showFindContext)
		{
			this.showFindContext = showFindContext;
		}
		
		public virtual bool getAllUIDisabled()
		{
			return allUIDisabled;
		}
		
		public virtual void  setAllUIDisabled(bool value)
		{
			allUIDisabled = value;
		}
		
		public virtual bool getShowPassword()
		{
			return showPassword;
		}
		
		public virtual void  setShowPassword(bool showPassword)
		{
			this.showPassword = showPassword;
		}
		
		public virtual bool getShowLoginButton()
		{
			return showLoginButton;
		}

		public virtual void  setShowLoginButton(bool showLoginButton)
		{
			this.showLoginButton = showLoginButton;
		}
		
		public virtual System.String getSelectedLogonModeStr()
		{
			System.String selectedModeStr = selectedLogonMode.ToString();
			return selectedModeStr;
		}
		
		/// <summary>
		/// Each of these mode getters marks its option selected only when selectedLogonMode equals
		/// that one WIAuthType value.
		/// </summary>
		public virtual System.String getAnonymousSelectedStr()
		{
			System.String selectedStr = Markup.selectedStr(WIAuthType.ANONYMOUS.Equals(selectedLogonMode));
			return selectedStr;
		}
		
		public virtual System.String getExplicitSelectedStr()
		{
			System.String selectedStr = Markup.selectedStr(WIAuthType.EXPLICIT.Equals(selectedLogonMode));
			return selectedStr;
		}
		
		public virtual System.String getCertificateSelectedStr()
		{
			System.String selectedStr = Markup.selectedStr(WIAuthType.CERTIFICATE.Equals(selectedLogonMode));
			return selectedStr;
		}
		
		public virtual System.String getCertificateSSONSelectedStr()
		{
			System.String selectedStr = Markup.selectedStr(WIAuthType.CERTIFICATE_SINGLE_SIGN_ON.Equals(selectedLogonMode));
			return selectedStr;
		}
		
		public virtual System.String getSSONSelectedStr()
		{
			System.String selectedStr = Markup.selectedStr(WIAuthType.SINGLE_SIGN_ON.Equals(selectedLogonMode));
			return selectedStr;
		}
		
		/// <summary>
		/// The explicit fields stay enabled only when neither flag disables them and EXPLICIT is
		/// the selected mode. Example: with both flags false but CERTIFICATE selected, this still
		/// returns the disabled fragment.
		/// </summary>
		public virtual System.String getExplicitDisabledStr()
		{
			bool disExplicitLogon;
			if ((allUIDisabled == false) && (explicitDisabled == false) && WIAuthType.EXPLICIT.Equals(selectedLogonMode))
			{
				disExplicitLogon = false;
			}
			else
			{
				disExplicitLogon = true;
			}
			System.String disabledString = Markup.disabledStr(disExplicitLogon);
			return disabledString;
		}
		
		public virtual System.String getAllUIDisabledStr()
		{
			System.String disabledString = Markup.disabledStr(allUIDisabled);
			return disabledString;
		}
		
		/// <summary>
		/// Appends one help fragment per allowed mode in a fixed order (anonymous, passcard, card,
		/// pass, explicit), whatever the set's iteration order. The concatenation is then passed as
		/// the argument of the Help_LoginMethod string; with no allowed modes that argument is
		/// empty.
		/// </summary>
		public virtual System.String getLoginMethodInlineHelp(WIContext wiContext)
		{
			System.String localString = "";
			if (allowedLogonModes().contains(WIAuthType.ANONYMOUS))
			{
				localString += wiContext.getString("Help_LoginMethod_Anonymous");
			}
			if (allowedLogonModes().contains(WIAuthType.CERTIFICATE_SINGLE_SIGN_ON))
			{
				localString += wiContext.getString("Help_LoginMethod_PassCard");
			}
			if (allowedLogonModes().contains(WIAuthType.CERTIFICATE))
			{
				localString += wiContext.getString("Help_LoginMethod_Card");
			}
			if (allowedLogonModes().contains(WIAuthType.SINGLE_SIGN_ON))
			{
				localString += wiContext.getString("Help_LoginMethod_Pass");
			}
			if (allowedLogonModes().contains(WIAuthType.EXPLICIT))
			{
				localString += wiContext.getString("Help_LoginMethod_Explicit");
			}
			localString = wiContext.getString("Help_LoginMethod", localString);
			return localString;
		}
		
		/// <summary>
		/// Defaults select explicit logon, show the password field and login button, and leave
		/// everything else hidden or enabled. Arrays start empty rather than null, so the count
		/// getters return 0. domain, loginDomainPreference and userName start null, so
		/// getDomainSelectedStr marks nothing until a preference is set.
		/// </summary>
		public LoginPageControl()
		{
			showLoginTypeOptions = false;
			showAccountSelfService = false;
			selectedLogonMode = WIAuthType.EXPLICIT;
			allowedModes = new HashSet();
			showPasscode = false;
			showPassword = true;
			showLoginButton = true;
			explicitDisabled = false;
			domainDisabled = false;
			restrictDomains = false;
			showDomain = false;
			loginDomainSelection = new System.String[0];
			loginDomains = new System.String[0];
			domain = null;
			loginDomainPreference = null;
			userName = null;
			NDSEnabled = false;
			NDSTree = "";
			NDSContexts = new System.String[0];
			showFindContext = false;
			allUIDisabled = false;
			assLinkTextKey = "";
		}
	}
}
