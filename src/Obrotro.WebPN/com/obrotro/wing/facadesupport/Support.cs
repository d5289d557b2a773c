using com.obrotro.wing.config;
using com.obrotro.wing.core;
using com.obrotro.wing.platform;
using com.obrotro.wing.types;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;
using PC = com.obrotro.xml.WINGProviderChainConfig;

namespace com.obrotro.wing.facadesupport
{
	/// <summary>
	/// What the facades (WebPN, PNAgent) share: building the engine from the provider-chain
	/// document, the queries they ask it, and turning its resources and launches into what the
	/// pages and clients use.
	/// </summary>
	public sealed class Support
	{
		/// <summary>
		/// The engine's top provider and the sources (one per farm, in the farms' order) below it.
		/// </summary>
		public sealed class BuildEngineRetVal
		{
			public Provider engine;
			public Source[] sources;

			public BuildEngineRetVal(Provider engine, Source[] sources)
			{
				this.engine = engine;
				this.sources = sources;
			}
		}

		/// <summary>
		/// The sourceType of the document's sources that stand for the farms: one is built for
		/// each MPSFarmConfig.
		/// </summary>
		private const string SOURCE_TYPE_MPS = "MPS";

		private Support()
		{
		}

		/// <summary>
		/// Builds the engine the provider-chain document describes. For each farm, each source
		/// of the document is made by its factory with its parameters and "MPSFarmConfig" (the
		/// farm's settings), then wrapped in its transformer chains, each chain's transformers
		/// in the document's order from the source outwards; the aggregator is made over the
		/// farms (the first farm first) and wrapped in its chains, then in the global chains.
		/// A factory gets the parameters the document gives it over the map for its level
		/// (mpsSourceParams for sources and their chains, aggregatorParams for the aggregator and
		/// its chains, globalParams for the global chains), any of which may be null.
		/// </summary>
		/// <exception cref="ConfigurationException">if the document names a class, chain or
		/// source type that cannot be used</exception>
		public static BuildEngineRetVal buildEngine(Configuration config, StaticEnvironmentAdaptor env, ProviderChainBuilder pcb, java.util.Map aggregatorParams, java.util.Map mpsSourceParams, java.util.Map globalParams)
		{
			GlobalConfiguration globalConfig = config.getGlobalConfig();
			PC.ProviderChainGroup group = pcb.getProviderChainGroup();
			PC.Source[] sourceDefs = group.Source == null ? new PC.Source[0] : group.Source;
			java.util.ArrayList sources = new java.util.ArrayList();
			java.util.ArrayList farms = new java.util.ArrayList();
			java.util.Iterator it = config.getMPSFarmConfigs().iterator();
			while (it.hasNext())
			{
				MPSFarmConfig farmConfig = (MPSFarmConfig) it.next();
				foreach (PC.Source sourceDef in sourceDefs)
				{
					if (!SOURCE_TYPE_MPS.Equals(sourceDef.sourceType))
					{
						throw configError("Unknown source type " + sourceDef.sourceType);
					}
					java.util.Map sourceParams = mergeParams(mpsSourceParams, sourceDef.Parameter);
					sourceParams.put("MPSFarmConfig", farmConfig);
					Source source = ((SourceFactory) newFactory(sourceDef.factory)).createSource(env, globalConfig, sourceParams);
					sources.add(source);
					farms.add(applyChains(source, sourceDef.TransformerChainRef, pcb, env, globalConfig, sourceParams));
				}
			}
			PC.Aggregator aggregatorDef = group.Aggregator;
			if (aggregatorDef == null)
			{
				throw configError("The provider chain configuration names no aggregator");
			}
			java.util.Map aggParams = mergeParams(aggregatorParams, aggregatorDef.Parameter);
			Provider engine = ((AggregatorFactory) newFactory(aggregatorDef.factory)).createAggregator(env, (Provider[]) farms.toArray(new Provider[farms.size()]), globalConfig, aggParams);
			engine = applyChains(engine, aggregatorDef.TransformerChainRef, pcb, env, globalConfig, aggParams);
			if (group.GlobalTransformers != null)
			{
				engine = applyChains(engine, group.GlobalTransformers.TransformerChainRef, pcb, env, globalConfig, mergeParams(globalParams, null));
			}
			return new BuildEngineRetVal(engine, (Source[]) sources.toArray(new Source[sources.size()]));
		}

		/// <summary>
		/// Wraps provider in the transformers of the named chains, in order.
		/// </summary>
		private static Provider applyChains(Provider provider, string[] chainIds, ProviderChainBuilder pcb, StaticEnvironmentAdaptor env, GlobalConfiguration globalConfig, java.util.Map levelParams)
		{
			for (int i = 0; chainIds != null && i < chainIds.Length; i++)
			{
				PC.TransformerChain chain = pcb.getTransformerChain(chainIds[i]);
				if (chain == null)
				{
					throw configError("Unknown transformer chain " + chainIds[i]);
				}
				for (int j = 0; chain.Transformer != null && j < chain.Transformer.Length; j++)
				{
					TransformerFactory factory = (TransformerFactory) newFactory(chain.Transformer[j].factory);
					provider = factory.createTransformer(env, provider, globalConfig, mergeParams(levelParams, chain.Transformer[j].Parameter));
				}
			}
			return provider;
		}

		/// <summary>
		/// A new map of the given parameters over a copy of the level's map.
		/// </summary>
		private static java.util.Map mergeParams(java.util.Map levelParams, PC.Parameter[] parameters)
		{
			java.util.Map result = levelParams == null ? new java.util.HashMap() : new java.util.HashMap(levelParams);
			for (int i = 0; parameters != null && i < parameters.Length; i++)
			{
				result.put(parameters[i].name, parameters[i].Value);
			}
			return result;
		}

		private static object newFactory(string className)
		{
			try
			{
				return Platform.loadClass(className).newInstance();
			}
			catch (java.lang.Exception e)
			{
				throw configError("Unable to create factory " + className + ": " + e.Message);
			}
		}

		private static ConfigurationException configError(string message)
		{
			return new ConfigurationException(new LocalizableString(message));
		}

		// ---- queries

		private static QueryRule typeRule(string resourceType)
		{
			return new QueryRule("Obrotro.ResourceType", QueryOperator.HAS_VALUE, resourceType);
		}

		/// <summary>
		/// Every application, desktop and document the user can see, in any folder.
		/// </summary>
		public static Query buildAllVisibleResourcesQuery()
		{
			Query query = new Query();
			query.addRule(typeRule("Obrotro.MPS.Application"));
			query.addRule(typeRule("Obrotro.MPS.Desktop"));
			query.addRule(typeRule("Obrotro.MPS.Document"));
			return query;
		}

		public static Query buildFolderContentQuery(string path)
		{
			return buildFolderContentQuery(path, null);
		}

		/// <summary>
		/// The resources directly in the folder, of the kinds the flags name (1 folders,
		/// 2 desktops, 4 applications, 8 documents); null flags name every kind.
		/// </summary>
		public static Query buildFolderContentQuery(string path, FolderResourceTypeFlags flags)
		{
			int kinds = flags == null ? 15 : flags.getValue();
			Query query = new Query();
			query.addRule(new QueryRule("Obrotro.DisplayPath", QueryOperator.HAS_VALUE, FolderPath.normalize(path)));
			if ((kinds & 1) != 0)
			{
				query.addRule(typeRule("Obrotro.Folder"));
			}
			if ((kinds & 2) != 0)
			{
				query.addRule(typeRule("Obrotro.MPS.Desktop"));
			}
			if ((kinds & 4) != 0)
			{
				query.addRule(typeRule("Obrotro.MPS.Application"));
			}
			if ((kinds & 8) != 0)
			{
				query.addRule(typeRule("Obrotro.MPS.Document"));
			}
			return query;
		}

		/// <summary>
		/// The folder named name in the folder parentPath (null with name "" for the root).
		/// </summary>
		public static Query buildFolderQuery(string parentPath, string name)
		{
			Query query = new Query();
			query.addRule(typeRule("Obrotro.Folder"));
			query.addRule(new QueryRule("Obrotro.Id", QueryOperator.HAS_VALUE, NamespacePrefix.FOLDER + new FolderPath(parentPath == null ? name : parentPath + "\\" + name)));
			return query;
		}

		/// <summary>
		/// The user's sessions that can be reconnected to: the disconnected ones, and the active
		/// ones too when includeActive is set.
		/// </summary>
		public static Query buildReconnectableSessionsQuery(bool includeActive)
		{
			Query query = new Query();
			query.addRule(typeRule("Obrotro.MPS.Session"));
			if (!includeActive)
			{
				query.addRule(new QueryRule("Obrotro.MPS.SessionState", QueryOperator.HAS_VALUE, "Disconnected"));
			}
			return query;
		}

		public static Query buildResourceIdQuery(string id)
		{
			Query query = new Query();
			query.addRule(new QueryRule("Obrotro.Id", QueryOperator.HAS_VALUE, id));
			return query;
		}

		/// <summary>
		/// The resources (one per farm) that disconnect and log off the user's sessions.
		/// </summary>
		public static Query buildSessionControlQuery()
		{
			Query query = new Query();
			query.addRule(typeRule("Obrotro.MPS.CurrentSessions"));
			return query;
		}

		/// <summary>
		/// The resource with the given id (the first, should sources share it).
		/// </summary>
		/// <exception cref="NoSuchResourceException">if no source has it</exception>
		public static Resource getCoreResource(string id, Provider engine, Context context)
		{
			return firstResource(engine.findResources(buildResourceIdQuery(id), context), id);
		}

		/// <summary>
		/// The application or desktop published as appName by the farm farmName (by any farm
		/// when farmName is null).
		/// </summary>
		/// <exception cref="NoSuchResourceException">if there is none</exception>
		public static Resource getCoreResource(string appName, string farmName, Provider engine, Context context)
		{
			Query query = new Query();
			query.addRule(typeRule("Obrotro.MPS.Application"));
			query.addRule(typeRule("Obrotro.MPS.Desktop"));
			query.addRule(new QueryRule("Obrotro.IdAtSource", QueryOperator.HAS_VALUE, appName));
			if (farmName != null)
			{
				query.addRule(new QueryRule("Obrotro.NameOfSource", QueryOperator.HAS_VALUE, farmName));
			}
			return firstResource(engine.findResources(query, context), farmName == null ? appName : farmName + ":" + appName);
		}

		private static Resource firstResource(QueryResult result, string name)
		{
			Resource[] found = result.getResources();
			if (found.Length == 0)
			{
				throw new NoSuchResourceException("No such resource", name);
			}
			return found[0];
		}

		/// <summary>
		/// A client agent's name of an application, "farm:app" or (with one farm) "app".
		/// </summary>
		public sealed class AppAndFarm
		{
			public string appName;
			public string farmName;
		}

		/// <summary>
		/// Splits "farm:app" at its first colon; a name without one has no farm.
		/// </summary>
		public static AppAndFarm extractAppAndFarm(string name)
		{
			AppAndFarm result = new AppAndFarm();
			int colon = name.IndexOf(':');
			result.appName = colon < 0 ? name : name.Substring(colon + 1);
			result.farmName = colon < 0 ? null : name.Substring(0, colon);
			return result;
		}

		// ---- client agent request values

		public static Address nfuseClientAddressToAddress(com.obrotro.xml.NFuseProtocol.ClientAddress address)
		{
			return new Address(address.content);
		}

		/// <summary>
		/// Whether the session types asked for include active sessions (else only the
		/// disconnected ones are wanted).
		/// </summary>
		public static bool nfuseSessionTypeToIncludeActive(string[] sessionTypes)
		{
			return sessionTypes != null && System.Array.Exists(sessionTypes, t => "active".Equals(t, System.StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// The window of a DisplaySize value: its Percent, its Dimension (Width, Height) or its
		/// Mode ("fullscreen" or "seamless"); null when it names none.
		/// </summary>
		public static AppDisplaySize pnaDisplaySizeToAppDisplaySize(com.obrotro.xml.PNAgentProtocol.DisplaySize size)
		{
			com.obrotro.xml.PNAgentProtocol.Value value = size == null ? null : size.Value;
			if (value == null)
			{
				return null;
			}
			if (value.Percent != null)
			{
				return AppDisplaySize.fromString(value.Percent.Trim() + "%");
			}
			if (value.Dimension != null)
			{
				return AppDisplaySize.fromString(value.Dimension.Width + "x" + value.Dimension.Height);
			}
			return AppDisplaySize.fromString(value.Mode);
		}

		public static bool pnaDisplaySizeToSeamlessFlag(com.obrotro.xml.PNAgentProtocol.DisplaySize size)
		{
			return size != null && size.Value != null && "seamless".Equals(size.Value.Mode, System.StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The sound of an Audio value: "off", "low", "medium" or "high"; null for none.
		/// </summary>
		public static AudioQuality pnaAudioToAudioQuality(com.obrotro.xml.PNAgentProtocol.Audio audio)
		{
			return audio == null ? null : AudioQuality.fromString(audio.Value);
		}

		/// <summary>
		/// The colours of a ColorDepth value: "16", "256", "high" or "true"; null for none.
		/// </summary>
		public static ColorDepth pnaColorDepthToColorDepth(com.obrotro.xml.PNAgentProtocol.ColorDepth depth)
		{
			foreach (ColorDepth d in new ColorDepth[] { ColorDepth.COLOR_16, ColorDepth.COLOR_256, ColorDepth.COLOR_HIGH, ColorDepth.COLOR_TRUE })
			{
				if (depth != null && d.ToString().Equals(depth.Value, System.StringComparison.OrdinalIgnoreCase))
				{
					return d;
				}
			}
			return null;
		}

		/// <summary>
		/// Where Windows keys go, from a TransparentKeyPassthrough value: "Local", "Remote" or
		/// "FullScreenOnly"; null for none.
		/// </summary>
		public static KeyPassthroughOption pnaKeyPassthroughToKeyPassthroughOption(com.obrotro.xml.PNAgentProtocol.TransparentKeyPassthrough passthrough)
		{
			return passthrough == null ? null : KeyPassthroughOption.fromString(passthrough.Value);
		}

		// ---- results

		/// <summary>
		/// The info of the resource's kind (its first "Obrotro.ResourceType").
		/// </summary>
		public static ResourceInfo makeInfoObject(Resource resource)
		{
			string type = resource.getAttributeString("Obrotro.ResourceType");
			if ("Obrotro.Folder".Equals(type))
			{
				return new FolderInfoImpl(resource);
			}
			if ("Obrotro.MPS.Application".Equals(type))
			{
				return new ApplicationInfoImpl(resource);
			}
			if ("Obrotro.MPS.Desktop".Equals(type))
			{
				return new DesktopInfoImpl(resource);
			}
			if ("Obrotro.MPS.Document".Equals(type))
			{
				return new DocumentInfoImpl(resource);
			}
			if ("Obrotro.MPS.Session".Equals(type))
			{
				return new SessionInfoImpl(resource);
			}
			return new ResourceInfoImpl(resource);
		}

		public static ResourceInfo[] makeInfoObjects(Resource[] resources)
		{
			ResourceInfo[] infos = new ResourceInfo[resources.Length];
			for (int i = 0; i < resources.Length; i++)
			{
				infos[i] = makeInfoObject(resources[i]);
			}
			return infos;
		}

		public static SearchStatus queryStatusToSearchStatus(QueryStatus status)
		{
			if (status == QueryStatus.PARTIAL_TEMPORARY)
			{
				return SearchStatus.PARTIAL_TEMP;
			}
			return status == QueryStatus.PARTIAL_PERSISTENT ? SearchStatus.PARTIAL_PERSISTENT : SearchStatus.OK;
		}

		// ---- launch files

		/// <summary>
		/// The .ica file of a remote launch; defaults and overrides (a site's templates) may be
		/// null.
		/// </summary>
		public static ICAFile convertToICAFile(AppLaunchInfo launchInfo, ICAFile defaults, ICAFile overrides)
		{
			return ICAFile.fromLaunchInfo(launchInfo, defaults, overrides);
		}

		/// <summary>
		/// The session sharing key of a launch file in a form that does not show the key (SHA-1,
		/// as hex), so launches with one key still share a session; null for no key.
		/// </summary>
		public static string getSessionSharingKeyHash(string sessionSharingKey)
		{
			return sessionSharingKey == null ? null : Strings.toSHA1Hex(sessionSharingKey);
		}

		/// <summary>
		/// The .rad file of a streamed launch.
		/// </summary>
		public static RADFile convertToRADFile(StreamedAppLaunchInfo launchInfo)
		{
			return RADFile.fromLaunchInfo(launchInfo);
		}
	}
}
