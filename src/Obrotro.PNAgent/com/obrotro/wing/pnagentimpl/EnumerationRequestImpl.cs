/*
 * Turns an application-enumeration request into a filtered list of the resources the caller may
 * see. The constructor resolves and verifies the access token, builds the request and core
 * contexts, and records the client name and address. It also converts the request's client types,
 * detail names, icon specs and application names into fields. getAllResources queries the provider
 * for all visible resources and keeps each one only if it passes two filters: application name and
 * client type. Resources that pass are pruned in place, first of unrequested attributes and then
 * of unwanted icons, and are added to a sorted node that produces the returned array.
 */
using System;
using System.Collections;
using com.obrotro.authentication.tokens;
using com.obrotro.wing;
using com.obrotro.wing.core;
using com.obrotro.wing.facadesupport;
using com.obrotro.wing.pnagent;
using com.obrotro.wing.types;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;
using com.obrotro.xml;
using com.obrotro.xml.NFuseProtocol;
using com.obrotro.xml.rt;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.lang;
using java.util;



namespace com.obrotro.wing.pnagentimpl
{
	/// <summary>PNAgent request facade for BaseEnum (enumeration) requests.</summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/wing/pnagent/EnumerationRequest;")]
	[com.ms.vjsharp.cor.JavaFlags(32)]
	public class EnumerationRequestImpl : com.obrotro.wing.pnagent.EnumerationRequest
	{
		/// <summary>
		/// Provider queried by getAllResources.
		/// </summary>
		private com.obrotro.wing.core.Provider engine;
		
		/// <summary>Context object built for enumeration</summary>
		private com.obrotro.wing.pnagent.RequestContext requestContext;
		
		/// <summary>original context</summary>
		private com.obrotro.wing.core.Context coreContext;
		
		/// <summary>list of requested detail attributes</summary>
		private System.String[] desiredDetails;
		
		/// <summary>list of requested client types</summary>
		private java.util.List clientTypes;
		
		/// <summary>are delivered data wanted?</summary>
		private bool wantContent;
		
		/// <summary>List of required Icon formats</summary>
		private com.obrotro.xml.NFuseProtocol.DesiredIconData[] desiredIconDataArray;
		
		/// <summary>List of apps to enumerate</summary>
		private System.String[] appsToRetrieve;
		
		
		/// <summary>Create from an XML Request object.</summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wing/AccessTokenInvalidException;")]
		public EnumerationRequestImpl(PNAgentServiceImpl service, com.obrotro.authentication.tokens.AccessToken overrideToken, com.obrotro.xml.NFuseProtocol.RequestAppData requestAppData, StaticEnvironmentAdaptor env, com.obrotro.wing.core.Provider engine, com.obrotro.wing.core.Source[] farms, java.util.Map properties)
		{
			// filterOnClientTypes looks up each resource's access-client values in this list with
			// contains.
			clientTypes = new java.util.ArrayList(5);
			wantContent = false;
			// service may be null, which skips token verification; the properties map is not
			// checked.
			if (requestAppData == null || env == null || engine == null || farms == null)
			{
				throw new java.lang.IllegalArgumentException("EnumerationRequestImpl cannot take a null parameter");
			}
			this.engine = engine;
			//  First, extract an AccessToken from request (override if necessary)
			com.obrotro.authentication.tokens.AccessToken token;
			// Same token choice as the power-off request: override first, then request
			// credentials, otherwise rejection.
			if (overrideToken != null)
			{
				token = overrideToken;
			}
			else if (requestAppData.Credentials != null)
			{
				token = com.obrotro.wing.core.xmlclient.util.AccessTokenConverter.credentialsToAccessToken(requestAppData.Credentials);
			}
			else
			{
				throw new java.lang.IllegalArgumentException("AccessToken must not be null");
			}
			//  Verify the user, if verification will be performed.
			if (service != null)
			{
				service.verifyAccessToken(token);
			}
			requestContext = new com.obrotro.wing.pnagentimpl.RequestContextImpl(token, farms);
			System.String clientName = requestAppData.ClientName;
			// An empty or missing client name leaves the device's current name untouched.
			if (clientName != null && !com.ms.vjsharp.lang.StringImpl.equals(clientName, ""))
			{
				requestContext.getClientDevice().setClientName(clientName);
			}
			// The address is applied only if its text passes Strings.isValidString, with
			// hexadecimal digits, colon and period as the permitted characters; otherwise it is
			// ignored.
			if (requestAppData.ClientAddress != null && com.obrotro.wing.util.Strings.isValidString(requestAppData.ClientAddress.content, false, false, false, "0123456789abcdefABCDEF:."))
			{
				com.obrotro.wing.types.Address addr = com.obrotro.wing.facadesupport.Support.nfuseClientAddressToAddress(requestAppData.ClientAddress);
				requestContext.getClientDevice().setSuppliedAddress(addr);
			}
			// A fresh AccessPrefsImpl is used for the core context, not the preferences held by
			// the request context.
			AccessPrefs accessPrefs = new com.obrotro.wing.facadesupport.AccessPrefsImpl();
			coreContext = new com.obrotro.wing.pnagentimpl.PNACoreContextImpl(requestContext.getActiveFarms(), requestContext.getClientDevice(), accessPrefs);
			desiredDetails = requestAppData.DesiredDetails;
			// Each entry is matched exactly. "content" enables documents only. "all" enables
			// documents and adds ICA_30 and RADE. Any other name goes through
			// ClientType.fromString and is dropped if that yields null. Repeated entries can add a
			// type twice, which does no harm because the list is only searched.
			for (int i = 0; i < requestAppData.ClientType.Length; i++)
			{
				if (com.ms.vjsharp.lang.StringImpl.equals("content", requestAppData.ClientType[i]))
				{
					wantContent = true;
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals("all", requestAppData.ClientType[i]))
				{
					// "all" means ALL apps, not ALL client types.
					wantContent = true;
					clientTypes.add(com.obrotro.wing.types.ClientType.ICA_30);
					clientTypes.add(com.obrotro.wing.types.ClientType.RADE);
				}
				else
				{
					com.obrotro.wing.types.ClientType type = com.obrotro.wing.types.ClientType.fromString(requestAppData.ClientType[i]);
					if (type != null)
					{
						clientTypes.add(type);
					}
				}
			}
			//  Add the icon information
			desiredIconDataArray = requestAppData.DesiredIconData;
			// An absent icon list becomes empty, so filterIconData needs no null check; with no
			// specs, every icon is dropped from each resource.
			if (desiredIconDataArray == null)
			{
				desiredIconDataArray = new com.obrotro.xml.NFuseProtocol.DesiredIconData[0];
			}
			appsToRetrieve = requestAppData.AppName;
			// An empty list means no name filter, and filterOnAppNames then keeps every resource.
			if (appsToRetrieve == null)
			{
				appsToRetrieve = new System.String[0];
			}
		}
		
		
		/// <summary>Get the RequestContext for the this Enumeration</summary>
		public virtual com.obrotro.wing.pnagent.RequestContext getContext()
		{
			return requestContext;
		}
		
		
		/// <returns>a list of all the resources that the caller can see</returns>
		/// <exception cref="com.obrotro.wing.AccessTokenException">access token has expired</exception>
		/// <exception cref="com.obrotro.wing.ResourceUnavailableException">if there is a failure below
		/// the webPNProvider</exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
		public virtual com.obrotro.wing.webpn.ResourceInfo[] getAllResources()
		{
			// The query covers every resource visible to the caller; all narrowing happens
			// afterwards in this method.
			com.obrotro.wing.core.Query query = com.obrotro.wing.facadesupport.Support.buildAllVisibleResourcesQuery();
			com.obrotro.wing.core.Resource[] res = null;
			try
			{
				com.obrotro.wing.core.QueryResult result = engine.findResources(query, coreContext);
				res = result.getResources();
			}
			catch (com.obrotro.wing.SourceIOException e)
			{
				// The failure is traced only when the Launch trace category is enabled, and is
				// then rethrown with no resource name.
				if (com.obrotro.wi.util.Trace.enabled("Launch"))
				{
					com.obrotro.wi.util.Trace.trace(this, "getAllResources - failed to find all resources", e);
				}
				throw new ResourceUnavailableException("Failure looking for resources", (System.String)null, e);
			}
			com.obrotro.wing.facadesupport.SortedResourceInfoNode result2 = new com.obrotro.wing.facadesupport.SortedResourceInfoNode();
			for (int i = 0; i < res.Length; i++)
			{
				com.obrotro.wing.core.Resource resource = res[i];
				// Both filters must pass; the client-type filter is not evaluated when the name
				// filter fails.
				if (filterOnAppNames(resource) && filterOnClientTypes(resource))
				{
					// Pruning edits the provider's resource objects in place. Attributes go first;
					// that step always keeps MultiImageIcon, so the icon filter can then narrow
					// it.
					filterAttributes(resource);
					filterIconData(resource);
					// The sorted node, not the provider's result order, decides the order of the
					// returned array.
					result2.addResourceInfo(com.obrotro.wing.facadesupport.Support.makeInfoObject(resource));
				}
			}
			com.obrotro.wing.webpn.ResourceInfo[] resourceInfoArray = result2.getAllResourcesAsArray();
			return resourceInfoArray;
		}
		
		
		/// <summary>Boolean to determine if this resource is in the wanted apps</summary>
		/// <param name="res">resource to look at</param>
		/// <returns>wether to keep resource</returns>
		private bool filterOnAppNames(com.obrotro.wing.core.Resource res)
		{
			bool retVal = false;
			// Requested names take two forms. "app" must match Obrotro.IdAtSource alone, while
			// "farm:app" must match both IdAtSource and NameOfSource.
			System.String idAtSource = res.getAttributeString("Obrotro.IdAtSource");
			System.String nameOfSource = res.getAttributeString("Obrotro.NameOfSource");
			if (appsToRetrieve.Length == 0)
			{
				retVal = true;
			}
			else
			{
				for (int i = 0; i < appsToRetrieve.Length; i++)
				{
					// Null entries are skipped, so a list holding only nulls matches nothing.
					if (appsToRetrieve[i] == null)
					{
						continue;
					}
					// Split at the first colon. Example: "Farm1:Notepad" gives index 5, wantedFarm
					// "Farm1" and wantedApp "Notepad"; "A:B:C" gives farm "A" and app "B:C".
					int index = com.ms.vjsharp.lang.StringImpl.indexOf(appsToRetrieve[i], ':');
					if (index < 0)
					{
						retVal = com.ms.vjsharp.lang.StringImpl.equals(appsToRetrieve[i], idAtSource);
					}
					else
					{
						System.String wantedApp = com.ms.vjsharp.lang.StringImpl.substring(appsToRetrieve[i], index + 1, com.ms.vjsharp.lang.StringImpl.length(appsToRetrieve[i]));
						System.String wantedFarm = com.ms.vjsharp.lang.StringImpl.substring(appsToRetrieve[i], 0, index);
						retVal = com.ms.vjsharp.lang.StringImpl.equals(wantedApp, idAtSource) && com.ms.vjsharp.lang.StringImpl.equals(wantedFarm, nameOfSource) == true ? true : false;
					}
					// Stop at the first match; if no entry matches, retVal ends false.
					if (retVal)
					{
						break;
					}
				}
			}
			return retVal;
		}
		
		
		/// <summary>Decide if we wants this resource or not.</summary>
		/// <param name="res">resource to look at</param>
		/// <returns>true if resource should be sent this client type</returns>
		private bool filterOnClientTypes(com.obrotro.wing.core.Resource res)
		{
			// Documents depend only on wantContent. Applications and desktops need at least one
			// Obrotro.MPS.AccessClient value found in clientTypes. Any other resource type is
			// dropped.
			System.String resourceType = res.getAttributeString("Obrotro.ResourceType");
			if (com.ms.vjsharp.lang.StringImpl.equals("Obrotro.MPS.Document", resourceType))
			{
				// item must serve contents to be returned
				return wantContent;
			}
			else if (com.ms.vjsharp.lang.StringImpl.equals("Obrotro.MPS.Application", resourceType) || com.ms.vjsharp.lang.StringImpl.equals("Obrotro.MPS.Desktop", resourceType))
			{
				// item must be launchable by listed access clients to be returned
				object[] clients = res.getAttributeValues("Obrotro.MPS.AccessClient");
				// A resource with no access-client values, or none that match, falls through to
				// false.
				if (clients != null)
				{
					for (int j = 0; j < clients.Length; j++)
					{
						if (clientTypes.contains(clients[j]))
						{
							return true;
						}
					}
				}
			}
			else
			{ // item of some other resource type -- toss it
				return false;
			}
			return false;
		}

		/// <summary>Remove unwanted attributes from the resource</summary>
		private void  filterAttributes(com.obrotro.wing.core.Resource resource)
		{
			// allBuiltin is the keep set. unwantedOptional lists attributes removed in the "all"
			// case, where everything else is kept.
			java.util.Set allBuiltin = new java.util.HashSet(10);
			java.util.Set unwantedOptional = new java.util.HashSet(10);
			bool allWanted = false;
			// These attributes we always transfer
			allBuiltin.add("Obrotro.Id");
			allBuiltin.add("Obrotro.DisplayName");
			allBuiltin.add("Obrotro.Description");
			allBuiltin.add("Obrotro.NameOfSource");
			allBuiltin.add("Obrotro.IdAtSource");
			allBuiltin.add("Obrotro.ResourceType");
			allBuiltin.add("Obrotro.MPS.AccessClient");
			allBuiltin.add("Obrotro.Enabled");
			allBuiltin.add("Obrotro.MPS.SequenceNumber");
			allBuiltin.add("Obrotro.MPS.ServerType");
			allBuiltin.add("Obrotro.MultiImageIcon");	// Keep the MultiIcons, drop others later
			// step 1: scan the desiredDetails and add filters as needed
			if (desiredDetails != null)
			{
				for (int i = 0; i < desiredDetails.Length; i++)
				{
					System.String item = desiredDetails[i];
					if (item == null)
					{
						continue;
					}
					
					// Detail names are compared ignoring case, and unknown names are skipped; each
					// known name widens the keep set.
					if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase("icon", item))
					{
						allBuiltin.add("Obrotro.DisplayIcon");
					}
					else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase("file-type", item))
					{
						allBuiltin.add("Obrotro.MPS.PlaysFileExtension");
						allBuiltin.add("Obrotro.MPS.PlaysFileType");
						allBuiltin.add("Obrotro.MPS.PlaysMIMEType");
					}
					else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase("defaults", item))
					{
						allBuiltin.add("Obrotro.DisplayPath");
						allBuiltin.add("Obrotro.MPS.ShowOnDesktop");
						allBuiltin.add("Obrotro.MPS.StartMenu.Show");
						allBuiltin.add("Obrotro.MPS.StartMenu.Root");
						allBuiltin.add("Obrotro.MPS.StartMenu.Path");
						allBuiltin.add("Obrotro.MPS.RemoteAccessEnabled");
						allBuiltin.add("Obrotro.MPS.HostId");
						allBuiltin.add("Obrotro.MPS.HostId.Type");
						allBuiltin.add("Obrotro.MPS.SessionId");
						allBuiltin.add("Obrotro.MPS.Cookies");
						allBuiltin.add("Obrotro.AccessURL");
						allBuiltin.add("Obrotro.MPS.AppDisplaySize");
						allBuiltin.add("Obrotro.MPS.ColorDepth");
						allBuiltin.add("Obrotro.MPS.AudioQuality");
						allBuiltin.add("Obrotro.MPS.Encryption");
						allBuiltin.add("Obrotro.MPS.PublisherName");
						allBuiltin.add("Obrotro.MPS.SSLEnabled");
						allBuiltin.add("Obrotro.MPS.SessionState");
						allBuiltin.add("Obrotro.MPS.RadeInitialApp");
						allBuiltin.add("Obrotro.MPS.RadeExtraCmdLine");
						allBuiltin.add("Obrotro.MPS.RadeRunSaferLevel");
					}
					else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase("rade-offline-mode", item))
					{
						allBuiltin.add("Obrotro.MPS.RadeOfflineMode");
						allBuiltin.add("Obrotro.MPS.RadeLicenseType");
					}
					else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase("icon-info", item))
					{
						allBuiltin.add("Obrotro.MultiImageIconInfo");
					}
					else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase("permissions", item))
					{
						allBuiltin.add("Obrotro.MPS.DesktopCanPowerOff");
					}
					else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase("all", item))
					{
						// The subtraction below runs only after the whole loop, so an optional
						// detail named alongside "all" is still kept. Example: {"all",
						// "permissions"} keeps every attribute except RadeOfflineMode,
						// RadeLicenseType and MultiImageIconInfo.
						allWanted = true;
						// when 'all' is present not other items are considered.
						unwantedOptional.add("Obrotro.MPS.RadeOfflineMode");
						unwantedOptional.add("Obrotro.MPS.RadeLicenseType");
						unwantedOptional.add("Obrotro.MultiImageIconInfo");
						unwantedOptional.add("Obrotro.MPS.DesktopCanPowerOff");
					}
				}
			}
			// step 2: scan all attributes and remove any not in desiredDetails
			java.util.List attributesToRemove = new java.util.ArrayList();
			// Without "all", every attribute outside the keep set is queued for removal; with null
			// desiredDetails only the fixed built-ins survive.
			if (!allWanted)
			{
				java.util.Iterator names = resource.getAttributeNames();
				while (names.hasNext())
				{
					System.String name = (System.String)names.next();
					if (!allBuiltin.contains(name))
					{
						attributesToRemove.add(name);	// defer to avoid concurrent modification
					}
				}
			}
			// step 3: get the wanted set then scan again to remove all unwanted optional attributes
			unwantedOptional.removeAll(allBuiltin);
			attributesToRemove.addAll(unwantedOptional);
			java.util.Iterator i2 = attributesToRemove.iterator();
			while (i2.hasNext())
			{
				resource.removeAttribute((System.String)i2.next());
			}
		}
		
		/// <summary>Keep only the Icons we want.</summary>
		/// <param name="resource"> the resource to consider, updated in place.</param>
		private void  filterIconData(com.obrotro.wing.core.Resource resource)
		{
			// An icon is kept if it matches at least one requested spec. A blank or missing size,
			// bpp or format acts as a wildcard, and a given format must be "raw".
			object[] values = resource.getAttributeValues("Obrotro.MultiImageIcon");
			java.util.ArrayList wantedIcons = new java.util.ArrayList(5);
			if (values != null)
			{
				for (int i = 0; i < values.Length; i++)
				{
					Icon icon = (Icon) values[i];
					for (int j = 0; j < desiredIconDataArray.Length; j++)
					{
						DesiredIconData wanted = desiredIconDataArray[j];
						// size and bpp are parsed with Integer.parseInt, so a non-numeric value
						// throws NumberFormatException. Example: spec size "32", bpp empty, format
						// "raw" keeps a 32-pixel icon of any colour depth and skips a 16-pixel
						// one.
						if ((wanted.size != null && com.ms.vjsharp.lang.StringImpl.length(wanted.size) != 0) && java.lang.Integer.parseInt(wanted.size) != icon.getSize())
						{
							continue;
						}
						if ((wanted.bpp != null && com.ms.vjsharp.lang.StringImpl.length(wanted.bpp) != 0) && java.lang.Integer.parseInt(wanted.bpp) != icon.getColorDepth())
						{
							continue;
						}
						if ((wanted.format != null && com.ms.vjsharp.lang.StringImpl.length(wanted.format) != 0) && !com.ms.vjsharp.lang.StringImpl.equals("raw", wanted.format))
						{
							continue;
						}
						// else add the wanted icon
						wantedIcons.add(icon);
						// Stopping at the first matching spec adds each icon at most once.
						break;
					}
				}
			}
			// The attribute is written back with only the matching icons, as an empty array when
			// none match.
			resource.setAttributeValues("Obrotro.MultiImageIcon", (System.Object[]) wantedIcons.toArray());
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
