using com.obrotro.xml.rt;

namespace com.obrotro.xml.PNAgentProtocol
{

[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class ClientCookie : com.obrotro.xml.rt.XmlMessage
{
    public string name;
    public string target;
    public string Text;

    /// <summary>
    /// These static arrays are shared by all ClientCookie instances and are returned as they are by
    /// the three get methods.
    /// </summary>
    private static string[] XmlTag;
    private static int[] XmlType;
    private static int[] FieldType;

    public ClientCookie()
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

    public bool setField(string fieldName, bool value)
    {
        return false;
    }

    public bool setField(string fieldName, int value)
    {
        return false;
    }

    public bool setField(string fieldName, object value)
    {
        // Each matching name overwrites its field, so a second value for the same name replaces
        // the first. A non-string value throws InvalidCastException at the cast, while null is
        // stored.
        if (com.ms.vjsharp.lang.StringImpl.equals("name", fieldName))
        {
            name = (string)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("target", fieldName))
        {
            target = (string)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("ClientCookie", fieldName))
        {
            Text = (string)value;
            return true;
        }
        return false;
    }

    public bool getBooleanField(string fieldName)
    {
        throw new java.lang.IllegalArgumentException();
    }

    public int getIntField(string fieldName)
    {
        throw new java.lang.IllegalArgumentException();
    }

    public int[] getIntArrayField(string fieldName)
    {
        throw new java.lang.IllegalArgumentException();
    }

    public object getObjectField(string fieldName)
    {
        if (com.ms.vjsharp.lang.StringImpl.equals("name", fieldName))
        {
            return name;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("target", fieldName))
        {
            return target;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("ClientCookie", fieldName))
        {
            return Text;
        }
        // Unmatched names throw IllegalArgumentException here, while setField returns false for
        // them.
        throw new java.lang.IllegalArgumentException();
    }

}

}
