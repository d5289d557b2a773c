/*
 * Serves the session launch settings page. A GET fills the form from stored user preferences, and
 * a POST checks the submitted fields and writes them back. The constructor reads the
 * allow-customize switches from the client connection configuration. performImp then gates access,
 * checks out the user context and branches to getDataFromUserPrefs or processPostRequest, which
 * both leave their results in the shared fields. setupView turns those fields into selections on
 * viewControl, and savePreferences copies them into the raw preferences before saving. Color,
 * audio and printer values are only loaded from or saved to preferences while no bandwidth profile
 * is set.
 */
using System;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.pages;
using com.obrotro.wi.pages.site;
using com.obrotro.wing.types;
using java.lang;
using StringBuffer=System.Text.StringBuilder;

namespace com.obrotro.wi.pages.site
{
	public partial class SessionSettings:StandardLayout
	{
		/// <summary>
		/// Return value of performImp: true means render this page. It is set false whenever a
		/// redirect has been issued instead.
		/// </summary>
		private bool showForm = false;
		
		/// <summary>
		/// Hides the base class field of the same name. The constructor also publishes this
		/// instance as the "viewControl" request attribute so the view can read it.
		/// </summary>
		new public SessionSettingsPageControl viewControl = new SessionSettingsPageControl();
		
		/// <summary>
		/// Checked out on the normal performImp path and returned at its end. savePreferences
		/// passes it to Include.saveUserPrefs, so saving has to happen inside that window.
		/// </summary>
		private com.obrotro.wing.webpn.UserContext userContext = null;
		
		private UserPreferences userPrefs;
		private com.obrotro.wi.config.ClientConnectionConfiguration connConfig;
		private com.obrotro.wi.mvc.WebAbstraction web;
		
		/// <summary>
		/// Set from stored preferences in the constructor and replaced by the slBandwidth form
		/// value on a POST. A null value is what lets color, audio and printer settings be loaded
		/// and saved.
		/// </summary>
		private BandwidthProfile bandwidthProfile;
		private bool bBandwidthSelection;
		
		/// <summary>
		/// Color depth as a string. On a GET it comes from ColorDepth.toICA; on a POST only "0",
		/// "4" or "8" pass validateWinColor.
		/// </summary>
		private string desiredColor = null;
		private bool bCustomizeColor;
		
		/// <summary>
		/// Holds an "Audio" prefix plus a quality name, e.g. "AudioLow". savePreferences strips the
		/// prefix before calling AudioQuality.fromString.
		/// </summary>
		private string audio = null;
		private bool bCustomizeAudio;
		
		/// <summary>
		/// Starts true, so printer mapping counts as on unless a stored preference or the form says
		/// otherwise.
		/// </summary>
		private bool bPrinterMapping = true;
		private bool bCustomizePrinterMapping;
		
		/// <summary>
		/// One of the standard names such as "800x600", "seamless", "fullscreen" or "default". It
		/// can also be "custom", with the pixel sizes in desiredHRES and desiredVRES, or "percent",
		/// with the value in screenPercent.
		/// </summary>
		private string winSize = null;
		private string screenPercent = null;
		private string desiredHRES = null;
		private string desiredVRES = null;
		private bool bCustomizeWinSize;
		
		private string keyPassthrough = null;
		private bool bCustomizeKeyPassthrough;

		/// <summary>
		/// Java Boolean rather than bool, so an unset preference can stay null instead of becoming
		/// false.
		/// </summary>
		private java.lang.Boolean bVirtualCOMPortEnabled;
		private bool bCustomizeVirtualCOMPort;

		/// <summary>
		/// Starts from the configured default and is replaced by the user's stored value only when
		/// one exists.
		/// </summary>
		private bool bSpecialFolderRedirection;
		private bool bCustomizeSpecialFolderRedirection;

		public SessionSettings(WIContext wiContext) : base(wiContext)
		{
			userPrefs = this.wiContext.getUserPreferences();
			
			connConfig = this.wiContext.getConfiguration().getClientConnectionConfiguration();
			web = this.wiContext.getWebAbstraction();

			bandwidthProfile = userPrefs.getBandwidth();
			// Each allow-customize flag is captured here, and most later branches in this page
			// test these fields rather than the configuration.
			bBandwidthSelection = allowCustomizeBandwidth(this.wiContext);

			bCustomizeColor = allowCustomizeWinColor(this.wiContext);
			bCustomizeAudio = allowCustomizeAudio(this.wiContext);
			bCustomizePrinterMapping = allowCustomizePrinterMapping(this.wiContext);

			bCustomizeWinSize = allowCustomizeWinSize(this.wiContext);
			
			bCustomizeKeyPassthrough = allowCustomizeKeyPassthrough(this.wiContext);

			bVirtualCOMPortEnabled = userPrefs.getVirtualCOMPortEnabled();
			bCustomizeVirtualCOMPort = allowCustomizeVirtualCOMPort(this.wiContext);
			
			bSpecialFolderRedirection = connConfig.getSpecialFolderRedirectionEnabled();
			bCustomizeSpecialFolderRedirection = allowCustomizeSpecialFolderRedirection(this.wiContext);

			wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
		}

		override public bool performImp()
		{
			// Users in direct launch mode are sent to the direct launch page instead; returning
			// false tells the caller not to render this page.
			if (Include.isLoggedIn(wiContext.getWebAbstraction()) && LaunchUtilities.getDirectLaunchModeInUse(wiContext))
			{
				wiContext.getWebAbstraction().clientRedirectToUrl("../site/" + com.obrotro.wi.pageutils.Constants.PAGE_DIRECT_LAUNCH);
				return false;
			}
			else if (!hasVisibleSettings(wiContext))
			{
				// When configuration leaves nothing to customize, the user is sent to the
				// application list with the CustomSettingsNotAllowed error message.
				UIUtils.handleMessage(wiContext, com.obrotro.wi.pageutils.Constants.PAGE_APPLIST, com.obrotro.wing.MessageType.ERROR, "CustomSettingsNotAllowed");
				return false;
			}
            else if (!wiContext.getConfiguration().getAppAccessMethodConfiguration().isEnabledAppAccessMethod(AppAccessMethod.REMOTE))
            {
                wiContext.getWebAbstraction().clientRedirectToUrl(com.obrotro.wi.pageutils.Constants.PAGE_APPLIST);
                return false;
            }
            else
            {
				// The user context is checked out for this request and given back below once the
				// request is handled, whether or not the form is shown.
				userContext = SessionUtils.checkOutUserContext(wiContext);

				showForm = false;
				recordCurrentPageURL();

				// A POST is either a submit or a cancel; any other request loads stored
				// preferences and always shows the form.
				if (web.isPostRequest())
				{
					processPostRequest();
				}
				else
				{
					getDataFromUserPrefs();
					showForm = true;
				}

				// setupView runs only when the page will render. After a successful save or a
				// cancel, showForm is false and a redirect has already been issued.
				if (showForm)
				{
					setupView();
				}

				SessionUtils.returnUserContext(userContext);
				return showForm;
			}
			
		}
		
		private void  processPostRequest()
		{
			// Assumes the form will be shown again; only a successful save or a cancel clears
			// showForm.
			this.showForm = true;
			
			string href = "";
			
			string submitMode = wiContext.getWebAbstraction().getFormParameter("submitMode");
			
			// Any submitMode other than "ok" (case-insensitive), including a missing one, is
			// treated as a cancel.
			if (string.Compare("ok", submitMode, true) == 0)
			{
				// These locals hide the fields of the same names. validateWinColor, validateAudio
				// and validateKeyPassthrough copy an accepted value into its field, so a rejected
				// value never reaches savePreferences through them.
				string winSize = this.web.getFormParameter("slWindowSize");
				string desiredHRES = this.web.getFormParameter("txtDesiredHRES");
				string desiredVRES = this.web.getFormParameter("txtDesiredVRES");
				string screenPercent = this.web.getFormParameter("txtScreenPercent");
				
				string keyPassthrough = this.web.getFormParameter("slKeyPassthrough");
				
				string desiredColor = this.web.getFormParameter("slWindowColor");
				string audio = this.web.getFormParameter("slAudio");

				
				// Each check below runs only while every earlier one has passed, so the first
				// failure skips the rest and leaves their fields unchanged.
				bool allValid = true;
				
				
				// The bandwidth profile is taken from the form before any check and is not
				// validated here.
				this.bandwidthProfile = BandwidthProfile.fromString(web.getFormParameter("slBandwidth"));
				
				// Color and audio are checked only when the custom bandwidth section is shown and
				// their own flag is on.
				if (allValid && getShowBandwidthCustom(wiContext) && bCustomizeColor)
				{
					allValid = validateWinColor(desiredColor);
				}
				if (allValid && getShowBandwidthCustom(wiContext) && bCustomizeAudio)
				{
					allValid = validateAudio(audio);
				}
				if (allValid && bCustomizePrinterMapping)
				{
					// Printer mapping is on only if chkPrinter equals "On", ignoring case; a
					// missing value gives false.
					bPrinterMapping = string.Compare("On", this.web.getFormParameter("chkPrinter"), true) == 0;
				}

				if (allValid && this.bCustomizeWinSize)
				{
					allValid = validateWinSize(winSize, desiredHRES, desiredVRES, screenPercent);
				}

				if (allValid && this.bCustomizeKeyPassthrough)
				{
					allValid = validateKeyPassthrough(keyPassthrough);
				}

				if (allValid && this.bCustomizeVirtualCOMPort)
				{
					this.bVirtualCOMPortEnabled = string.Compare("On", this.web.getFormParameter("chkVirtualCOMPort"), true) == 0 ? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE;
				}

				if (allValid && this.bCustomizeSpecialFolderRedirection)
				{
					this.bSpecialFolderRedirection = string.Compare("On", this.web.getFormParameter("chkSpecialFolderRedirection"), true) == 0 ? true : false;
				}

				// On failure the form is shown again with the SettingsError message, and nothing
				// is saved.
				if (!allValid)
				{
					setFeedback(com.obrotro.wing.MessageType.ERROR, "SettingsError");
				}
				else
				{
					this.showForm = false;
					
					savePreferences();
					
					// href is still empty at this point, so the home-page redirect carries only
					// the SettingsSaved success message query.
					href += UIUtils.getMessageQueryStr(com.obrotro.wing.MessageType.SUCCESS, "SettingsSaved");
					
					PageHistory.redirectToHomePage(wiContext, href);
				}
			}
			else
			{
				this.showForm = false;
				// A cancel goes back to the last page when the request came from the landing page,
				// otherwise to the home page, with no message.
				if (PageHistory.isRequestFromLandingPage(wiContext.getWebAbstraction()))
				{
					PageHistory.redirectToLastPage(wiContext, href);
				}
				else
				{
					PageHistory.redirectToHomePage(wiContext, href);
				}
			}
		}
		
		public override string getBrowserPageTitleKey()
		{
			string str = "BrowserTitleSessionSettings";
			return str;
		}
		
		private void  setupView()
		{
			setupNavControl();
			// by the time we get here, we know we have something to show the user because
			// postRequest and regular page showing both check to see if we should have included
			// this page before letting you see it.
			if (Include.isCompactLayout(wiContext))
			{
				welcomeControl.setTitle(wiContext.getString("ScreenTitleSettings"));
				welcomeControl.setSecondTitle(wiContext.getString("SectionSession"));
			}
			else
			{
				welcomeControl.setTitle(wiContext.getString("SectionSession"));
			}
			
            layoutControl.formAction = "postback";

			// Each setting group follows the same pattern: its show flag is always set, and a
			// value is pushed only when the group is customizable.
			viewControl.setShowBandwidthOptions(bBandwidthSelection);
			if (bBandwidthSelection)
			{
				viewControl.setBandwidth(bandwidthProfile);
				viewControl.setShowBandwidthCustom(getShowBandwidthCustom(wiContext));
			}
			
			viewControl.setShowColorSettings(bCustomizeColor);
			if (bCustomizeColor)
			{
				ColorDepth colorDepth;
				// Only "4" and "8" map to a depth; "0", null or any other value sets no color
				// depth on the view.
				if ("4".Equals(desiredColor))
				{
					colorDepth = ColorDepth.COLOR_HIGH;
					viewControl.setColorDepth(colorDepth);
				}
				else if ("8".Equals(desiredColor))
				{
					colorDepth = ColorDepth.COLOR_TRUE;
					viewControl.setColorDepth(colorDepth);
				}
			}
			
			viewControl.setShowAudioSettings(bCustomizeAudio);
			if (bCustomizeAudio)
			{
				AudioQuality audioQuality = null;
				// An unmatched string, such as "AudioDefault" or null, sets no audio quality on
				// the view.
				if (string.Compare("AudioOff", audio, true) == 0)
				{
					audioQuality = AudioQuality.OFF;
					viewControl.setAudioQuality(audioQuality);
				}
				else if (string.Compare("AudioLow", audio, true) == 0)
				{
					audioQuality = AudioQuality.LOW;
					viewControl.setAudioQuality(audioQuality);
				}
				else if (string.Compare("AudioMedium", audio, true) == 0)
				{
					audioQuality = AudioQuality.MEDIUM;
					viewControl.setAudioQuality(audioQuality);
				}
				else if (string.Compare("AudioHigh", audio, true) == 0)
				{
					audioQuality = AudioQuality.HIGH;
					viewControl.setAudioQuality(audioQuality);
				}
			}
			
			viewControl.setShowPrinterMapping(bCustomizePrinterMapping);
			if (bCustomizePrinterMapping)
			{
				viewControl.setPrinterMapping(bPrinterMapping);
			}
			
			viewControl.setShowWindowSizeSettings(bCustomizeWinSize);
			if (bCustomizeWinSize)
			{
				// The standard names map to list indices 0 to 7 in this order. "custom" and
				// "percent" instead select window type 1 or 2 and fill in the typed values. An
				// unmatched or null name selects nothing.
				if (string.Compare("default", winSize, true) == 0)
				{
					viewControl.setSelectedStandardWindowSize(0);
				}
				else if (string.Compare("640x480", winSize, true) == 0)
				{
					viewControl.setSelectedStandardWindowSize(1);
				}
				else if (string.Compare("800x600", winSize, true) == 0)
				{
					viewControl.setSelectedStandardWindowSize(2);
				}
				else if (string.Compare("1024x768", winSize, true) == 0)
				{
					viewControl.setSelectedStandardWindowSize(3);
				}
				else if (string.Compare("1280x1024", winSize, true) == 0)
				{
					viewControl.setSelectedStandardWindowSize(4);
				}
				else if (string.Compare("1600x1200", winSize, true) == 0)
				{
					viewControl.setSelectedStandardWindowSize(5);
				}
				else if (string.Compare("seamless", winSize, true) == 0)
				{
					viewControl.setSelectedStandardWindowSize(6);
				}
				else if (string.Compare("fullscreen", winSize, true) == 0)
				{
					viewControl.setSelectedStandardWindowSize(7);
				}
				else if (string.Compare("custom", winSize, true) == 0)
				{
					viewControl.setSelectedWindowType(1);
					if (desiredHRES != null)
						viewControl.setWindowHRes(desiredHRES);
					if (desiredVRES != null)
						viewControl.setWindowVRes(desiredVRES);
				}
				else if (string.Compare("percent", winSize, true) == 0)
				{
					viewControl.setSelectedWindowType(2);
					if (screenPercent != null)
						viewControl.setScreenPercent(screenPercent);
				}
			}
			
			viewControl.setShowKeyPassthroughSettings(bCustomizeKeyPassthrough);
			if (bCustomizeKeyPassthrough)
			{
				// Any value other than the local or remote constant, including null, is shown as
				// full screen only.
				if (string.Compare(com.obrotro.wi.pageutils.Constants.VAL_KEY_PASSTHROUGH_LOCAL, this.keyPassthrough, true) == 0)
					viewControl.setKeyPassthroughOption(KeyPassthroughOption.LOCAL);
				else if (string.Compare(com.obrotro.wi.pageutils.Constants.VAL_KEY_PASSTHROUGH_REMOTE, this.keyPassthrough, true) == 0)
					viewControl.setKeyPassthroughOption(KeyPassthroughOption.REMOTE);
				else
					viewControl.setKeyPassthroughOption(KeyPassthroughOption.FULL_SCREEN_ONLY);
			}

			viewControl.setShowVirtualCOMPort(bCustomizeVirtualCOMPort);
			if (bCustomizeVirtualCOMPort)
			{
				viewControl.setVirtualCOMPort(this.bVirtualCOMPortEnabled);
			}
			
			viewControl.setShowSpecialFolderRedirection(bCustomizeSpecialFolderRedirection);
			if (bCustomizeSpecialFolderRedirection)
			{
				viewControl.setSpecialFolderRedirection(this.bSpecialFolderRedirection);
			}
		}
		
		private void  getDataFromUserPrefs()
		{
			// bool_Renamed is always true, and XOR with true negates. So each check below is true
			// unless the stored value is exactly FALSE; for example, null gives false ^ true =
			// true.
			bool bool_Renamed = true;
			// Color, audio and printer are loaded only when no bandwidth profile is stored;
			// otherwise those fields keep their initial values.
			if (bandwidthProfile == null)
			{
				if (bCustomizeColor)
				{
					ColorDepth colorDepth = userPrefs.getColorDepth();
					desiredColor = colorDepth != null ? "" + colorDepth.toICA() : "";
				}
              
				if (bCustomizeAudio)
				{
					AudioQuality audioQual = userPrefs.getAudioQuality();
					// Builds "Audio" plus the quality text, matching the option names that
					// setupView and validateAudio compare against. A null quality gives an empty
					// string.
					audio = audioQual != null ? "Audio" + audioQual.ToString() : "";
				}
				
				if (bCustomizePrinterMapping)
				{

					bPrinterMapping = java.lang.Boolean.FALSE.Equals(userPrefs.getPrinterEnabled()) ^ bool_Renamed;
				}
			}

			if (bCustomizeWinSize)
			{
				AppDisplaySize displaySize = userPrefs.getAppDisplaySize();

				// Seamless takes precedence over any stored display size; after that, a missing
				// size means "default".
				if ((java.lang.Boolean.TRUE.Equals(userPrefs.getUseSeamless())))
				{
					winSize = "seamless";
				}
				else if (displaySize == null)
				{
					winSize = "default";
				}
				else if (displaySize.isPercentage())
				{
					winSize = "percent";
					screenPercent = "" + displaySize.getPercentage();
				}
				else if (displaySize.isFullScreen())
				{
					winSize = "fullscreen";
				}
				else if (displaySize.isPixels())
				{
					// A pixel size that matches a standard option selects it, e.g. 1024 by 768
					// gives "1024x768". Any other pair, e.g. 1100 by 700, becomes "custom" with
					// the numbers stored as text.
					long desiredWidth = displaySize.getWidth();
					long desiredHeight = displaySize.getHeight();

					if (desiredWidth == 640 && desiredHeight == 480)
					{
						winSize = "640x480";
					}
					else if (desiredWidth == 800 && desiredHeight == 600)
					{
						winSize = "800x600";
					}
					else if (desiredWidth == 1024 && desiredHeight == 768)
					{
						winSize = "1024x768";
					}
					else if (desiredWidth == 1280 && desiredHeight == 1024)
					{
						winSize = "1280x1024";
					}
					else if (desiredWidth == 1600 && desiredHeight == 1200)
					{
						winSize = "1600x1200";
					}
					else
					{
						winSize = "custom";
						desiredHRES = "" + desiredWidth;
						desiredVRES = "" + desiredHeight;
					}
				}
			}
			
			if (bCustomizeKeyPassthrough)
			{
				this.keyPassthrough = userPrefs.getKeyPassthrough() == null ? null : userPrefs.getKeyPassthrough().ToString();
			}

			if (bCustomizeVirtualCOMPort)
			{
				this.bVirtualCOMPortEnabled = userPrefs.getVirtualCOMPortEnabled() == null ? null : userPrefs.getVirtualCOMPortEnabled();
			}
			
			// SpecialFolderRedirection
			if (bCustomizeSpecialFolderRedirection)
			{
				java.lang.Boolean specialMapBool = userPrefs.getSpecialFolderRedirectionEnabled();
				// Without a stored value, the configured default read in the constructor is kept.
				if (specialMapBool != null)
				{
					bSpecialFolderRedirection = java.lang.Boolean.FALSE.Equals(specialMapBool) ^ bool_Renamed;
				}
			}
		}
		
		public override void  setupNavControl()
		{
			base.setupNavControl();
			// Settings is highlighted in the navigation only outside the compact layout; in the
			// compact layout setupView puts the settings title into welcomeControl instead.
			if (!Include.isCompactLayout(wiContext))
			{
				navControl.setCurrentLink(NavLink.SETTINGS);
			}
		}

		private bool validateKeyPassthrough(string keyPassthrough)
		{
			// Accepts the local, remote or full-screen-only constant, ignoring case, and stores
			// the submitted text. Null or anything else returns false and leaves the field as it
			// was.
			if (string.Compare(com.obrotro.wi.pageutils.Constants.VAL_KEY_PASSTHROUGH_LOCAL, keyPassthrough, true) == 0
				|| string.Compare(com.obrotro.wi.pageutils.Constants.VAL_KEY_PASSTHROUGH_REMOTE, keyPassthrough, true) == 0
				|| string.Compare(com.obrotro.wi.pageutils.Constants.VAL_KEY_PASSTHROUGH_FULLSCREENONLY, keyPassthrough, true) == 0)
			{
				this.keyPassthrough = keyPassthrough;
				return true;
			}
			return false;
		}
		
		private bool validateWinColor(string desiredColor)
		{
			// Accepts only "0", "4" or "8"; null or any other value fails, and the field keeps its
			// prior value.
			if (string.Compare("0", desiredColor, true) == 0 || string.Compare("4", desiredColor, true) == 0 || string.Compare("8", desiredColor, true) == 0)
			{
				this.desiredColor = desiredColor;
				return true;
			}
			return false;
		}
		
		private bool validateAudio(string audio)
		{
			// Accepts the five Audio option names, ignoring case. "AudioDefault" passes here even
			// though setupView selects no quality for it.
			if (string.Compare("AudioDefault", audio, true) == 0 || string.Compare("AudioOff", audio, true) == 0 || string.Compare("AudioLow", audio, true) == 0 || string.Compare("AudioMedium", audio, true) == 0 || string.Compare("AudioHigh", audio, true) == 0)
			{
				this.audio = audio;
				return true;
			}
			return false;
		}
		
		private void  savePreferences()
		{
			// Edits the raw stored preferences and then saves them with the checked-out user
			// context, so this must run between the check-out and return in performImp.
			UserPreferences prefs = Include.getRawUserPrefs(wiContext.getUserEnvironmentAdaptor());
			
			// Seamless and display size are cleared first, so when window size is not customizable
			// both are saved as null.
			prefs.setUseSeamless(null);
			prefs.setAppDisplaySize(null);
			if (this.bCustomizeWinSize)
			{
				// Seamless is FALSE unless the "seamless" choice below turns it on.
				prefs.setUseSeamless(java.lang.Boolean.FALSE);

				if (string.Compare("custom", winSize, true) == 0)
				{
					screenPercent = "";
					// The two typed values are joined for parsing, e.g. "1100" and "700" give
					// "1100x700"; the percent branch builds, e.g., "75%".
					prefs.setAppDisplaySize(AppDisplaySize.fromString(desiredHRES + "x" + desiredVRES));
				}
				else if (string.Compare("percent", winSize, true) == 0)
				{
					desiredHRES = "";
					desiredVRES = "";
					prefs.setAppDisplaySize(AppDisplaySize.fromString(screenPercent + "%"));
				}
				else if (winSize != null && winSize.Length > 0)
				{
					screenPercent = "";
					if (string.Compare("640x480", winSize, true) == 0)
					{
						desiredHRES = "640";
						desiredVRES = "480";
						prefs.setAppDisplaySize(AppDisplaySize.fromPixels(640, 480));
					}
					else if (string.Compare("800x600", winSize, true) == 0)
					{
						desiredHRES = "800";
						desiredVRES = "600";
						prefs.setAppDisplaySize(AppDisplaySize.fromPixels(800, 600));
					}
					else if (string.Compare("1024x768", winSize, true) == 0)
					{
						desiredHRES = "1024";
						desiredVRES = "768";
						prefs.setAppDisplaySize(AppDisplaySize.fromPixels(1024, 768));
					}
					else if (string.Compare("1280x1024", winSize, true) == 0)
					{
						desiredHRES = "1280";
						desiredVRES = "1024";
						prefs.setAppDisplaySize(AppDisplaySize.fromPixels(1280, 1024));
					}
					else if (string.Compare("1600x1200", winSize, true) == 0)
					{
						desiredHRES = "1600";
						desiredVRES = "1200";
						prefs.setAppDisplaySize(AppDisplaySize.fromPixels(1600, 1200));
					}
					else
					{
						// fullscreen, seamless and default end up here. Any other name, like a
						// null or empty winSize above, leaves the size null and seamless FALSE.
						desiredVRES = "";
						if (string.Compare("fullscreen", winSize, true) == 0)
						{
							prefs.setAppDisplaySize(AppDisplaySize.fromFullScreen());
						}
						else if (string.Compare("seamless", winSize, true) == 0)
						{
							prefs.setUseSeamless(java.lang.Boolean.TRUE);
							prefs.setAppDisplaySize(null);
						}
						else if (string.Compare("default", winSize, true) == 0)
						{
							prefs.setAppDisplaySize(null);
						}
					}
				}
			}
			
			if (this.bCustomizeKeyPassthrough)
			{
				prefs.setKeyPassthrough(KeyPassthroughOption.fromString(keyPassthrough));
			}
			
			// The profile is saved only when bandwidth selection is allowed, but the null check
			// below uses the form value in either case.
			if (this.bBandwidthSelection)
			{
				prefs.setBandwidth(bandwidthProfile);
			}
			// When a profile is chosen, the stored color, audio and printer settings are left
			// untouched.
			if (bandwidthProfile == null)
			{
				if (bCustomizeColor)
				{
					prefs.setColorDepth(ColorDepth.fromICAString(desiredColor));
				}
				
				if (this.bCustomizeAudio)
				{
					// Drops the "Audio" prefix, e.g. "AudioHigh" becomes "High". When audio is
					// customizable, the save is reached only after validateAudio accepted a
					// prefixed name.
					prefs.setAudioQuality(AudioQuality.fromString(audio.Substring("Audio".Length)));
				}

				if (bCustomizePrinterMapping)
				{
					prefs.setPrinterEnabled(new java.lang.Boolean(bPrinterMapping));
				}
			}

			if (this.bCustomizeVirtualCOMPort)
			{
				prefs.setVirtualCOMPortEnabled(bVirtualCOMPortEnabled);
			}

			if (this.bCustomizeSpecialFolderRedirection)
			{
				prefs.setSpecialFolderRedirectionEnabled(new java.lang.Boolean(bSpecialFolderRedirection));
			}

			Include.saveUserPrefs(prefs, wiContext, userContext);
		}

		public static bool getShowBandwidthCustom(WIContext wiContext)
		{
			// if any of the options are enabled, we need to show the custom link and options
			// because the user will need to choose custom to set the settings to his preference
			com.obrotro.wi.config.ClientConnectionConfiguration connConfig = wiContext.getConfiguration().getClientConnectionConfiguration();

			// Being static, this reads the configuration directly rather than the instance flags.
			// With only audio customizable, false || true || false gives true.
			bool bColor = connConfig.getAllowCustomizeWinColor();
			bool bAudio = connConfig.getAllowCustomizeAudio();
			bool bPrinter = connConfig.getAllowCustomizePrinterMapping();
			
			bool show = bColor || bAudio || bPrinter;
			return show;
		}

		/// <summary>
		/// The "session settings" on this page ONLY control session launch settings.
		/// If all of those get disabled, we show this page no more.
		/// </summary>
		/// <param name="wiContext"></param>
		/// <returns></returns>
		public static bool hasVisibleSettings(WIContext wiContext)
		{
            // Customizing must be allowed globally and remote access enabled. After that, any
            // single allowed group, such as bandwidth alone, is enough to show the page.
            bool allowRemoteAppAccess = wiContext.getConfiguration().getAppAccessMethodConfiguration().isEnabledAppAccessMethod(AppAccessMethod.REMOTE);

			return wiContext.getConfiguration().getAllowCustomizeSettings()
                && allowRemoteAppAccess
				&& (allowCustomizeWinSize(wiContext)
				|| allowCustomizeWinColor(wiContext)
				|| allowCustomizeAudio(wiContext)
				|| allowCustomizeKeyPassthrough(wiContext)
				|| allowCustomizeVirtualCOMPort(wiContext)
				|| allowCustomizePrinterMapping(wiContext)
				|| allowCustomizeBandwidth(wiContext)
				|| allowCustomizeSpecialFolderRedirection(wiContext));
		}

		/// <summary>
		/// Window size read-only setting
		/// </summary>
		/// <param name="wiContext"></param>
		/// <returns></returns>
		public static bool allowCustomizeWinSize(WIContext wiContext)
		{
			bool allow = wiContext.getConfiguration().getClientConnectionConfiguration().getAllowCustomizeWinSize();
			return allow;
		}

		/// <summary>
		/// Color read-only setting
		/// </summary>
		/// <param name="wiContext"></param>
		/// <returns></returns>
		public static bool allowCustomizeWinColor(WIContext wiContext)
		{
			bool allow = wiContext.getConfiguration().getClientConnectionConfiguration().getAllowCustomizeWinColor();
			return allow;
		}
		
		/// <summary>
		/// Audio read-only setting
		/// </summary>
		/// <param name="wiContext"></param>
		/// <returns></returns>
		public static bool allowCustomizeAudio(WIContext wiContext)
		{
			bool allow = wiContext.getConfiguration().getClientConnectionConfiguration().getAllowCustomizeAudio();
			return allow;
		}
		
		/// <summary>
		/// Key passthrough read-only setting
		/// </summary>
		/// <param name="wiContext"></param>
		/// <returns></returns>
		public static bool allowCustomizeKeyPassthrough(WIContext wiContext)
		{
			bool allow = wiContext.getConfiguration().getClientConnectionConfiguration().getAllowCustomizeKeyPassthrough();
			return allow;
		}

		/// <summary>
		/// COM Port read-only setting
		/// </summary>
		/// <param name="wiContext"></param>
		/// <returns></returns>
		public static bool allowCustomizeVirtualCOMPort(WIContext wiContext)
		{
			bool allow = wiContext.getConfiguration().getClientConnectionConfiguration().getAllowCustomizeVirtualCOM();
			return allow;
		}

		/// <summary>
		/// Printer Mapping read-only setting
		/// </summary>
		/// <param name="wiContext"></param>
		/// <returns></returns>
		public static bool allowCustomizePrinterMapping(WIContext wiContext)
		{
			bool allow = wiContext.getConfiguration().getClientConnectionConfiguration().getAllowCustomizePrinterMapping();
			return allow;
		}

		/// <summary>
		/// Bandwidth read-only setting
		/// </summary>
		/// <param name="wiContext"></param>
		/// <returns></returns>
		public static bool allowCustomizeBandwidth(WIContext wiContext)
		{
			bool allow = wiContext.getConfiguration().getClientConnectionConfiguration().getAllowCustomizeBandwidth();
			return allow;
		}

		/// <summary>
		/// Special Folder Redirection read-only setting
		/// </summary>
		/// <param name="wiContext"></param>
		/// <returns></returns>
		public static bool allowCustomizeSpecialFolderRedirection(WIContext wiContext)
		{
			bool allow = wiContext.getConfiguration().getClientConnectionConfiguration().getAllowCustomizeSpecialFolderRedirection();
			return allow;
		}
	}
}
