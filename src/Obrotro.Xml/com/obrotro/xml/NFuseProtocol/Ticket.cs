using com.obrotro.xml.rt;

namespace com.obrotro.xml.NFuseProtocol
{

[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class Ticket : com.obrotro.xml.rt.XmlMessage
{
    public string tag;
    public string Text;

    private static string[] XmlTag;
    private static int[] XmlType;
    private static int[] FieldType;

    public Ticket()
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
        // The cast requires value to be a string or null; any other type throws
        // InvalidCastException.
        if (com.ms.vjsharp.lang.StringImpl.equals("tag", fieldName))
        {
            tag = (string)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("Ticket", fieldName))
        {
            // The text content is keyed by the element name "Ticket", so setField("Text", value)
            // returns false.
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
        if (com.ms.vjsharp.lang.StringImpl.equals("tag", fieldName))
        {
            return tag;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("Ticket", fieldName))
        {
            return Text;
        }
        // A name that matches no branch throws here, whereas setField returns false for it.
        throw new java.lang.IllegalArgumentException();
    }

}

}
