using System;
using com.obrotro.wi.install;
using com.obrotro.wi.install.config;
using com.obrotro.wi.install.iis;
using com.ms.vjsharp.lang;

namespace com.obrotro.wi.install.cli
{
    public partial class NTSiteDefinitionFactory
    {
        /// <summary>
        /// Reads the NT keys of a site definition (locations in IIS, file system paths, backup and
        /// upgrade fields, ADFS and authentication settings) and hands every other key to the base
        /// factory. Locations become IISLocations ("1:/Obrotro/farm"), yes/no values Booleans.
        /// </summary>
        public override void parseArgAndValue(String arg, String value, String siteDefType, java.util.Map siteDefMap)
        {
            // Branches are tested in order and the first match wins; a key none of them matches
            // goes to the base factory below.
            if (matchesComponentField(arg, NTSiteDefinition.FIELDSF_DEST) || matchesComponentField(arg, NTSiteDefinition.FIELDSF_CURRENT))
            {
                // Both the destination and the current location are stored as IISLocation objects,
                // not as the raw string.
                siteDefMap.put(arg, new IISLocation(value));
            }
            else if (matchesComponentField(arg, NTSiteDefinition.FIELDSF_DEST_FSPATH)
                || matchesComponentField(arg, NTSiteDefinition.FIELDSF_CURRENT_FSPATH)
                || matchesComponentField(arg, NTSiteDefinition.FIELDSF_OLD_BOOTSTRAP_CONF_PATH)
                || matchesComponentField(arg, NTSiteDefinition.FIELDSF_OLD_CONF_PATH)
                || matchesComponentField(arg, NTSiteDefinition.FIELDSF_BACKUP_CONF_PATH)
                || StringImpl.equalsIgnoreCase(arg, NTSiteDefinition.FIELD_OLD_MCM_WEBCONFIG_PATH)
                || StringImpl.equalsIgnoreCase(arg, NTSiteDefinition.FIELD_OLD_PNA_CONF_PATH))
            {
                // A bad path throws before anything is put, so the map keeps no entry for this
                // key.
                if (!Util.getUtil().isValidFilePath(value))
                {
                    throw new SiteLibException(SiteLibException.INVALID_FILE_PATH, value);
                }
                siteDefMap.put(arg, value);
            }
            else if (matchesComponentField(arg, NTSiteDefinition.FIELDSF_ACURL))
            {
                if (!isValidHttpUrl(value))
                {
                    throw new NTSiteLibException(NTSiteLibException.MALFORMED_ACURL, value);
                }
                siteDefMap.put(arg, value);
            }
            else if (StringImpl.equalsIgnoreCase(arg, NTSiteDefinition.FIELD_UPGRADE_CODE)
                || StringImpl.equalsIgnoreCase(arg, NTSiteDefinition.FIELD_UPGRADE_FROM_VERSION_MAJOR)
                || StringImpl.equalsIgnoreCase(arg, NTSiteDefinition.FIELD_UPGRADE_FROM_VERSION_MINOR)
                || StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_COMPONENTS)
                || StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_REVERT)
                || StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_UPDATE))
            {
                // These values are stored exactly as given, with no check here.
                siteDefMap.put(arg, value);
            }
            else if (StringImpl.equalsIgnoreCase(arg, NTSiteDefinition.FIELD_WI_DEFAULT_SITE) || StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_FEDERATED))
            {
                // The stored value is a Boolean, never the string; parseYesNo throws for anything
                // outside its six words.
                siteDefMap.put(arg, parseYesNo(arg, value));
            }
            else if (StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_ADFS_SERVICE_URL))
            {
                if (!isValidHttpUrl(value))
                {
                    throw new NTSiteLibException(NTSiteLibException.MALFORMED_ADFS_SERVICE_URL, value);
                }
                // ADFS settings go into the shared object getADFSWebAgentConfig returns for this
                // map, not under their own key, so the three ADFS keys may come in any order.
                getADFSWebAgentConfig(siteDefMap).setServiceUrl(value);
            }
            else if (StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_ADFS_RETURN_URL))
            {
                if (!isValidHttpUrl(value))
                {
                    throw new NTSiteLibException(NTSiteLibException.MALFORMED_ADFS_RETURN_URL, value);
                }
                getADFSWebAgentConfig(siteDefMap).setReturnUrl(value);
            }
            else if (StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_ADFS_COOKIE_PATH))
            {
                // A cookie path is the path part of a URL, such as "/Obrotro/farm/".
                if (!value.StartsWith("/") || !isValidHttpUrl("http://localhost" + value))
                {
                    throw new NTSiteLibException(NTSiteLibException.MALFORMED_ADFS_COOKIE_PATH, value);
                }
                getADFSWebAgentConfig(siteDefMap).setCookiePath(value);
            }
            else if (StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_AUTH_POINT))
            {
                // oneOf gives back the constant's own spelling, so the value is stored in that
                // spelling whatever case it was given in.
                String authPointType = oneOf(value, new String[] { SiteDefinition.VALUE_AUTH_POINT_WI, SiteDefinition.VALUE_AUTH_POINT_AG, SiteDefinition.VALUE_AUTH_POINT_ADFS, SiteDefinition.VALUE_AUTH_POINT_3RDPARTY, SiteDefinition.VALUE_AUTH_POINT_WEBSERVER });
                if (authPointType == null)
                {
                    throw new SiteLibException(SiteLibException.INVALID_AUTH_POINT, value);
                }
                // Like the ADFS keys, this sets a field of the object getAuthPoint returns rather
                // than a map entry.
                getAuthPoint(siteDefMap).setAuthPointType(authPointType);
            }
            else if (StringImpl.equalsIgnoreCase(arg, SiteDefinition.FIELD_AG_PROMPT_PASSWORD))
            {
                String prompt = oneOf(value, new String[] { SiteDefinition.VALUE_ON, SiteDefinition.VALUE_OFF });
                if (prompt == null)
                {
                    throw new SiteLibException(SiteLibException.INVALID_SITE_DEFINITION_PAIR, arg, value);
                }
                getAuthPoint(siteDefMap).setAGPromptPassword(prompt);
            }
            else if (StringImpl.equalsIgnoreCase(arg, SiteDefinition.ALLOW_USER_PASSWORD_CHANGE))
            {
                String change = oneOf(value, new String[] { SiteDefinition.VAL_NEVER, SiteDefinition.VAL_ALWAYS, SiteDefinition.VAL_EXPIRED_ONLY });
                if (change == null)
                {
                    throw new SiteLibException(SiteLibException.INVALID_SITE_DEFINITION_PAIR, arg, value);
                }
                // Stored under the constant rather than arg, so the key has one spelling whatever
                // case arg came in.
                siteDefMap.put(SiteDefinition.ALLOW_USER_PASSWORD_CHANGE, change);
            }
            else
            {
                base.parseArgAndValue(arg, value, siteDefType, siteDefMap);
            }
        }

        /// <summary>
        /// Yes, On and True give Boolean.TRUE; No, Off and False give Boolean.FALSE, in any case.
        /// </summary>
        private static java.lang.Boolean parseYesNo(String arg, String value)
        {
            // The "True" and "False" literals are matched in any case too, like the named
            // constants.
            if (oneOf(value, new String[] { SiteDefinition.VALUE_YES, SiteDefinition.VALUE_ON, "True" }) != null)
            {
                return java.lang.Boolean.TRUE;
            }
            if (oneOf(value, new String[] { SiteDefinition.VALUE_NO, SiteDefinition.VALUE_OFF, "False" }) != null)
            {
                return java.lang.Boolean.FALSE;
            }
            throw new SiteLibException(SiteLibException.INVALID_SITE_DEFINITION_PAIR, arg, value);
        }

        /// <summary>
        /// The allowed value that matches, in its own spelling, or null when none does.
        /// </summary>
        private static String oneOf(String value, String[] allowed)
        {
            // On a match the first allowed entry in array order wins; an empty array always gives
            // null.
            for (int i = 0; i < allowed.Length; i++)
            {
                if (StringImpl.equalsIgnoreCase(value, allowed[i]))
                {
                    return allowed[i];
                }
            }
            return null;
        }
    }
}
