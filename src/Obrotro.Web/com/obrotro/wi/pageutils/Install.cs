/*
 * Builds the messages shown on a message screen about installing or upgrading a client and about a
 * wrong access zone. getMessages asks installClient for an InstallCaptionControl, which is filled
 * from the client deployment configuration, the client detection wizard state, login status, the
 * configured access methods and the resources the user can see. The caption's message key is
 * turned into localized text, and its main and additional client entries become HTML paragraphs of
 * links to the wizard pre-input page. A separate informational message is added when the wizard
 * state reports an incorrect zone. The nested InstallCaption and InstallCaptionControl hold the
 * link pairs and the message being built.
 */
using System;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;
using com.obrotro.wing.types;
using java.util;
using com.obrotro.wi.mvc;
using com.obrotro.wi.clientdetect;
using com.obrotro.wi.config;
using com.obrotro.wi.types;
using com.obrotro.wi.pageutils.clientdetection;

namespace com.obrotro.wi.pageutils
{
public class Install
{
	/// <summary>
	/// These fragments are joined to form resource key names, e.g. DUAL + UPGRADE gives
	/// "DualUpgrade" and SINGLE + "WizardCaptionLink" gives "SingleWizardCaptionLink".
	/// </summary>
	private static String NONE = "None";
	private static String UPGRADE = "Upgrade";
	private static String JAVA = "Java";

	private static String DUAL = "Dual";
	private static String SINGLE = "Single";
	private static String ONE = "One";

	/// <summary>
	/// Returns zero, one or two messages: the install caption first, then the zone message; the
	/// array is empty when neither applies.
	/// </summary>
	public static MessageScreenMessage[] getMessages(WIContext wiContext)
	{
		ArrayList messageVector = new ArrayList(3);		
		
		// Install cap
		InstallCaptionControl icaptionControl = installClient(wiContext);
		// MESSAGE_NONE skips the whole install message, links included, even if clients were added
		// to the control.
		if(icaptionControl.getMessageType() != InstallCaptionControl.MESSAGE_NONE)
		{
			String captionMessage;
			// A non-null override text wins over the message key and is used without any resource
			// lookup.
			if(icaptionControl.getOverrideMessage() == null)
			{
				String messageKey = icaptionControl.getMessageKey();
				// Args are null when the one-argument setMessageKey was used, as for the
				// unsupported-OS warning; buildCaption always supplies one argument, the localized
				// published-resources label.
				if(icaptionControl.getMessageArgs() == null)
				{
					captionMessage = wiContext.getString(messageKey);
				}
				else
				{
					captionMessage = wiContext.getString(messageKey, (Object[])icaptionControl.getMessageArgs());  
				}
			}
			else
			{
				captionMessage = icaptionControl.getOverrideMessage();
			}

			// The details start with the resolved caption text, followed by one paragraph per
			// client link.
			String captionDetails = "<p>" + captionMessage + "</p>";

			InstallCaption[] mainClientList = icaptionControl.getMainClients();
			// Ids are numbered from 0 within each list, so two main links get mainClientLink_0 and
			// mainClientLink_1, and the additional list starts again at extraClientLink_0.
			for (int i = 0; i < mainClientList.Length; i++)
			{
				InstallCaption clientInfo = mainClientList[i];
				captionDetails = captionDetails + "<p><a id=\"mainClientLink_" + i + "\" href=\"" + clientInfo.getLink() +
					"\">" + clientInfo.getCaption() + "</a></p>";
			}
			InstallCaption[] additionalClientList = icaptionControl.getAdditionalClients();
			for (int j = 0; j < additionalClientList.Length; j++)
			{
				InstallCaption clientInfo = additionalClientList[j];
				captionDetails = captionDetails + "<p><a id=\"extraClientLink_" + j + "\" href=\"" + clientInfo.getLink() +
					"\">" + clientInfo.getCaption() + "</a></p>";
			}

			com.obrotro.wing.MessageType messageType;
			// Only MESSAGE_WARN maps to WARNING; MESSAGE_INFO, the only other value reaching here,
			// gives INFORMATION.
			if(icaptionControl.getMessageType() == InstallCaptionControl.MESSAGE_WARN)
			{
				messageType = com.obrotro.wing.MessageType.WARNING;
			}
			else
			{
				messageType = com.obrotro.wing.MessageType.INFORMATION;
			}
			messageVector.add(new MessageScreenMessage(messageType, captionMessage, captionDetails));
		}
		
		// Zone preference is wrong (use streaming when in a remote zone)
		ClientDetectionWizardState wizardState = Include.getWizardState(wiContext);
		// This check does not depend on the install caption, so the zone message can appear alone.
		if (wizardState.getIncorrectZone())
		{
			// The link reopens the wizard pre-input page with SHOWZONE=True, CLIENT_TYPE set to
			// the remote access method and DETECTCURRENT=True.
			String preInputPageWithParams = WebUtilities.addQueryStringToURL(Constants.PAGE_WIZARD_PRE_INPUT, "SHOWZONE", "True");
			preInputPageWithParams = WebUtilities.addQueryStringToURL(preInputPageWithParams, "CLIENT_TYPE", Constants.VAL_ACCESS_METHOD_REMOTE);
			preInputPageWithParams = WebUtilities.addQueryStringToURL(preInputPageWithParams, "DETECTCURRENT", "True");
			String zoneTitle = wiContext.getString("ChangeZoneMessageTitle");
			// The whole href attribute text is passed as the format argument of the resource
			// string.
			String zoneMessage =  wiContext.getString("ChangeZoneMessageBody", "href=\"" + preInputPageWithParams + "\"");
		
			messageVector.add(new MessageScreenMessage(com.obrotro.wing.MessageType.INFORMATION, zoneTitle, zoneMessage));
		}
		
		return (MessageScreenMessage[])messageVector.toArray(new MessageScreenMessage[0]);
	}

	/// <summary>
	/// In AGE embedded or indirect mode the default control, whose type is MESSAGE_NONE, is
	/// returned, so no install message is shown.
	/// </summary>
	private static InstallCaptionControl installClient(WIContext wiContext)
	{
		
		InstallCaptionControl caption = new InstallCaptionControl();

		if(!AGEUtilities.isAGEEmbeddedOrIndirectMode(wiContext))
		{
			caption = _installClientFromWizardOutput(wiContext);
		}
		return caption;
	}
	
	/// <summary>
	/// Checks in order: captions turned OFF gives no message; a supported OS without wizard support
	/// gives no message; an unsupported OS gives a warning with a fixed key and no links; only
	/// otherwise are wizard captions built.
	/// </summary>
	private static InstallCaptionControl _installClientFromWizardOutput(WIContext wiContext)
	{
		InstallCaptionControl caption = new InstallCaptionControl();
		ClientDeploymentConfiguration deploymentConfig = wiContext.getConfiguration().getClientDeploymentConfiguration();

		InstallCaptionState showInstallCaptions = deploymentConfig.getShowInstallCaption();
		// install caption might indicate what to do
		if (showInstallCaptions != InstallCaptionState.OFF)
		{
			if(Include.osSupported(wiContext) && !Include.clientWizardSupported(wiContext))
			{
				// WI installed on client not supporting Client Selection, no message
				caption.setMessageType(InstallCaptionControl.MESSAGE_NONE);
			}
			else if(!Include.osSupported(wiContext))
			{
				// no ICA Client available for client OS, warning message
				caption.setMessageType(InstallCaptionControl.MESSAGE_WARN);
				caption.setMessageKey("NoICAClientCaption");
			}
			else
			{
				caption = implementWizardCaptions(wiContext, showInstallCaptions, caption);
			}

		}
		else
		{
			// install caption not choosen
			caption.setMessageType(InstallCaptionControl.MESSAGE_NONE);
		}
		return caption;
	}

	/// <summary>
	/// Without a detection result the caption comes back unchanged, still MESSAGE_NONE. Logged-out
	/// users get the login caption data; logged-in users get the full data, with upgrade and Java
	/// hints suppressed when the state is QUIET.
	/// </summary>
	private static InstallCaptionControl implementWizardCaptions(WIContext wiContext, InstallCaptionState showInstallCaptions, InstallCaptionControl caption)
	{
		ClientDetectionWizardState sWizardInfo = Include.getWizardState(wiContext);

		if (sWizardInfo.hasDetectionResult())
		{
	
			DisplayInstallCaptionData installCaptionData;
			if(!Include.isLoggedIn(wiContext.getWebAbstraction()))
			{
				installCaptionData = getLoginInstallCaptionData(wiContext, sWizardInfo);
			} 
			else 
			{
				installCaptionData = getInstallCaptionData(
					wiContext, 
					sWizardInfo, 
					showInstallCaptions == InstallCaptionState.QUIET);				
			}
				
			buildCaption(wiContext, caption, installCaptionData);
		}	
		return caption;
	}

	/// <summary>
	/// A null or empty key leaves the caption untouched, so no message and no links. A detection
	/// result of no client makes the message a warning; any other result makes it informational.
	/// </summary>
	private static void buildCaption(WIContext wiContext, InstallCaptionControl caption, DisplayInstallCaptionData captionData)
	{
		if (captionData.getInstallCaptionKey() != null && captionData.getInstallCaptionKey() != "")
		{
			ClientDetectionWizardState sWizardInfo = Include.getWizardState(wiContext);
			
			if(sWizardInfo.hasNoClientResult())
			{
				// No client detected, warning message
				caption.setMessageType(InstallCaptionControl.MESSAGE_WARN);
			}
			else
			{
				// some info to dispatch to user, information message
				caption.setMessageType(InstallCaptionControl.MESSAGE_INFO);
			}
					
			// The single format argument is the localized label for applications or desktops,
			// chosen by the configured UI branding.
			Boolean appsUI = UserInterfaceBranding.APPLICATIONS.Equals(wiContext.getConfiguration().getUIConfiguration().getUIBranding());
			String uiMessageName = appsUI ? "PublishedResourcesApplications" : "PublishedResourcesDesktops";
			
			String uiMessage = wiContext.getString(uiMessageName);

			caption.setMessageKey(captionData.getInstallCaptionKey(),
								new String[] {uiMessage});
		
			
			// Placement example: a logged-in user whose effective method is streaming, with both
			// links wanted, gets both as main clients, remote first; when logged out, the remote
			// link drops to the additional list.
			if(captionData.getShowRemoteLink())
			{
				if(Include.getEffectiveAppAccessMethod(wiContext) == AppAccessMethod.STREAMING 
					&& !Include.isLoggedIn(wiContext.getWebAbstraction()))
				{
					// in streaming main mode with AA enabled streaming become an additionnal client
					caption.addAdditionalClient(getWizardCaption(wiContext, Constants.VAL_ACCESS_METHOD_REMOTE));
				}
				else
				{
					caption.addMainClient(getWizardCaption(wiContext, Constants.VAL_ACCESS_METHOD_REMOTE));
				}				
			}
			if(captionData.getShowStreamingLink())
			{
				if(Include.getEffectiveAppAccessMethod(wiContext) == AppAccessMethod.STREAMING)
				{
					caption.addMainClient(getWizardCaption(wiContext, Constants.VAL_ACCESS_METHOD_STREAMING));
				}
				else
				{
					caption.addAdditionalClient(getWizardCaption(wiContext, Constants.VAL_ACCESS_METHOD_STREAMING));
				}
			}
		}
	}	
	
	/// <summary>
	/// Caption key is "SingleWizardCaptionLink" when logged out or when dual access is off,
	/// otherwise the access method type followed by "WizardCaptionLink". The link is the pre-input
	/// page with CLIENT_TYPE set to that type.
	/// </summary>
	private static InstallCaption getWizardCaption(WIContext wiContext, String appAccessMethodType)
	{
		ClientDetectionWizardState sWizardInfo = Include.getWizardState(wiContext);
		
		String captionProperty = "WizardCaptionLink";
			
		if(!Include.isLoggedIn(wiContext.getWebAbstraction()) 
			|| !DetectionUtils.getDualAccessMethod(wiContext))
		{
			captionProperty = SINGLE + captionProperty;
		}
		else 
		{
			captionProperty = appAccessMethodType + captionProperty;
		}
		
		String preInputPageWithParams = Constants.PAGE_WIZARD_PRE_INPUT + "?" + "CLIENT_TYPE" + '=' + appAccessMethodType;
		
		// add prompt to upgrade for all users
		if (Constants.VAL_ACCESS_METHOD_REMOTE == appAccessMethodType && sWizardInfo.getRemoteCanUpgrade())
		{
			preInputPageWithParams = preInputPageWithParams
				+ '&' + "DETECTCURRENT" + '=' + "True"
				+ '&' + "SHOWUPGRADE" + '=' + "True";
		}
				
		if (Constants.VAL_ACCESS_METHOD_STREAMING == appAccessMethodType && sWizardInfo.getStreamingCanUpgrade())
		{
			preInputPageWithParams = preInputPageWithParams + '&' + "SHOWUPGRADE" + '=' + "True";
		}

		return new InstallCaption(wiContext.getString(captionProperty), preInputPageWithParams);        	
	}

	/// <summary>
	/// Each flag requires its access method to be configured and at least one visible resource
	/// offering it; install flags need no detected client, upgrade flags an upgradable client and a
	/// non-quiet state. Missing clients outrank upgrades, which outrank the Java hint; if none
	/// applies the key stays empty and buildCaption adds nothing.
	/// </summary>
	private static DisplayInstallCaptionData getInstallCaptionData(WIContext wiContext, ClientDetectionWizardState sWizardInfo, bool quiet)
	{
		DisplayInstallCaptionData caption = new DisplayInstallCaptionData();
		
		// The caption: determines the message we will send the user
		
		String captionPropertyName = "";
			
			// something was found on the client
			
			bool[] availability = findAvailableApps(wiContext);
			// Index 0 means some resource offers display access, index 1 that some resource offers
			// streaming.
			bool apps = availability[0];
			bool streamingApps = availability[1];

			bool showRemote = 
				DetectionUtils.getRemoteAccessPresent(wiContext) &&
				!sWizardInfo.hasRemoteClientResult() && apps;
					 
					 
			bool showStreaming = 
				DetectionUtils.getStreamingAccessPresent(wiContext) && 
				!sWizardInfo.hasStreamingClientResult() && streamingApps;
			
			bool showUpgrade = 
				DetectionUtils.getRemoteAccessPresent(wiContext) && 
				sWizardInfo.getRemoteCanUpgrade() && 
				!quiet && apps;

			bool showStreamingUpgrade = 
				DetectionUtils.getStreamingAccessPresent(wiContext) && 
				sWizardInfo.getStreamingCanUpgrade() && 
				!quiet && streamingApps;

			bool showJavaMessage = showJavaSelectedButNativeBetterMessage(wiContext) && !quiet && apps;

			if(DetectionUtils.getDualAccessMethod(wiContext)) 
			{
				// depending on user settings both methodes are available
				if (showRemote && showStreaming) 
				{
					captionPropertyName = DUAL + NONE;
					
					caption.setShowRemoteLink(true);
					caption.setShowStreamingLink(true);
				}
				else if (showRemote ||showStreaming ) 
				{
					// Example: remote client missing but streaming present and upgradable gives
					// "DualOneNone" with only the remote link, since the upgrade branch is never
					// reached.
					captionPropertyName = DUAL +ONE + NONE;
					
					caption.setShowRemoteLink(showRemote);
					caption.setShowStreamingLink(showStreaming);
				}
				else if (showUpgrade || showStreamingUpgrade )
				{
					captionPropertyName = DUAL + UPGRADE;
					
					caption.setShowRemoteLink(showUpgrade);
					caption.setShowStreamingLink(showStreamingUpgrade);
				} 
				else if (showJavaMessage)
				{
					// The dual branch also uses the "SingleJava" key, and the Java hint always
					// links to the remote client.
					captionPropertyName = SINGLE + JAVA;
					caption.setShowRemoteLink(true);
				}
			} 
			else 
			{
				// Only one access method is available			
				if (showRemote || showStreaming)
				{
					captionPropertyName = SINGLE + NONE;
					
					caption.setShowRemoteLink(showRemote);
					caption.setShowStreamingLink(showStreaming);
				} 
				else if (showUpgrade || showStreamingUpgrade) 
				{
					captionPropertyName = SINGLE + UPGRADE;
					caption.setShowRemoteLink(showUpgrade);
					caption.setShowStreamingLink(showStreamingUpgrade);
				}
				else if (showJavaMessage)
				{
					captionPropertyName = SINGLE + JAVA;
					caption.setShowRemoteLink(true);
				}
			}

		caption.setInstallCaptionKey(captionPropertyName);	
		return caption;
	}	

	/**
	 *  Checks if there are any applications available. Sets accessibleContent to true if content 
	 *	is available, and accessibleStreamingContent if the content is streaming content. These are 
	 *	not mutually exclusive.
	 */
	private static bool[] findAvailableApps(WIContext wiContext)
	{	
		bool accessibleContent = false;
		bool accessibleStreamingContent = false;
		
		// On any of the three caught exceptions the stack trace is printed and the flags keep
		// whatever the loop had set, so a failure before the loop returns both false and hides
		// every logged-in caption.
		try 
		{
			UserContext userContext = SessionUtils.checkOutUserContext(wiContext);

			ResourceInfoSet resourceInfos = userContext.findAllVisibleResources();
			
			ResourceInfo[] resources = resourceInfos.getResources();
			foreach (ResourceInfo resourceInfo in resources)
			{
				if (resourceInfo.isAccessMethodAvailable(AccessMethod.DISPLAY)) 
				{
					accessibleContent = true;
				}
				if (resourceInfo.isAccessMethodAvailable(AccessMethod.STREAM)) 
				{
					accessibleStreamingContent = true;
				}
			}
		} 
		catch (java.net.UnknownHostException ex) 
		{
			ex.printStackTrace();
		} 
		catch (ResourceUnavailableException ex) 
		{
			ex.printStackTrace();
		} 
		catch (AccessTokenException ex) 
		{
			ex.printStackTrace();
		}

		bool[] availabilityArray = new bool[2];
		availabilityArray[0] = accessibleContent;
		availabilityArray[1] = accessibleStreamingContent;

		return availabilityArray;
	}

	/// <summary>
	/// Unlike the logged-in case, no resources are checked and no upgrade or Java hint is offered.
	/// In dual mode, no client detected gives "DualNone" with only the remote link; otherwise a
	/// missing remote client, then a missing streaming client, gives "SingleNone" with that one
	/// link; anything else leaves the key empty.
	/// </summary>
	private static DisplayInstallCaptionData getLoginInstallCaptionData(WIContext wiContext, ClientDetectionWizardState sWizardInfo)
	{
		DisplayInstallCaptionData caption = new DisplayInstallCaptionData();

		// The caption: determines the message we will send the user
		String captionPropertyName = "";

		// neither remote nor streaming detected, no client or Java
		bool noclient = (DetectionUtils.getDualAccessMethod(wiContext) && sWizardInfo.hasNoClientResult());
		
		// No suitable remote client was detected
		bool remote = (!DetectionUtils.getDualAccessMethod(wiContext) && DetectionUtils.getRemoteAccessPresent(wiContext) && !sWizardInfo.hasRemoteClientResult());

		// No suitable streaming client was detected
		bool streaming = (!DetectionUtils.getDualAccessMethod(wiContext) && DetectionUtils.getStreamingAccessPresent(wiContext) && !sWizardInfo.hasStreamingClientResult());
	
		// neither remote nor streaming detected, no client or Java
		if(noclient)
		{
			captionPropertyName = !noclient ? "" : DUAL + NONE;
			caption.setShowRemoteLink(noclient);
		}
		else if (remote)
		{
			captionPropertyName = !remote ?  "" : SINGLE + NONE;

			caption.setShowRemoteLink(remote);	
		}
		else if (streaming)
		{
			captionPropertyName = !streaming ? "" : SINGLE + NONE;

			caption.setShowStreamingLink(streaming);		
		}
			
		caption.setInstallCaptionKey(captionPropertyName);	
		return caption;
	}	
	
	/// <summary>
	/// True when the selected remote client is Java and either manual Java fallback is enabled, or
	/// dual access is on and automatic fallback is enabled.
	/// </summary>
	private static bool showJavaSelectedButNativeBetterMessage(WIContext wiContext)
	{
		MPSClientType method = Include.getSelectedRemoteClient(wiContext);
		bool isSelectedJava = MPSClientType.JAVA.Equals(method);

		bool showJava = isSelectedJava && DetectionUtils.isJavaFallbackModeEnabled(wiContext, JavaFallbackMode.MANUAL);
		bool showDualJavaAsNativeFallback = DetectionUtils.getDualAccessMethod(wiContext) && isSelectedJava && DetectionUtils.isJavaFallbackModeEnabled(wiContext, JavaFallbackMode.AUTO);		

		bool showJavaSelectedButNativeBetter = showJava || showDualJavaAsNativeFallback;

		return showJavaSelectedButNativeBetter;	
	}

	/// <summary>
	/// Pairs the text shown for a link with its URL; both are fixed at construction, and ToString
	/// gives "caption:link".
	/// </summary>
	private sealed class InstallCaption
	{
		private String caption;
		private String link;
		
		public InstallCaption(String caption, String  link)
		{
			this.caption = caption;
			this.link = link;
		}
		
		public String getCaption()
		{
			return caption;
		}

		public String getLink()
		{
			return link;
		}
		
		public override String ToString()
		{
			return "" + caption + ":" + link;
		}
	}
	
	/// <summary>
	/// Collects the install message while it is built: its type, key or override text, format
	/// arguments, and two ordered link lists. A new control is MESSAGE_NONE with null key and
	/// arguments and empty lists; the link order sets the numbered ids in getMessages.
	/// </summary>
	private class InstallCaptionControl
	{
		/// <summary>
		/// getMessages checks only for MESSAGE_NONE and MESSAGE_WARN; any other value is shown as
		/// information.
		/// </summary>
		public const int MESSAGE_WARN = 0;
		public const int MESSAGE_INFO = 1;
		public const int MESSAGE_NONE = 2;
		
		private int messageType;
		private String overrideMessage;
		private String messageKey;
		private String[] messageArguments;
		private List mainClients;
		private List additionalClients;
		
		public InstallCaptionControl()
		{
			messageType = MESSAGE_NONE;
			overrideMessage = null;
			messageKey = null;
			messageArguments = null;
			mainClients = new ArrayList();
			additionalClients = new ArrayList();
		}
		
		public virtual void addMainClient(InstallCaption clientInfo)
		{
			mainClients.add(clientInfo);
		}

		/// <summary>
		/// The array overloads ignore a null array and keep the array's order.
		/// </summary>
		public virtual void addMainClient(InstallCaption[] clientInfo)
		{
			if (clientInfo != null) 
			{
				mainClients.addAll(Arrays.asList(clientInfo));
			}
		}

		public virtual void addAdditionalClient(InstallCaption clientInfo)
		{
			additionalClients.add(clientInfo);
		}	

		public virtual void addAdditionalClient(InstallCaption[] clientInfo)
		{
			if (clientInfo != null) 
			{
				additionalClients.addAll(Arrays.asList(clientInfo));
			}
		}
		
		public virtual int getMessageType()
		{
			return messageType;
		}
		
		public virtual void setMessageType(int value)
		{
			messageType = value;
		}

		public virtual String getMessageKey()
		{
			return messageKey;
		}

		public virtual void setMessageKey(String key)
		{
			messageKey = key;
		}

		/// <summary>
		/// The arguments are passed as format arguments when getMessages resolves the key.
		/// </summary>
		public virtual void setMessageKey(String key, String[] args)
		{
			messageKey = key;
			messageArguments = args;
		}
	
		public virtual String[] getMessageArgs()
		{
			return messageArguments;
		}
		
		public virtual String getOverrideMessage()
		{
			return overrideMessage;
		}
		
		public virtual void setOverrideMessage(String value)
		{
			overrideMessage = value;
		}
		
		/// <summary>
		/// Returns the links as an array in the order they were added.
		/// </summary>
		public virtual InstallCaption[] getMainClients()
		{			
			return (InstallCaption[])mainClients.toArray(new InstallCaption[0]);
		}

		public virtual InstallCaption[] getAdditionalClients()
		{			
			return (InstallCaption[])additionalClients.toArray(new InstallCaption[0]);
		}
		
		public virtual int getMainClientsLength()
		{
			return mainClients.size();
		}

		public virtual int getAdditionalClientsLength()
		{
			return additionalClients.size();
		}
	}
}
}
