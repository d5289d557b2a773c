using com.obrotro.xml.rt;

namespace com.obrotro.xml.NFuseProtocol
{

[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class TicketType : com.obrotro.xml.rt.XmlMessage
{
    public string type;
    public string Text;

    private static string[] XmlTag;
    private static int[] XmlType;
    private static int[] FieldType;

    public TicketType()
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
        // Each match overwrites its field, so a later value for the same name replaces the earlier
        // one. A non-string value throws InvalidCastException.
        if (com.ms.vjsharp.lang.StringImpl.equals("type", fieldName))
        {
            type = (string)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("TicketType", fieldName))
        {
            // Keyed by the element name, so asking for "Text" matches nothing here.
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
        if (com.ms.vjsharp.lang.StringImpl.equals("type", fieldName))
        {
            return type;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("TicketType", fieldName))
        {
            return Text;
        }
        // Unmatched names throw IllegalArgumentException, while setField returns false for them.
        throw new java.lang.IllegalArgumentException();
    }

}

}
