using com.obrotro.xml.rt;

namespace com.obrotro.xml.NFuseProtocol
{

[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class VideoType : com.obrotro.xml.rt.XmlMessage
{
    /// <summary>
    /// Starts false, so a flag that was never set reads as false.
    /// </summary>
    public bool minimum;
    public string Text;

    private static string[] XmlTag;
    private static int[] XmlType;
    private static int[] FieldType;

    public VideoType()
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
        // The element name, not "Text", selects the Text field. A non-string value throws
        // InvalidCastException at the cast.
        if (com.ms.vjsharp.lang.StringImpl.equals("VideoType", fieldName))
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
        // This is the only name the object getter accepts; "Text" and "minimum" both throw here.
        if (com.ms.vjsharp.lang.StringImpl.equals("VideoType", fieldName))
        {
            return Text;
        }
        throw new java.lang.IllegalArgumentException();
    }

}

}
