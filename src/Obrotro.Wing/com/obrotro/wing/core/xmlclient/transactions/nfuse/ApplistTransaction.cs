/*
 * Builds an NFuse application-data request from values gathered through the setters and adders,
 * sends it with the access token, and turns the reply into App objects. Callers must set a server
 * type, at least one client type and an access token before TransactImpl runs, or it throws
 * InternalException. The adders grow arrays by doubling and keep a separate count of used slots,
 * and TransactImpl trims the name and attribute arrays to those counts before putting them in the
 * request. Each ResponseAppData is walked from data sets down to single app entries. Usable
 * entries are collected in appDataList, skipped ones are counted in numBadApps, and both are read
 * afterwards through getAppData and getNumBadApps.
 */
using System;
using com.obrotro.authentication.tokens;
using com.obrotro.xml.NFuseProtocol;
using com.obrotro.xml.rt;
using com.obrotro.wing.core;

using com.obrotro.wing.core.xmlclient.util;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.xmlclient;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.core.xmlclient.transactions.nfuse;
using com.obrotro.wing.types;
using com.obrotro.wing.util;
using com.obrotro.wi.util;

namespace com.obrotro.wing.core.xmlclient.transactions.nfuse
{
	/// <summary>
	/// TransactImpl never clears appDataList or numBadApps, so running it a second time on the same
	/// instance adds to the results of the first run.
	/// </summary>
	public class ApplistTransaction : NFuseAccessConditionTransaction
	{
        /// <summary>
        /// Counts entries of data type "app" (or no data type) that were dropped because their
        /// InName was null or empty. Entries of other data types are skipped without being counted.
        /// </summary>
        public int numBadApps;
        /// <summary>
        /// This is the actual array of app data objects
        /// </summary>
        public java.util.Vector appDataList;

        /// <summary>
        /// All information about the user is contained in here
        /// </summary>
        private AccessToken accessToken;
        /// <summary>
        /// Backing array for requested detail names; only the first numDesiredAttributes slots are
        /// filled, so its length can be larger than the count.
        /// </summary>
        private string[] desiredAttributes;
        private int numDesiredAttributes;
        /// <summary>
        /// Same scheme as desiredAttributes: a backing array that may be longer than numAppNames,
        /// whose first numAppNames slots hold the names.
        /// </summary>
        private string[] appNames;
        private int numAppNames;
        private string serverType;
        private string[] clientTypes;
        private string CRC;
        private string clientName;
        private string clientAddress;
        private string clientAddressType;
        /// <summary>
        /// Filled by addDesiredIconData, starting with five slots; numDesiredIconData counts the
        /// slots in use.
        /// </summary>
        private DesiredIconData[] desiredIconDataArray;
        private int numDesiredIconData;

        /// <exception cref="WireException"/>
        public ApplistTransaction(IOConfig ioConfig, AccessToken accessToken, MPSService mpsService) : base(ioConfig, mpsService)
		{
			numBadApps = 0;
			appDataList = null;
			this.accessToken = accessToken;
			appDataList = new java.util.Vector();
		}

        /// <summary>
        /// Starts with 32 slots and doubles when full. For example, the 33rd call copies the 32
        /// existing names into a new 64-slot array before storing the new one at index 32.
        /// </summary>
        public virtual void  addDesiredAttribute(System.String newDesiredAttribute)
		{
			if (desiredAttributes == null)
				desiredAttributes = new System.String[32];
			
			if (desiredAttributes.Length == numDesiredAttributes)
			{
				System.String[] newDesiredAttributes = new System.String[numDesiredAttributes * 2];
				System.Array.Copy(desiredAttributes, 0, newDesiredAttributes, 0, numDesiredAttributes);
				desiredAttributes = newDesiredAttributes;
			}
			desiredAttributes[numDesiredAttributes] = newDesiredAttribute;
			numDesiredAttributes++;
		}

        /// <summary>
        /// Replaces anything added before. A null array sets the count to 0, and TransactImpl then
        /// leaves DesiredDetails unset.
        /// </summary>
        public virtual void  setDesiredAttributes(System.String[] newDesiredAttributesArray)
		{
			desiredAttributes = newDesiredAttributesArray;
			numDesiredAttributes = (newDesiredAttributesArray != null?newDesiredAttributesArray.Length:0);
		}

        /// <summary>
        /// Starts with five slots and doubles when full, so the sixth call copies five entries into
        /// a ten-slot array. Each call wraps the three strings in a new DesiredIconData.
        /// </summary>
        public virtual void  addDesiredIconData(System.String size, System.String bpp, System.String format)
		{
			if (desiredIconDataArray == null)
				desiredIconDataArray = new DesiredIconData[5];
			
			if (desiredIconDataArray.Length == numDesiredIconData)
			{
				DesiredIconData[] newIconDataArray = new DesiredIconData[numDesiredIconData * 2];
				System.Array.Copy(desiredIconDataArray, 0, newIconDataArray, 0, numDesiredIconData);
				desiredIconDataArray = newIconDataArray;
			}
			DesiredIconData dID = new DesiredIconData();
			dID.size = size;
			dID.bpp = bpp;
			dID.format = format;
			desiredIconDataArray[numDesiredIconData] = dID;
			numDesiredIconData++;
		}

        public virtual void  setClientName(System.String clientName)
		{
			this.clientName = clientName;
		}

        public virtual void  setClientAddress(System.String clientAddress)
		{
			this.clientAddress = clientAddress;
		}

        public virtual void  setClientAddressType(System.String clientAddressType)
		{
			this.clientAddressType = clientAddressType;
		}

        public virtual void  setCRC(System.String CRC)
		{
			this.CRC = CRC;
		}

        /// <summary>
        /// Grows the same way as addDesiredAttribute: 32 slots at first, then doubled each time the
        /// array is full.
        /// </summary>
        public virtual void  addAppName(System.String newAppName)
		{
			if (appNames == null)
				appNames = new System.String[32];
			
			if (appNames.Length == numAppNames)
			{
				System.String[] newAppNames = new System.String[numAppNames * 2];
				System.Array.Copy(appNames, 0, newAppNames, 0, numAppNames);
				appNames = newAppNames;
			}
			appNames[numAppNames] = newAppName;
			numAppNames++;
		}

        /// <summary>
        /// The given array becomes the backing array and its full length becomes the count. A null
        /// argument throws when Length is read.
        /// </summary>
        public virtual void  setAppNames(System.String[] newAppNamesArray)
		{
			appNames = newAppNamesArray;
			numAppNames = appNames.Length;
		}
		
		/// <summary>
		/// A null or empty vector leaves the current names untouched rather than clearing them.
		/// Otherwise the vector is copied into a new array and passed to the array overload.
		/// </summary>
		public virtual void  setAppNames(java.util.Vector newAppNamesVector)
		{
			if (newAppNamesVector != null && newAppNamesVector.size() > 0)
			{
				System.String[] newAppNamesArray = new System.String[newAppNamesVector.size()];
				newAppNamesVector.copyInto(newAppNamesArray);
				setAppNames(newAppNamesArray);
			}
		}

        public virtual void  setServerType(System.String newServerType)
		{
			this.serverType = newServerType;
		}

        /// <summary>
        /// Discards any client types already set and keeps only this one.
        /// </summary>
        public virtual void  setClientType(System.String newClientType)
		{
			clientTypes = new System.String[1];
			clientTypes[0] = newClientType;
		}

        /// <summary>
        /// Ignores a value that Equals one already present. Otherwise it allocates an array exactly
        /// one longer, so each new type costs a full copy.
        /// </summary>
        public virtual void  addClientType(System.String newClientType)
		{
			int n = (clientTypes != null?clientTypes.Length:0);
			for (int i = 0; i < n; ++i)
			{
				if (clientTypes[i].Equals(newClientType))
				{
					return ;
				}
			}
			System.String[] newClientTypes = new System.String[n + 1];
			if (clientTypes != null)
				System.Array.Copy(clientTypes, 0, newClientTypes, 0, n);
			newClientTypes[n] = newClientType;
			clientTypes = newClientTypes;
		}

        /// <summary>
        /// The array is used as given. A null or empty array makes TransactImpl throw
        /// InternalException.
        /// </summary>
        public virtual void  setClientTypes(System.String[] newClientTypes)
		{
			clientTypes = newClientTypes;
		}
		
		/// <summary> Setter for accessToken.   If an accessToken was set when the constructor was called,
		/// it will be overwritten with the new accessToken.
		/// </summary>
		/// <param name="newAccessToken">The access token
		/// </param>
		public virtual void  setAccessToken(AccessToken newAccessToken)
		{
			accessToken = newAccessToken;
		}

        /// <exception cref="TransactionStatusException"/>
        /// <exception cref="WireException"/>
        public override void TransactImpl()
		{
			// Only Windows tokens are checked for integrated authentication capability before the
			// request is built.
			if (accessToken is WindowsToken)
			{
				checkIntegratedAuthCapability(accessToken);
			}
			RequestAppData request = new RequestAppData();
			
			com.obrotro.xml.NFuseProtocol.ResponseAppData response = new com.obrotro.xml.NFuseProtocol.ResponseAppData();
			com.obrotro.xml.rt.XmlMessage[] responseNode;

			com.obrotro.xml.NFuseProtocol.Scope scope = new com.obrotro.xml.NFuseProtocol.Scope();
			// Asks for the whole subtree rather than a single level.
			scope.traverse = "subtree";
			request.Scope = scope;
			
			request.ClientName = clientName;
			
			// The client address is sent only when both the address and its type are set; either
			// one alone is dropped.
			if (clientAddress != null && clientAddressType != null)
			{
				com.obrotro.xml.NFuseProtocol.ClientAddress ca = new com.obrotro.xml.NFuseProtocol.ClientAddress();
				ca.content = clientAddress;
				ca.addresstype = clientAddressType;
				request.ClientAddress = ca;
			}
			
			if (appNames != null)
			{
				// Trims the backing array to the names actually added. For example, three
				// addAppName calls leave a 32-slot array, and only its first three entries are
				// copied into the request.
				if (numAppNames != appNames.Length)
				{
					System.String[] newAppNames = new System.String[numAppNames];
					System.Array.Copy(appNames, 0, newAppNames, 0, numAppNames);
					request.AppName = newAppNames;
				}
				else
					request.AppName = appNames;
			}
			
			if (desiredAttributes != null)
			{
				if (numDesiredAttributes != desiredAttributes.Length)
				{
					System.String[] newDesiredAttributes = new System.String[numDesiredAttributes];
					System.Array.Copy(desiredAttributes, 0, newDesiredAttributes, 0, numDesiredAttributes);
					request.DesiredDetails = newDesiredAttributes;
				}
				else
					request.DesiredDetails = desiredAttributes;
			}
			
			request.DesiredIconData = desiredIconDataArray;
			
			// The server type is mandatory and is sent as a one-element array.
			if (serverType == null)
				throw new InternalException("InternalError");
			
			request.ServerType = new System.String[]{serverType};
			request.CRC = CRC;
			
			if (clientTypes == null || clientTypes.Length == 0)
				throw new InternalException("InternalError");
			request.ClientType = clientTypes;
			
			// Credentials combine the token with the connection's integrated authentication
			// setting and with whether the query service needs SIDs for this token.
			if (accessToken != null)
			{
				bool bUseIntegratedAuthentication = getMPSService().getConnectionConfig().getIntegratedAuthentication();
				bool bQueryServiceRequiresSids = queryServiceRequiresSids(accessToken);
				request.Credentials = AccessTokenConverter.accessTokenToNFuseCredentials(accessToken, bUseIntegratedAuthentication, bQueryServiceRequiresSids);
			}
			else
				throw new InternalException("InternalError");
			
			// The session context comes from the access conditions held by the base class.
			request.SessionContext = AccessConditionsConverter.accessConditionsToNFuseSessionContext(accessConditions);
			
			responseNode = sendAndReceiveXmlMessage((com.obrotro.xml.rt.XmlMessage) request, accessToken);
			
			if (com.obrotro.wi.util.Trace.enabled("Network"))
				com.obrotro.wi.util.Trace.trace(this, "TransactImpl: responseArray=" + responseNode + ", responseArray[0]=" + responseNode[0]);
			
			// The loop ends at the first null entry, so the response array must contain a null
			// after its last message.
			for (int i = 0; responseNode[i] != null; i++)
			{
				com.obrotro.xml.rt.XmlMessage node = responseNode[i];
				if (node is com.obrotro.xml.NFuseProtocol.ResponseAppData)
				{
					response = (com.obrotro.xml.NFuseProtocol.ResponseAppData) node;
					// When handleResponseError returns instead of throwing, the app data in the
					// same message is still processed.
					if (response.ErrorId != null || response.MPSError != null)
					{
						handleResponseError(node);
					}
					processResponseAppData(response);
				}
				else if (node is com.obrotro.xml.NFuseProtocol.ResponseError)
				{
					handleResponseError(node);
				}
				else
				{
					// Any message that is neither app data nor an error is treated as malformed.
					throw new WireException("BadCharlotteSyntax");
				}
			}
		}

        /// <summary>
        /// Skips null data sets and data sets without AppData, so processAppDataSet can index
        /// AppData without a null check.
        /// </summary>
        private void  processResponseAppData(com.obrotro.xml.NFuseProtocol.ResponseAppData appdataResponse)
		{
			if (appdataResponse.AppDataSet != null)
			{
				for (int n = appdataResponse.AppDataSet.Length, i = 0; i < n; i++)
				{
					com.obrotro.xml.NFuseProtocol.AppDataSet dataSet = appdataResponse.AppDataSet[i];
					if (dataSet != null && dataSet.AppData != null)
						processAppDataSet(dataSet);
				}
			}
		}

        /// <summary>
        /// Builds the cookie triplets once per data set. The same array and the same
        /// RadeLicenseType are then handed to every app in that set.
        /// </summary>
        private void  processAppDataSet(com.obrotro.xml.NFuseProtocol.AppDataSet appDataSet)
		{
			NameValueTargetTriplet[] netArray = null;
			if (appDataSet.ClientCookie != null)
			{
				// creation of the NameValue array object
				com.obrotro.xml.NFuseProtocol.ClientCookie[] nfcArray = appDataSet.ClientCookie;
				netArray = new NameValueTargetTriplet[nfcArray.Length];
				for (int i = 0; i < nfcArray.Length; i++)
				{
					netArray[i] = new NameValueTargetTriplet(nfcArray[i].name, nfcArray[i].u, nfcArray[i].target);
				}
			}
			
			System.String radeLicenseType = appDataSet.RadeLicenseType;
			for (int n = appDataSet.AppData.Length, i = 0; i < n; i++)
			{
				com.obrotro.xml.NFuseProtocol.AppData appData = appDataSet.AppData[i];
				if (appData != null)
					processAppData(appData, netArray, radeLicenseType);
			}
		}

        /// <summary>
        /// The DataType comparison ignores case, so "APP" and "app" are both accepted, and a
        /// missing DataType counts as "app".
        /// </summary>
        private void  processAppData(com.obrotro.xml.NFuseProtocol.AppData appData, NameValueTargetTriplet[] clientCookies, System.String radeLicenseType)
		{
			//the default datatype is"app".  Filter by datatype.  Right now we only return
			//apps, not content.  So return items with DataType="app" or without a DataType
			//specified
			if (appData.DataType == null || appData.DataType.value == null || appData.DataType.value.Equals("app", StringComparison.OrdinalIgnoreCase))
			{
				// if access denied then C$ will not send the full appdata
				// Obviously we won't launch a resource with empty inname
				if (appData.InName != null && appData.InName.Length > 0)
				{
					// Each accepted entry is appended, so the list keeps the order of the
					// response.
					appDataList.addElement(createAppObj(appData, clientCookies, radeLicenseType));
				}
				else
					numBadApps++;
			}
		}

        /// <summary>
        /// Reads only the first Details entry, and only the first element of its Settings,
        /// ContentSettings and Icon arrays. Any further elements are ignored.
        /// </summary>
        private App createAppObj(com.obrotro.xml.NFuseProtocol.AppData appData, NameValueTargetTriplet[] clientCookies, System.String radeLicenseType)
		{
			System.String imagePath = null;
			
			bool disabled = false;
			bool desktop = false;
			AppSettings appSettings = new AppSettings();
			com.obrotro.wing.types.FileType[] fileTypes = null;
			com.obrotro.xml.NFuseProtocol.Details[] deets = appData.Details;
			if (deets != null && deets.Length > 0 && deets[0] != null)
			{
				if (deets[0].Settings != null)
				{
					com.obrotro.xml.NFuseProtocol.Settings settings;
					settings = deets[0].Settings[0];
					disabled = settings.appisdisabled;
					desktop = settings.appisdesktop;
					copySettings(settings, appSettings);
				} //fi
				// When both blocks are present, ContentSettings runs second. Its disabled flag and
				// the fields it copies then overwrite those from Settings, while desktop keeps the
				// value taken from Settings.
				if (deets[0].ContentSettings != null)
				{ //There should never be both a Setting and a ContentSettings...
					com.obrotro.xml.NFuseProtocol.ContentSettings contentSettings;
					contentSettings = deets[0].ContentSettings[0];
					disabled = contentSettings.appisdisabled;
					imagePath = contentSettings.ContentAddress;
					copyContentSettings(contentSettings, appSettings);
				} //fi
				if (deets[0].Icon != null)
				{
					System.String icon = deets[0].Icon[0];
					// The icon text is decoded with decodeAtoP and always treated as a 4-bit
					// 32-pixel icon.
					sbyte[] imageData = com.obrotro.wing.util.ObrotroCodec.decodeAtoP(icon);
					appSettings.setIcon(new Icon4Bpp(imageData, 32));
				} //fi
				if (deets[0].FileType != null)
					fileTypes = convertFileTypes(deets[0].FileType);
			} //fi
			// getIconData adds the raw icons from IconData on top of the icon set from Details.
			appSettings.setIconData(getIconData(appData)); //ICA 9 BA will return at most one 16/32/48bits/raw
			System.String appDescription;
			// Falls back to InName when there is no friendly name; processAppData has already
			// ensured InName is not empty.
			if (appData.FName == null)
				appDescription = appData.InName;
			else
				appDescription = appData.FName;
			
			//So, in NFuse 2.2, the XML returned the settings info as attrib of the icon file element in the
			//app data section.  So, the Java Client developers, just tossed everything into the App object and ignored 
			//the settings elements. That's what we're doing here - not beautiful, but it seems to be working - for now.
			App appObj = new App(appData.InName, appDescription, appData.SeqNo, disabled, desktop, imagePath, fileTypes, clientCookies, appData.ServerType, appData.ClientType, appData.RadeOfflineMode, radeLicenseType);
			appObj.applySettings(appSettings);
			
			// Permissions are copied only when the PermissionId array exists.
			if (appData.Permissions != null && appData.Permissions.PermissionId != null)
			{
				System.String[] arr = appData.Permissions.PermissionId;
				appObj.setPermissions(java.util.Arrays.asList(arr));
			}
			return appObj;
		}

        /// <summary>
        /// The optional sub-elements (SoundType, Encryption, AppOnDesktop, AppInStartmenu) are
        /// copied only when present, so AppSettings keeps its own values for those that are
        /// missing.
        /// </summary>
        private void  copySettings(com.obrotro.xml.NFuseProtocol.Settings settings, AppSettings appSettings)
		{
			appSettings.setFolder(settings.Folder);
			appSettings.setDescription(settings.Description);
			appSettings.setWindowType(settings.WinType);
			appSettings.setWindowPercentage(settings.WinScale);
			appSettings.setWindowPixels(settings.WinWidth, settings.WinHeight);
			appSettings.setColorDepth(settings.WinColor);
			appSettings.setPublisherName(settings.PublisherName);
			appSettings.setSSLEnabled(settings.SSLEnabled);
			appSettings.setRemoteAccessEnabled(settings.RemoteAccessEnabled);
			appSettings.setRadeInitialApp(settings.RadeInitialApp);
			appSettings.setRadeExtraCmdLine(settings.RadeExtraCmdLine);
			appSettings.setRadeRunSaferLevel(settings.RadeRunSaferLevel);
			if (settings.SoundType != null)
				appSettings.setSoundType(settings.SoundType.Text);
			if (settings.Encryption != null)
				appSettings.setEncryptionLevel(settings.Encryption.x);
			if (settings.AppOnDesktop != null)
				appSettings.setDesktop(settings.AppOnDesktop.value);
			
			com.obrotro.xml.NFuseProtocol.AppInStartmenu result = settings.AppInStartmenu;
			if (result != null)
			{
				appSettings.setStartmenu(result.value);
				appSettings.setStartmenuPath(result.content);
				appSettings.setStartmenuRoot(result.root);
			}
		}

        /// <summary>
        /// Copies a subset of what copySettings copies, with no window, colour, sound, encryption
        /// or RADE fields.
        /// </summary>
        private void  copyContentSettings(com.obrotro.xml.NFuseProtocol.ContentSettings cSettings, AppSettings appSettings)
		{
			appSettings.setFolder(cSettings.Folder);
			appSettings.setDescription(cSettings.Description);
			appSettings.setRemoteAccessEnabled(cSettings.RemoteAccessEnabled);
			if (cSettings.AppOnDesktop != null)
				appSettings.setDesktop(cSettings.AppOnDesktop.value);
			
			com.obrotro.xml.NFuseProtocol.AppInStartmenu result = cSettings.AppInStartmenu;
			if (result != null)
			{
				appSettings.setStartmenu(result.value);
				appSettings.setStartmenuPath(result.content);
				appSettings.setStartmenuRoot(result.root);
			}
		}

        /// <summary>
        /// Keeps only raw-format icons that are either 4 bpp at size 32 or 32 bpp at size 16, 32 or
        /// 48. For example, a raw 32 bpp icon of size 24 is decoded but then dropped because icon
        /// stays null, while an 8 bpp icon is never decoded at all.
        /// </summary>
        private java.util.Vector getIconData(com.obrotro.xml.NFuseProtocol.AppData appData)
		{
			java.util.Vector iconVector = new java.util.Vector();
			com.obrotro.xml.NFuseProtocol.IconData[] iconDataArray = appData.IconData;
			if (iconDataArray != null && iconDataArray.Length > 0)
			{
				for (int i = 0; i < iconDataArray.Length; i++)
				{
					// By De Morgan's law, this condition means that bpp is 4 or 32 and that the
					// format equals "raw", ignoring case.
					if (!(iconDataArray[i].bpp != 4 && iconDataArray[i].bpp != 32 || !"raw".Equals(iconDataArray[i].format, StringComparison.OrdinalIgnoreCase)))
					{
						sbyte[] iconData = com.obrotro.wing.util.ObrotroCodec.base64Decode(iconDataArray[i].Value.ToCharArray());
						
						Icon icon = null;
						switch (iconDataArray[i].bpp)
						{
							case 4:  {if (iconDataArray[i].size == 32)
									{
										icon = new Icon4Bpp(iconData, iconDataArray[i].size);
									}
									break;
								}
							
							case 32:  {if (iconDataArray[i].size == 16 || iconDataArray[i].size == 32 || iconDataArray[i].size == 48)
									{
										icon = new Icon32Bpp(iconData, iconDataArray[i].size);
									}
									break;
								}
							
						}
						if (icon != null)
						{
							iconVector.add(icon);
						}
					}
				}
			}
			return iconVector;
		}

        /// <summary>
        /// The output array has the same length and order as the input.
        /// </summary>
        private static com.obrotro.wing.types.FileType[] convertFileTypes(com.obrotro.xml.NFuseProtocol.FileType[] xmlFTs)
		{
			int n = xmlFTs.Length;
			com.obrotro.wing.types.FileType[] ftArray = new com.obrotro.wing.types.FileType[n];
			for (int i = 0; i < n; i++)
			{
				// Only the text "true", in any case, sets these flags; every other value gives
				// false.
				bool isDefault = xmlFTs[i].isdefault.Equals("true", StringComparison.OrdinalIgnoreCase);
				bool overwriteIcon = xmlFTs[i].overwrite.Equals("true", StringComparison.OrdinalIgnoreCase);
				
				ftArray[i] = new com.obrotro.wing.types.FileType(xmlFTs[i].name, isDefault, overwriteIcon, xmlFTs[i].Description, xmlFTs[i].Parameters, xmlFTs[i].FileExtension, xmlFTs[i].MimeType);
			}
			
			return ftArray;
		}

        /// <summary>
        /// Getter for instance variable appData
        /// </summary>
        /// <returns>
        /// appData
        /// </returns>
        public virtual java.util.Vector getAppData()
		{
			// Returns the field itself, so later changes by the caller or by another TransactImpl
			// run are visible through the same reference.
			return appDataList;
		}

        /// <summary>
        /// Getter for instance variable numBadApps
        /// </summary>
        public virtual int getNumBadApps()
		{
			return numBadApps;
		}
	}
}
