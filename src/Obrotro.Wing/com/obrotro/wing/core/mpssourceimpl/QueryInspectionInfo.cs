using System;
using com.obrotro.wing.core.mpssource;

namespace com.obrotro.wing.core.mpssourceimpl
{
    /// <summary>
    /// <p>
    /// Helper class that inspects the query for hints about what os what the
    /// mpssource may be able to exploit. Getter methods allow clients to
    /// ask for specific query features that are decoded. Some query features
    /// are prioritized where some must be exploited before another
    /// </p>
    /// </summary>
    public sealed class QueryInspectionInfo
    {
        /// <summary>
        /// private query rule constants.
        /// </summary>
        private static QueryRule sessionRule = new QueryRule("Obrotro.ResourceType", QueryOperator.HAS_VALUE, "Obrotro.MPS.Session");
        private static QueryRule sessionControlRule = new QueryRule("Obrotro.ResourceType", QueryOperator.HAS_VALUE, "Obrotro.MPS.CurrentSessions");
        private static QueryRule disconectedSessionRule = new QueryRule("Obrotro.MPS.SessionState", QueryOperator.HAS_VALUE, "Disconnected");
        private static QueryRule appRule = new QueryRule("Obrotro.ResourceType", QueryOperator.HAS_VALUE, "Obrotro.MPS.Application");
        private static QueryRule docRule = new QueryRule("Obrotro.ResourceType", QueryOperator.HAS_VALUE, "Obrotro.MPS.Document");
        private static QueryRule deskRule = new QueryRule("Obrotro.ResourceType", QueryOperator.HAS_VALUE, "Obrotro.MPS.Desktop");
        private static QueryRule folderRule = new QueryRule("Obrotro.ResourceType", QueryOperator.HAS_VALUE, "Obrotro.Folder");
        private static QueryRule displayPathRule = new QueryRule("Obrotro.DisplayPath", QueryOperator.HAS_ANY_VALUE, null);
        private static QueryRule anyFarmRule = new QueryRule("Obrotro.NameOfSource", QueryOperator.HAS_ANY_VALUE, null);
        private static QueryRule idRule = new QueryRule("Obrotro.Id", QueryOperator.HAS_ANY_VALUE, null);

        private bool publishedApps = false; // select apps
        private bool publishedDesktops = false; // select desktop

        private bool publishedDocs = false; // select Contact Documents
        private bool folders = false; // select foldered apps
        private bool sessions = false; // select Sessions
        private bool disconnectedSessionsOnly = false; // for a session its getttig the reconnectables

        private bool sessionControl = false; // select SessionControl
        private bool farmSelected = false; // Is the farm selected
        private string specificResourceId = null;

        private QueryInspectionInfo()
        {
            // nothing yet
        }

        /// <summary>
        /// if true, apps need to be updated. 
        /// </summary>
        /// <returns></returns>
        public bool getPublishedApps()
        {
            return publishedApps;
        }

        /// <summary>
        /// get published desktops.
        /// </summary>
        /// <returns></returns>
        public bool getPublishedDesktops()
        {
            return publishedDesktops;
        }

        /// <summary>
        /// if true, Documents need udpating.
        /// </summary>
        /// <returns></returns>
        public bool getPublishedDocs()
        {
            return publishedDocs;
        }

        /// <summary>
        /// if true, Folders need udpating.
        /// </summary>
        /// <returns></returns>
        public bool getFolders()
        {
            return folders;
        }

        /// <summary>
        /// if true, sessions need updating.
        /// </summary>
        /// <returns></returns>
        public bool getSessions()
        {
            return sessions;
        }

        /// <summary>
        /// get disconnected sessions only.
        /// </summary>
        /// <returns></returns>
        public bool getDisconnectedSessionsOnly()
        {
            return disconnectedSessionsOnly;
        }

        /// <summary>
        /// get session controls enabled query
        /// </summary>
        /// <returns></returns>
        public bool getSessionControl()
        {
            return sessionControl;
        }

        /// <summary>
        /// get is the farm selected query
        /// </summary>
        /// <returns></returns>
        public bool isFarmSelected()
        {
            return farmSelected;
        }

        /// <summary>
        /// if not null this query needs to update a specific resource
        /// </summary>
        /// <returns></returns>
        public string getSpecificResourceID()
        {
            return specificResourceId;
        }

        /// <summary>
        /// inspect the query
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        /// <exception cref="SourceIOException"></exception>
        /// <exception cref="AccessTokenException"></exception>
        public static QueryInspectionInfo inspectQuery(Query query, string farmName)
        {
            QueryInspectionInfo info = new QueryInspectionInfo();
            QueryRule farmSelectRule = new QueryRule("Obrotro.NameOfSource", QueryOperator.HAS_VALUE, farmName);

            string possibleResourceId = "";
            bool pathOnly = false;
            bool anyFarmFound = false;
            java.util.Set ruleSet = query.getRules();
            java.util.Iterator pruleit = ruleSet.iterator();
            while (pruleit.hasNext())
            {
                QueryRule rule = (QueryRule)pruleit.next();


                // Each flag is only tested while still false, so once any rule sets it, later
                // rules cannot clear it.
                if (!info.sessions)
                    info.sessions = rule.isSuperSet(sessionRule);
                
                if (!info.sessionControl)
                    info.sessionControl = rule.isSuperSet(sessionControlRule);

                if (!info.disconnectedSessionsOnly)
                    info.disconnectedSessionsOnly = rule.isSuperSet(disconectedSessionRule);

                // The direction is reversed here: pathOnly is set when a rule falls within the
                // display-path rule, not when it covers it.
                if (!pathOnly)
                    pathOnly = displayPathRule.isSuperSet(rule);

                if (!info.publishedApps)
                    info.publishedApps = rule.isSuperSet(appRule);

                if (!info.publishedDesktops)
                    info.publishedDesktops = rule.isSuperSet(deskRule);

                if (!info.publishedDocs)
                    info.publishedDocs = rule.isSuperSet(docRule);

                if (!info.folders)
                    info.folders = rule.isSuperSet(folderRule);

                if (!info.farmSelected)
                    info.farmSelected = rule.isSuperSet(farmSelectRule);

                // The any-farm check stops once this farm is explicitly selected, so such a query
                // never triggers the fallback below by itself.
                if (!anyFarmFound && !info.farmSelected)
                    anyFarmFound = anyFarmRule.isSuperSet(rule);


                // Only the first value of the first matching ID rule is kept; later ID rules are
                // ignored.
                if (possibleResourceId.Length == 0 && idRule.isSuperSet(rule))
                {
                    string[] values = rule.getValues();
                    if (values.Length > 0)
                    {
                        possibleResourceId = values[0];
                    }
                }
            }

            //Most MPS Queries return MANY rules.  Lets determine which we actually want.
            //
            //Specifically, many queries will ask for ALL of these resource types:
            //
            // 1) Apps
            // 2) Documents
            // 3) Desktops
            // 4) Folders
            // 5) SessionControl
            // 6) Sessions
            //
            //As this query's refesh is usually spawned by the ResourceTreeSource in the WI app,
            //the rules which set these select types will have the SOURCE-ONLY-PATH flag set
            //to true.  Therefore, we want to ignore this rule as filter by those types in Queries
            //as the rules would filter everything that they ignore in the initial query.
            //Queries spawned from the ResourceTreeSource have paths only, and no INDIVIDUAL-RESOURCE
            //rules, so we know we can triple-ignore this rule.
            if (pathOnly && !info.publishedApps && !info.publishedDocs && !info.publishedDesktops && !info.folders)
            {
                info.publishedApps = true;
                info.publishedDocs = true;
                info.publishedDesktops = true;
                info.folders = true;
            }//END Ignore Real Resource Selection Rules

            // if no any farm filter is found assume the farm is selected
            if (!anyFarmFound)
                info.farmSelected = true;

            //ok get the specific ID if needed
            if (possibleResourceId.Length > 0)
            {
                // Runs last so that a specific ID can override the farm selection and type flags
                // worked out above.
                inspectForSpecificResource(possibleResourceId, farmName, info);
            }
            return info;
        }


        private static void inspectForSpecificResource(string resourceId, string farmName, QueryInspectionInfo info)
        {
            info.specificResourceId = resourceId;
            if (resourceId.StartsWith(MPSNamespacePrefix.APP))
            {
                info.publishedApps = true;
                // The farm is selected only when the ID carries this farm's name followed by a
                // dot, e.g. prefix + "Farm1." matches Farm1 but not Farm10.
                info.farmSelected = resourceId.StartsWith(MPSNamespacePrefix.APP + farmName + ".");
            }
            else if (resourceId.StartsWith(MPSNamespacePrefix.DESKTOP))
            {
                info.publishedDesktops = true;
                info.farmSelected = resourceId.StartsWith(MPSNamespacePrefix.DESKTOP + farmName + ".");
            }
            else if (resourceId.StartsWith(MPSNamespacePrefix.DOC))
            {
                info.publishedDocs = true;
                info.farmSelected = resourceId.StartsWith(MPSNamespacePrefix.DOC + farmName + ".");
            }
            else if (resourceId.StartsWith(MPSNamespacePrefix.SESSION))
            {
                info.sessions = true;
                info.farmSelected = resourceId.StartsWith(MPSNamespacePrefix.SESSION + farmName + ".");
                // A specific session lookup asks only for reconnectable sessions, and because the
                // ID is non-null findResources keeps the timed session cache.
                info.disconnectedSessionsOnly = true;
            }
            else if (resourceId.StartsWith(NamespacePrefix.FOLDER))
            {
                // Folder and current-sessions IDs carry no farm name, so farmSelected is left as
                // computed from the rules.
                info.folders = true;
            }
            else if (resourceId.StartsWith(MPSNamespacePrefix.CURRENT_SESSIONS))
            {
                info.sessionControl = true;
            }
            else
            {
                // An ID with no known prefix selects every resource type, leaving the query's own
                // filter to find the match.
                info.publishedApps = true;
                info.publishedDesktops = true;
                info.publishedDocs = true;
                info.sessions = true;
                info.folders = true;
                info.sessionControl = true;
            }

        }


    }
}
