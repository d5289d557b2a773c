using System;
using com.obrotro.wing;
using com.obrotro.wing.config;
using com.obrotro.wing.types;
using com.obrotro.wing.util;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.mpssourceimpl;
using com.obrotro.wing.core.wingimpl;
using com.obrotro.wing.core.xmlclient.util;
namespace com.obrotro.wing.core.mpssourceimpl
{
	/// <summary>Factory class for generating session, session control, desktop, application and document Resource objects from an XML-RPC App object.
	/// </summary>
	public sealed class ResourceConverter
	{
		
		private MPSSourceImpl source;
		
		
		/// <param name="source">used to generate source specific attributes
		/// </param>
		public ResourceConverter(MPSSourceImpl source)
		{
			this.source = null;

			if (source == null)
			{
				throw new java.lang.IllegalArgumentException("source must be non-null");
			}
			
			this.source = source;
		}
		
		
		/// <summary>Builds a session resource from a session and the published application it belongs to.</summary>
		/// <exception cref="SourceIOException">could not convert the app to a resource </exception>
		public Resource buildSessionResource(App session, App publishedApp)
		{

			Resource r = new ResourceImpl() ;

			// set the resource type
			r.setAttribute("Obrotro.ResourceType", "Obrotro.MPS.Session");

			// set the resource id
			System.String id = com.obrotro.wing.core.mpssource.MPSNamespacePrefix.SESSION;
			// Session ids are the session prefix, then the source name, host id and session id
			// joined by dots, so the same session on two hosts gets two ids.
			id += source.getName();
			id += "." + session.getHostId();
			id += "." + session.getSessionId();
			r.setAttribute("Obrotro.Id", id);

			// set the resource name
			r.setAttribute("Obrotro.NameOfSource", source.getName());
            r.setAttribute("Obrotro.IdAtSource", session.getAppName());

			// set the accessible/inaccessible property
			r.setAttribute("Obrotro.MPS.RemoteAccessEnabled", new java.lang.Boolean(!session.getDisabled()));

			//	set the server type property
			r.setAttribute("Obrotro.MPS.ServerType", session.getServerType());

			// set the host id and type
			r.setAttribute("Obrotro.MPS.HostId", session.getHostId());
			r.setAttribute("Obrotro.MPS.HostId.Type", session.getHostIdType());

			// set the session id
			r.setAttribute("Obrotro.MPS.SessionId", session.getSessionId());
			
			// The desktop flag and the display, colour, audio, encryption, publisher and SSL
			// settings come from the published app, not the session entry.
			r.setAttribute("Obrotro.MPS.AppIsDesktop", new java.lang.Boolean(publishedApp.getAppIsDesktop()));
						
			// collect cookies for ICA client here
			addCookies(session, r);
			

			// Each helper below sets its attribute only when the app value is recognised, so
			// unknown values leave the attribute unset.
			addDisplaySizeAttribute(publishedApp, r);
			addColorDepthAttribute(publishedApp, r);
			addAudioQualityAttribute(publishedApp, r);
			addEncryptionAttribute(publishedApp, r);

			// A missing publisher name falls back to the source name, so this attribute is always
			// set.
			if (publishedApp.getPublisherName()!= null)
            {
                r.setAttribute("Obrotro.MPS.PublisherName", publishedApp.getPublisherName());
            }
			else
            {
				r.setAttribute("Obrotro.MPS.PublisherName", source.getName());
            }
			r.setAttribute("Obrotro.MPS.SSLEnabled", new java.lang.Boolean(publishedApp.getSSLEnabled()));
			// The session list reports only disconnected sessions, so the state is fixed rather
			// than read from the session.
			r.setAttribute("Obrotro.MPS.SessionState", "Disconnected");

			// set the current session state to disconnected, since this comes from
			// the session list
			r.setAttribute("Obrotro.MPS.SessionState", "Disconnected");

			// set the launch behavior
			r.setBehavior("Obrotro.MPS.Launch", new MPSLaunchImpl(source, r));

			// must reflect the access clients type
			r.appendAttributeValue("Obrotro.MPS.AccessClient", com.obrotro.wing.types.ClientType.ICA_30);
			
			// return the populated resource
			return r;
		}
		
		
		/// <param name="farmConfig">needed to determine if FTA process should be carried out
		/// </param>
		/// <seealso cref="MPSSource.query()">
		/// </seealso>
		public java.util.ArrayList buildAppAndDocResources(com.obrotro.wing.config.MPSFarmConfig farmConfig, java.util.Vector publishedAppsAndDocs, Context env, QueryInspectionInfo info)
		{

			java.util.ArrayList resources = new java.util.ArrayList();
 
			// will store folder-id/folder-resource pairs
			java.util.HashMap folders = new java.util.HashMap();

			// populate the ROOT folder. This
			// will ensure that the ROOT folder
			// is always in the list of returned
			// resources. If there are other folders
			// they will be returned as well serving
			// as the parent (maybe indirectly) of	
			// every other resource
			populateFolders(folders, resources, new FolderPath(null), false);
			// With a null or empty list, only the root folder is returned.
			if (publishedAppsAndDocs != null && publishedAppsAndDocs.size() > 0)
			{

				java.util.Enumeration iter = publishedAppsAndDocs.elements();
				
				while (iter.hasMoreElements())
				{
				
					com.obrotro.wing.core.xmlclient.types.App app = (com.obrotro.wing.core.xmlclient.types.App) iter.nextElement();

					// create the folder and entire structure
					// above it in the hierarchy
					FolderPath folder = new FolderPath(app.getFolder());

					// these store what the filter determines
					// should we return folders, published stuff, and if published stuff
					// should folders contain a flag indicating
					bool needFolders = false;
					bool needPublishedResources = false;
					bool publishingFolderHasDesktop = false;
					
					// account for default = nothing published stuff 
					// generally this is true when this method is called from GetResources
					if (!info.getPublishedDesktops() && !info.getPublishedApps() && !info.getPublishedDocs() )
					{
						needFolders = info.getFolders();
					}
					else
					{
						// determine what the resource type is
						// see if it agrees with the filter we took in
						if ((app.getAppIsContent() && info.getPublishedDocs()) || ((app.getAppIsDesktop() && info.getPublishedDesktops()) || (!app.getAppIsContent() && !app.getAppIsDesktop() && info.getPublishedApps())))
						{
							needFolders = info.getFolders();
							needPublishedResources = true;
							publishingFolderHasDesktop = app.getAppIsDesktop();
						}

					}
					
					if (needFolders)
					{
						// Folders are added before their contents, so every folder in an app's
						// path is in the list before the app itself.
						populateFolders(folders, resources, folder, publishingFolderHasDesktop);
					}
					
					if (needPublishedResources)
					{
						populateResources(resources, app, folder, farmConfig, env);
					}
				}
			}
			
			return resources;
		}
		
		
		private void  populateResources(java.util.ArrayList resources, com.obrotro.wing.core.xmlclient.types.App app, FolderPath folder, MPSFarmConfig farmConfig, Context env)
		{
			Resource appOrDoc = new ResourceImpl();

			// set the id
			System.String id = null;
            if (app.getAppIsContent())
                id = MPSNamespacePrefix.DOC;
            else if (app.getAppIsDesktop())
                id = MPSNamespacePrefix.DESKTOP;
            else
                id = MPSNamespacePrefix.APP;
			// Ids are the type prefix, the source name, a dot and the app name, so two apps with
			// the same name in one source share an id.
			id += source.getName() + ".";
			id += app.getAppName();

			appOrDoc.setAttribute("Obrotro.Id", id);

			// set the display path
			appOrDoc.setAttribute("Obrotro.DisplayPath", folder.ToString());

			// set the displayName
			appOrDoc.setAttribute("Obrotro.DisplayName", app.getDisplayName());

			// set the MultiImageIcon attribute
			//	if no multiple icons, use the base icon
			if (app.getIconData().size() == 0)
			{
				appOrDoc.setAttributeValues("Obrotro.MultiImageIcon", new System.Object[]{app.getIcon()});
				// set the default display icon
				appOrDoc.setAttribute("Obrotro.DisplayIcon", app.getIcon());
			}
			else
			{
				// defaults to an array of objects so above has no advantage as far as casting
				System.Object[] icons = app.getIconData().toArray();

				appOrDoc.setAttributeValues("Obrotro.MultiImageIcon", icons);

				// default display icon
				// most common case first, provide at least 1 color option
				for (int i = 0; ((i < icons.Length)); i++)
				{
					com.obrotro.wing.Icon icon = (com.obrotro.wing.Icon)icons[i];

					// if there is an icon that is 32X32 and 16 colors
					// use it
					if (icon.getColorDepth() == 4 && icon.getSize() == 32)
					{
						appOrDoc.setAttribute("Obrotro.DisplayIcon", icon);
						break;
					}
				}
			}
			
			// set the multi image icon info attribute
			System.Object[] icons2 = appOrDoc.getAttributeValues("Obrotro.MultiImageIcon");
			// The icon info array is built in the same order as the icons, so index i in one
			// describes index i in the other.
			var iconMetaData = new IconType[icons2.Length];
			for (int i = 0; i < icons2.Length; i++)
			{
                com.obrotro.wing.Icon icon = (com.obrotro.wing.Icon)icons2[i];	
                iconMetaData[i] = new IconType(icon.getSize(), icon.getColorDepth(), "raw");
			}
			appOrDoc.setAttributeValues("Obrotro.MultiImageIconInfo", iconMetaData);  
			// set the description
			appOrDoc.setAttribute("Obrotro.Description", app.getDescription());
            
			// set the name of source
			appOrDoc.setAttribute("Obrotro.NameOfSource", source.getName());
            appOrDoc.setAttribute("Obrotro.IdAtSource", app.getAppName());

			// set the sequence number
			appOrDoc.setAttribute("Obrotro.MPS.SequenceNumber", new java.lang.Integer(app.getSequenceNum()));

			// set the server farm type
			appOrDoc.setAttribute("Obrotro.MPS.ServerType", app.getServerType());

			// set show on desktop
			appOrDoc.setAttribute("Obrotro.MPS.ShowOnDesktop", new java.lang.Boolean(app.getDesktop()));

			// start menu shortcut exits
			appOrDoc.setAttribute("Obrotro.MPS.StartMenu.Show", new java.lang.Boolean(app.getStartmenu()));

			// start menu shortcut root folder
			appOrDoc.setAttribute("Obrotro.MPS.StartMenu.Root", app.getStartmenuRoot());

			// start menu shortcut sub folder path
			appOrDoc.setAttribute("Obrotro.MPS.StartMenu.Path", app.getStartmenuPath());
			
			// remote access enabled
			appOrDoc.setAttribute("Obrotro.MPS.RemoteAccessEnabled", new java.lang.Boolean(app.getRemoteAccessEnabled()));

			// resource enabled
			appOrDoc.setAttribute("Obrotro.Enabled", new java.lang.Boolean(!app.getDisabled()));

			// app is content or content  - determine the type of the resource
			// and the access url if any
			if (app.getAppIsContent())
			{
				
				appOrDoc.setAttribute("Obrotro.ResourceType", "Obrotro.MPS.Document");
				appOrDoc.setAttribute("Obrotro.AccessURL", app.getContentAdr());
			}
			else
			{
				if (app.getAppIsDesktop())
					appOrDoc.setAttribute("Obrotro.ResourceType", "Obrotro.MPS.Desktop");
				else
					appOrDoc.setAttribute("Obrotro.ResourceType", "Obrotro.MPS.Application");

				// some more stuff from APPS ONLY follows
				// set the display size
				addDisplaySizeAttribute(app, appOrDoc);

				// set the display depth
				addColorDepthAttribute(app, appOrDoc);

				// set the audio quality
				addAudioQualityAttribute(app, appOrDoc);

				// set the encryption level
				addEncryptionAttribute(app, appOrDoc);

				// set the file types
				if ((farmConfig == null) || (farmConfig.getFTAEnabled()))
				{
					addFileTypeAttributes(app, appOrDoc);
				}
				
				// set the publisher name
				if (app.getPublisherName() != null)
                {
                    appOrDoc.setAttribute("Obrotro.MPS.PublisherName", app.getPublisherName());
                }
				else
                {
					appOrDoc.setAttribute("Obrotro.MPS.PublisherName", source.getName());
                }

				// SSL Enabled
				appOrDoc.setAttribute("Obrotro.MPS.SSLEnabled", new java.lang.Boolean(app.getSSLEnabled()));

				// set the ica client type					
				System.String[] clients = app.getClientTypes();
									  																
				if (clients != null)
				{
					for (int i = 0; i < clients.Length; i++)
					{

						ClientType curClient = ClientType.fromString(clients[i]);
						// An "ICA_30" or "all" entry adds ICA_30 and RDP, each only if the
						// source's client list has it; repeated entries append the same value
						// again.
						if ((ClientType.ICA_30 == curClient) || ("all".Equals(clients[i])))
						{
							// Make an AccessClient attribute from
							// both RDP and ICA_30 client
							// types if the client type list
							// contains both.

							if ( source.getClientTypeList().contains(ClientType.ICA_30))
							{
								appOrDoc.appendAttributeValue("Obrotro.MPS.AccessClient", ClientType.ICA_30);
							}
							if (source.getClientTypeList().contains(ClientType.RDP))
							{
								appOrDoc.appendAttributeValue("Obrotro.MPS.AccessClient", ClientType.RDP);
							}
						}
						// in RADE case only RADE client type is counted
						else if (ClientType.RADE == curClient)
						{
							if (source.getClientTypeList().contains(ClientType.RADE))
							{
								appOrDoc.appendAttributeValue("Obrotro.MPS.AccessClient", ClientType.RADE);
							}
						}
					}
				}
		
				if (app.getSettings().getRadeInitialApp() != null)
				{
					appOrDoc.setAttribute("Obrotro.MPS.RadeInitialApp", app.getRadeInitialApp());
				}

				if (app.getSettings().getRadeExtraCmdLine() != null)
				{
					appOrDoc.setAttribute("Obrotro.MPS.RadeExtraCmdLine", app.getRadeExtraCmdLine());
				}
				
				// A missing offline mode is stored as "none", so this attribute is always set.
				if (app.getRadeOfflineMode() == null)
				{
					// "none" is default
					appOrDoc.setAttribute("Obrotro.MPS.RadeOfflineMode", "none");
				}
				else
				{
					appOrDoc.setAttribute("Obrotro.MPS.RadeOfflineMode", app.getRadeOfflineMode());
				}
				
				StreamingLicenseType radeLicense = StreamingLicenseType.fromString(app.getRadeLicenseType());
				// ONLINE is default
				if (radeLicense == null)
				{
					appOrDoc.setAttribute("Obrotro.MPS.RadeLicenseType", StreamingLicenseType.ONLINE);
				}
				else
				{
					appOrDoc.setAttribute("Obrotro.MPS.RadeLicenseType", radeLicense);
				}

				if (app.getSettings().getRadeRunSaferLevel() != null)
				{
					appOrDoc.setAttribute("Obrotro.MPS.RadeRunSaferLevel", app.getRadeRunSaferLevel());
				}
					
				appOrDoc.setAttribute("Obrotro.MPS.AppIsDesktop", new java.lang.Boolean(app.getAppIsDesktop()));

				// DesktopCanPowerOff
				if (app.getPermissions() != null && app.getPermissions().contains("machine-poweroff"))
				{
					appOrDoc.setAttribute("Obrotro.MPS.DesktopCanPowerOff", new java.lang.Boolean(true));
					appOrDoc.setBehavior("Obrotro.MPS.DesktopControl", new MPSDesktopControlImpl(source, appOrDoc));
				}
				
				// collect cookies for ICA client here
				addCookies(app, appOrDoc);

				// set launch behavior
				appOrDoc.setBehavior("Obrotro.MPS.Launch", new MPSLaunchImpl(source, appOrDoc));
			}
			
			// add the resource to the rest of the resources
			resources.add(appOrDoc);
		}
		
		
		/// <summary>
		/// Walks from the given folder up to the root, creating each folder once and keyed by its
		/// path string.
		/// </summary>
		private void  populateFolders(java.util.HashMap folders, java.util.ArrayList resources, FolderPath folder, bool hasDesktop)
		{

			// guarantees that the top-most folder will always be there
			if (folder == null)
			{
				return ;
			}
			
			// if the folder already exists and exists
			// in the folders hashtable, don't create it
			if (folders.containsKey(folder.ToString()))
			{
				// The desktop flag is only ever raised on existing folders, never cleared, so one
				// desktop anywhere below marks every ancestor.
				if (hasDesktop)
				{

					// since the content of the folders hash is resources, this should never fail
					// update the Obrotro.MPS.FolderHasDesktop setting
					Resource d = ((Resource) folders.get(folder.ToString()));
					d.setAttribute("Obrotro.MPS.FolderHasDesktop", new java.lang.Boolean(hasDesktop));
				}
			}
			else
			{
				Resource f = new ResourceImpl();

				// set the resource type
				f.setAttribute("Obrotro.ResourceType", "Obrotro.Folder");

				// set the id
				System.String id = NamespacePrefix.FOLDER;
				id += folder.ToString();
				f.setAttribute("Obrotro.Id", id);

				// set the display path
				f.setAttribute("Obrotro.DisplayPath", folder.getParentPath());

				// set the displayName
				f.setAttribute("Obrotro.DisplayName", folder.getName());
			
				// assing an empty icon
				f.setAttribute("Obrotro.DisplayIcon", new com.obrotro.wing.Icon4Bpp(new sbyte[0], 32));
				                              
				// set the name of source
				f.setAttribute("Obrotro.NameOfSource", source.getName());
				
				// indicate if a sub-folder has a published desktop
				// this flag should never be true because it is only valid 
				// when the folder in question contains at least one 
				// resource which is a desktop
				f.setAttribute("Obrotro.MPS.FolderHasDesktop", new java.lang.Boolean(hasDesktop));
 
				// add the folder OBJECT to the hash
				folders.put(folder.ToString(), f);

				// add the actual resource to the resource list
				resources.add(f);
			}
			
			// move ahead to the parent
			populateFolders(folders, resources, folder.getParent(), hasDesktop);
		}
		
		
		private void  addDisplaySizeAttribute(com.obrotro.wing.core.xmlclient.types.App app, Resource r)
		{
			// here, we need to determine if the window size
			// is pixel or percent based, and add the correct binding
			System.String windowType = app.getWindowType();
			AppDisplaySize size = null;

			if (windowType != null)
			{
				if (windowType.Equals("pixels"))
				{
					// Pixel sizes take width and height; percent takes only the percentage; other
					// window types leave the size unset.
					size = AppDisplaySize.fromPixels((long) app.getWindowWidth(), (long) app.getWindowHeight());
				}
				else if (windowType.Equals("percent"))
				{
					size = AppDisplaySize.fromPercentage((int) app.getWindowPercentage());
				}
				else if (windowType.Equals("fullscreen"))
				{
					size = AppDisplaySize.fromFullScreen();
				}
				else if (windowType.Equals("seamless"))
				{
					size = AppDisplaySize.fromSeamless();
				}
			}
			
			if (size != null)
			{
				r.setAttribute("Obrotro.MPS.AppDisplaySize", size);
			}
		}
		
		
		private void  addColorDepthAttribute(com.obrotro.wing.core.xmlclient.types.App app, Resource r)
		{
			ColorDepth appColorDepth = null;
			
			// Only the codes 1, 2, 4 and 8 map to a colour depth; any other value leaves the
			// attribute unset.
			switch (app.getColorDepth())
			{
				
				case 1: 
					appColorDepth = ColorDepth.COLOR_16;
					break;
				
				case 2: 
					appColorDepth = ColorDepth.COLOR_256;
					break;
				
				case 4: 
					appColorDepth = ColorDepth.COLOR_HIGH;
					break;
				
				case 8: 
					appColorDepth = ColorDepth.COLOR_TRUE;
					break;
				}
			
			if (appColorDepth != null)
			{
				r.setAttribute("Obrotro.MPS.ColorDepth", appColorDepth);
			}
		}
		
		
		private void  addCookies(com.obrotro.wing.core.xmlclient.types.App app, Resource r)
		{
			// collect cookies from the XML response and add them to the object
			NameValueTargetTriplet[] nvt = app.getClientCookies();
			if (nvt != null)
			{
				// Each name/value/target triple becomes one cookie in the same order; a null list
				// sets no attribute.
				ClientCookie[] cookies = new ClientCookie[nvt.Length];
				for (int loop = 0; loop < nvt.Length; loop++)
				{
					cookies[loop] = new ClientCookie(nvt[loop].getName(), nvt[loop].getValue(), nvt[loop].getTarget());
				}
				r.setAttribute("Obrotro.MPS.Cookies", cookies);
			}
		}
		
		
		private void  addAudioQualityAttribute(com.obrotro.wing.core.xmlclient.types.App app, Resource r)
		{
			// set the audio quality
			System.String audioQuality = app.getSoundType();
			AudioQuality quality = null;
			
			// basic is the highest quality supported, so if that's
			// not what the app requires, set it as off so that it can
			// later be overridden by things like the default enum
			if (audioQuality != null && !audioQuality.Equals("basic"))
			{
				quality = AudioQuality.OFF;
				r.setAttribute("Obrotro.MPS.AudioQuality", quality);
			}
		}
		
		
		private void  addEncryptionAttribute(com.obrotro.wing.core.xmlclient.types.App app, Resource r)
		{
			System.String levelAsString = app.getEncryptionLevel();
			EncryptionLevel level = null;
			
			if (levelAsString != null && levelAsString.Equals("basic"))
			{
				level = EncryptionLevel.BASIC;
			}
			// This is a separate if rather than an else-if, but "basic" matches none of the later
			// strings, so BASIC stays set.
			if (levelAsString != null && levelAsString.Equals("rc5-login"))
			{
				level = EncryptionLevel.RC5_LOGIN;
			}
			else if (levelAsString != null && levelAsString.Equals("rc5-40"))
			{
				level = EncryptionLevel.RC5_40;
			}
			else if (levelAsString != null && levelAsString.Equals("rc5-56"))
			{
				level = EncryptionLevel.RC5_56;
			}
			else if (levelAsString != null && levelAsString.Equals("rc5-128"))
			{
				level = EncryptionLevel.RC5_128;
			}
 
			if (level != null)
			{
				r.setAttribute("Obrotro.MPS.Encryption", level);
			}
		}
		
		
		private void  addFileTypeAttributes(com.obrotro.wing.core.xmlclient.types.App app, Resource r)
		{
			FileType[] types = app.getFileTypes();

			if (types != null)
			{
				r.setAttributeValues("Obrotro.MPS.PlaysFileType", types);

				// produce a list of supported file extensions
				// first collect extensions and MIME types in
				// arrays, then extract the relevant data and
				// add to the object
				System.Collections.ArrayList allMIMETypes = new System.Collections.ArrayList();
				System.Collections.ArrayList allExtensions = new System.Collections.ArrayList();
				for (int i = 0; i < types.Length; i++)
				{
					// append MIME types
					System.String[] mimes = types[i].getSupportedMIMETypes();
					if (mimes != null)
					{
                        for (int j = 0; j < mimes.Length; j++)
                        {
                            allMIMETypes.Add(mimes[j]);
                        }
					}

					// and file extensions
					System.String[] extensions = types[i].getSupportedExtensions();
					if (extensions != null)
					{
						for (int j = 0; j < extensions.Length; j++)
						{
							// Extensions are upper-cased; MIME types are kept as given; duplicates
							// from several file types are kept.
							allExtensions.Add(extensions[j].ToUpper());
						}
					}
				}
				// The extension and MIME attributes are only set when at least one value was
				// found.
				if (allExtensions.Count > 0)
				{
					r.setAttributeValues("Obrotro.MPS.PlaysFileExtension", (System.Object[]) allExtensions.ToArray());
				}
				if (allMIMETypes.Count > 0)
				{
					r.setAttributeValues("Obrotro.MPS.PlaysMIMEType", (System.Object[]) allMIMETypes.ToArray());
				}
			}
		}
		
		
		/// <exception cref="SourceIOException">if there is an error building this resource
		/// </exception>
		public Resource buildSessionControlResource()
		{
			
			Resource r = new ResourceImpl();
			
			//  set the resource type
			r.setAttribute("Obrotro.ResourceType", "Obrotro.MPS.CurrentSessions");
			
			// set the resource id
			System.String id = com.obrotro.wing.core.mpssource.MPSNamespacePrefix.CURRENT_SESSIONS;
			id += source.getName();
			r.setAttribute("Obrotro.Id", id);
			
			// set the resource name
			r.setAttribute("Obrotro.NameOfSource", source.getName());
			
			// set the behavior
			r.setBehavior("Obrotro.MPS.SessionControl", new MPSSessionControlImpl(source));
			
			return r;
		}
	}
}
