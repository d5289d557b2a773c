/*
 * Holds one language pack: its locale, a display name and the resource location it was found in,
 * none of which may be null. Equality, hashing and ordering all use these three values, so packs
 * can be kept in hash maps and sorted by display name.
 */
using System;

using com.obrotro.wing.util;
using com.obrotro.wi.types;

namespace com.obrotro.wi.localization {
public sealed class LanguagePack : java.lang.Comparable
{
    //-------------------------------
    // Internal Properties
    //-------------------------------

    private java.util.Locale locale = null;
    private String           friendlyName = null;
    private ResourceLocation location = null;


    //-------------------------------
    // Methods
    //-------------------------------

    public LanguagePack(java.util.Locale locale, String friendlyName, ResourceLocation location)
    {
        // Null values are rejected here and in the setters. GetHashCode, compareTo and ToString
        // dereference the fields without checks and rely on this rule.
        if (locale == null || friendlyName == null || location == null)
            throw new java.lang.IllegalArgumentException("Arguments cannot be null");

        this.locale = locale;
        this.friendlyName = friendlyName;
        this.location = location;
    }


    public java.util.Locale getLocale()
    {
        return locale;
    }


    public String getFriendlyName()
    {
        return friendlyName;
    }


    public void setFriendlyName(String friendlyName)
    {
        if (friendlyName == null)
            throw new java.lang.IllegalArgumentException("Friendly name must not be null");

        this.friendlyName = friendlyName;
    }


    public ResourceLocation getLocation()
    {
        return location;
    }


    public void setLocation(ResourceLocation location)
    {
        if (location == null)
            throw new java.lang.IllegalArgumentException("Location must not be null");

        this.location = location;
    }


    //-------------------------------
    // Overridden Methods
    //-------------------------------

    public override bool Equals(Object o)
    {
        if (o == null || !(o is LanguagePack))
            return false;
        else
        {
            LanguagePack lp = (LanguagePack) o;
            // Two packs are equal only when the locale, friendly name and location all match.
            return (
                    Objects.equals(locale, lp.locale) &&
                    Objects.equals(friendlyName, lp.friendlyName) &&
                    Objects.equals(location, lp.location)
                   );
        }
    }


    public override int GetHashCode()
    {
        int hc1 = locale.GetHashCode();
        int hc2 = friendlyName != null ? friendlyName.GetHashCode() : 0;
        int hc3 = location == null ? 0 : (location is string) ? location.ToString().GetHashCode() : location.GetHashCode();

        // XOR joins the three field hashes, so packs with the same three values get the same hash,
        // in line with Equals.
        return hc1 ^ hc2 ^ hc3;
    }


    /// <summary>
    /// Orders first by friendly name, then by the locale's string form, then by the location's
    /// string form, each with an ordinal (char-code, case-sensitive) comparison. For example,
    /// "Deutsch" sorts before "English" whatever their locales, and "english" sorts after
    /// "English".
    /// </summary>
    public int compareTo(Object o)
    {
        if (this == o)
            return 0;
        else
        {
            // Comparing to an object that is not a LanguagePack fails at this cast.
            LanguagePack lp = (LanguagePack) o;
            int cr1 = String.CompareOrdinal(friendlyName, lp.friendlyName);

            if (cr1 != 0)
                return cr1;
            else
            {
                int cr2 = String.CompareOrdinal(Locales.toString(locale), Locales.toString(lp.locale));

                if (cr2 != 0)
                    return cr2;
                else
                    return String.CompareOrdinal(location.ToString(), lp.location.ToString());
            }
        }
    }


    /// <summary>
    /// Builds three labelled lines, each ending in "\n".
    /// </summary>
    public override String ToString()
    {
        String ret = "Locale: " + Locales.toString(locale) + "\n";

        ret += "Friendly Name: " + friendlyName + "\n";
        ret += "Location: " + location.ToString() + "\n";

        return ret;
    }
}
}
