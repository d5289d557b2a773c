/*
 * Holds one address element as a field bag that a generic XML reader and writer drive by name
 * through the XmlMessage methods. The setField overloads store parsed values, and the get*Field
 * methods read them back. Only string data exists here, so the bool and int setters reject every
 * name and the bool, int and int-array getters always throw. The text content is keyed by the
 * element name itself, while the attribute keeps its own name.
 */
using com.obrotro.xml.rt;

namespace com.obrotro.xml.NFuseProtocol
{

[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class SSLRelayAddress : com.obrotro.xml.rt.XmlMessage
{
    public string addresstype;
    public string Text;

    /// <summary>
    /// These are static, so every instance shares them, and the three get methods below return
    /// these same arrays rather than copies.
    /// </summary>
    private static string[] XmlTag;
    private static int[] XmlType;
    private static int[] FieldType;

    public SSLRelayAddress()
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
        if (com.ms.vjsharp.lang.StringImpl.equals("addresstype", fieldName))
        {
            addresstype = (string)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("SSLRelayAddress", fieldName))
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
        if (com.ms.vjsharp.lang.StringImpl.equals("addresstype", fieldName))
        {
            return addresstype;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("SSLRelayAddress", fieldName))
        {
            return Text;
        }
        throw new java.lang.IllegalArgumentException();
    }

}

}
