using com.obrotro.xml.rt;

namespace com.obrotro.xml.NFuseProtocol
{

[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class Settings : com.obrotro.xml.rt.XmlMessage
{
    /// <summary>
    /// Boolean fields start false, so a value that was never set reads the same as an explicit
    /// false.
    /// </summary>
    public bool appisdisabled;
    public bool appisdesktop;
    public string Folder;
    public string Description;
    /// <summary>
    /// Int fields start at 0 until setField(string, int) sets them, and getIntField cannot tell an
    /// unset value from a 0 that was set.
    /// </summary>
    public int WinWidth;
    public int WinHeight;
    public int WinColor;
    public string WinType;
    public int WinScale;
    /// <summary>
    /// Nested message objects stay null until their element is set through setField(string,
    /// object).
    /// </summary>
    public com.obrotro.xml.NFuseProtocol.SoundType SoundType;
    public com.obrotro.xml.NFuseProtocol.VideoType VideoType;
    public com.obrotro.xml.NFuseProtocol.Encryption Encryption;
    public com.obrotro.xml.NFuseProtocol.AppOnDesktop AppOnDesktop;
    public com.obrotro.xml.NFuseProtocol.AppInStartmenu AppInStartmenu;
    /// <summary>
    /// This is null until the first NamedValue is set. After that it grows by one slot per call, in
    /// the order the values arrive, so this class never leaves it as an empty array.
    /// </summary>
    public com.obrotro.xml.NFuseProtocol.NamedValue[] NamedValue;
    public string PublisherName;
    public string SSLEnabled;
    public bool RemoteAccessEnabled;
    public string RadeInitialApp;
    public string RadeExtraCmdLine;
    public string RadeRunSaferLevel;

    /// <summary>
    /// These are static, so every Settings instance shares them, and the get methods below return
    /// these same arrays.
    /// </summary>
    private static string[] XmlTag;
    private static int[] XmlType;
    private static int[] FieldType;

    public Settings()
    {
    }
    
    public string[] getXmlTag()
    {
        return XmlTag;
    }

    public int[] getXmlType()
    {
        return XmlType;
    }

    public int[] getFieldType()
    {
        return FieldType;
    }

    /// <summary>
    /// Only the three bool fields are matched here. For example, setField("WinWidth", true) returns
    /// false because WinWidth is accepted only by the int overload.
    /// </summary>
    public bool setField(string fieldName, bool value)
    {
        if (com.ms.vjsharp.lang.StringImpl.equals("appisdisabled", fieldName))
        {
            appisdisabled = value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("appisdesktop", fieldName))
        {
            appisdesktop = value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("RemoteAccessEnabled", fieldName))
        {
            RemoteAccessEnabled = value;
            return true;
        }
        // Unknown names return false here, while getBooleanField throws for the same name.
        return false;
    }

    public bool setField(string fieldName, int value)
    {
        if (com.ms.vjsharp.lang.StringImpl.equals("WinWidth", fieldName))
        {
            WinWidth = value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("WinHeight", fieldName))
        {
            WinHeight = value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("WinColor", fieldName))
        {
            WinColor = value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("WinScale", fieldName))
        {
            WinScale = value;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Strings and nested messages share this overload, so value must match the cast that its name
    /// selects or an InvalidCastException is thrown. A null value passes every cast and sets the
    /// field to null.
    /// </summary>
    public bool setField(string fieldName, object value)
    {
        if (com.ms.vjsharp.lang.StringImpl.equals("Folder", fieldName))
        {
            Folder = (string)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("Description", fieldName))
        {
            Description = (string)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("WinType", fieldName))
        {
            WinType = (string)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("SoundType", fieldName))
        {
            // value must already be a SoundType message; this method only stores it and does no
            // parsing.
            SoundType = (com.obrotro.xml.NFuseProtocol.SoundType)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("VideoType", fieldName))
        {
            VideoType = (com.obrotro.xml.NFuseProtocol.VideoType)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("Encryption", fieldName))
        {
            Encryption = (com.obrotro.xml.NFuseProtocol.Encryption)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("AppOnDesktop", fieldName))
        {
            AppOnDesktop = (com.obrotro.xml.NFuseProtocol.AppOnDesktop)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("AppInStartmenu", fieldName))
        {
            AppInStartmenu = (com.obrotro.xml.NFuseProtocol.AppInStartmenu)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("NamedValue", fieldName))
        {
            // The first item starts a one-element array.
            if (NamedValue == null)
                NamedValue = new com.obrotro.xml.NFuseProtocol.NamedValue[] { (com.obrotro.xml.NFuseProtocol.NamedValue)value };
            else
            {
                // Appending copies the old array into a new one that is one slot longer. With 2
                // items held, n is 2 and a has length 3; the copy fills indexes 0 and 1, and value
                // lands at index 2. Each append copies every earlier item, so adding k items
                // copies k*(k-1)/2 elements in total.
                int n = NamedValue.Length;
                com.obrotro.xml.NFuseProtocol.NamedValue[] a = new com.obrotro.xml.NFuseProtocol.NamedValue[n + 1];
                System.Array.Copy(NamedValue, 0, a, 0, n);
                a[n] = (com.obrotro.xml.NFuseProtocol.NamedValue)value;
                // The field is replaced only after the new array is fully built, so the old array,
                // and any reference a caller still holds to it, is left unchanged.
                NamedValue = a;
            }
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("PublisherName", fieldName))
        {
            PublisherName = (string)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("SSLEnabled", fieldName))
        {
            SSLEnabled = (string)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("RadeInitialApp", fieldName))
        {
            RadeInitialApp = (string)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("RadeExtraCmdLine", fieldName))
        {
            RadeExtraCmdLine = (string)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("RadeRunSaferLevel", fieldName))
        {
            RadeRunSaferLevel = (string)value;
            return true;
        }
        return false;
    }

    /// <summary>
    /// This reads back the same three names that setField(string, bool) accepts. Any other name,
    /// including an int or object field name, throws IllegalArgumentException.
    /// </summary>
    public bool getBooleanField(string fieldName)
    {
        if (com.ms.vjsharp.lang.StringImpl.equals("appisdisabled", fieldName))
        {
            return appisdisabled;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("appisdesktop", fieldName))
        {
            return appisdesktop;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("RemoteAccessEnabled", fieldName))
        {
            return RemoteAccessEnabled;
        }
        throw new java.lang.IllegalArgumentException();
    }

    /// <summary>
    /// Mirrors setField(string, int) over the four window fields, and throws for any other name.
    /// </summary>
    public int getIntField(string fieldName)
    {
        if (com.ms.vjsharp.lang.StringImpl.equals("WinWidth", fieldName))
        {
            return WinWidth;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("WinHeight", fieldName))
        {
            return WinHeight;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("WinColor", fieldName))
        {
            return WinColor;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("WinScale", fieldName))
        {
            return WinScale;
        }
        throw new java.lang.IllegalArgumentException();
    }

    /// <summary>
    /// Settings has no int array field, so every name is rejected.
    /// </summary>
    public int[] getIntArrayField(string fieldName)
    {
        throw new java.lang.IllegalArgumentException();
    }

    /// <summary>
    /// Returns the references held in the fields, so nested messages come back as the live objects,
    /// not copies.
    /// </summary>
    public object getObjectField(string fieldName)
    {
        if (com.ms.vjsharp.lang.StringImpl.equals("Folder", fieldName))
        {
            return Folder;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("Description", fieldName))
        {
            return Description;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("WinType", fieldName))
        {
            return WinType;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("SoundType", fieldName))
        {
            return SoundType;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("VideoType", fieldName))
        {
            return VideoType;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("Encryption", fieldName))
        {
            return Encryption;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("AppOnDesktop", fieldName))
        {
            return AppOnDesktop;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("AppInStartmenu", fieldName))
        {
            return AppInStartmenu;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("NamedValue", fieldName))
        {
            // Returns the array itself, or null if no NamedValue was set. Changing its entries
            // changes this object's list.
            return NamedValue;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("PublisherName", fieldName))
        {
            return PublisherName;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("SSLEnabled", fieldName))
        {
            return SSLEnabled;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("RadeInitialApp", fieldName))
        {
            return RadeInitialApp;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("RadeExtraCmdLine", fieldName))
        {
            return RadeExtraCmdLine;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("RadeRunSaferLevel", fieldName))
        {
            return RadeRunSaferLevel;
        }
        throw new java.lang.IllegalArgumentException();
    }

}

}
