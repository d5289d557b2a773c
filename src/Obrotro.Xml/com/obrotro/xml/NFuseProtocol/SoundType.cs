using com.obrotro.xml.rt;

namespace com.obrotro.xml.NFuseProtocol
{

[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class SoundType : com.obrotro.xml.rt.XmlMessage
{
    /// <summary>
    /// Starts false, so an unset flag reads as false.
    /// </summary>
    public bool minimum;
    public string Text;

    private static string[] XmlTag;
    private static int[] XmlType;
    private static int[] FieldType;

    public SoundType()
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
        if (com.ms.vjsharp.lang.StringImpl.equals("minimum", fieldName))
        {
            minimum = value;
            return true;
        }
        return false;
    }

    public bool setField(string fieldName, int value)
    {
        return false;
    }

    public bool setField(string fieldName, object value)
    {
        // The element name, not the field name, selects Text, so setField("Text", value) returns
        // false. A non-string value throws InvalidCastException at the cast.
        if (com.ms.vjsharp.lang.StringImpl.equals("SoundType", fieldName))
        {
            Text = (string)value;
            return true;
        }
        return false;
    }

    public bool getBooleanField(string fieldName)
    {
        if (com.ms.vjsharp.lang.StringImpl.equals("minimum", fieldName))
        {
            return minimum;
        }
        // Unknown names throw here but return false from the matching setter.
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
        if (com.ms.vjsharp.lang.StringImpl.equals("SoundType", fieldName))
        {
            return Text;
        }
        throw new java.lang.IllegalArgumentException();
    }

}

}
