using com.obrotro.xml.rt;

namespace com.obrotro.xml.PNAgentProtocol
{

[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class Audio : com.obrotro.xml.rt.XmlMessage
{
    public string Value;
    /// <summary>
    /// This is null until the first option arrives, then gains one entry per call. Nothing here
    /// checks that Value is among the options.
    /// </summary>
    public string[] Options;

    private static string[] XmlTag;
    private static int[] XmlType;
    private static int[] FieldType;

    public Audio()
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
        if (com.ms.vjsharp.lang.StringImpl.equals("Value", fieldName))
        {
            Value = (string)value;
            return true;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("Options", fieldName))
        {
            if (Options == null)
                Options = new string[] { (string)value };
            else
            {
                // Grows by one slot. From 3 options, a has length 4; indexes 0 to 2 are copied and
                // the new string goes at index 3. The old array is left as it was.
                int n = Options.Length;
                string[] a = new string[n + 1];
                System.Array.Copy(Options, 0, a, 0, n);
                a[n] = (string)value;
                Options = a;
            }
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
        if (com.ms.vjsharp.lang.StringImpl.equals("Value", fieldName))
        {
            return Value;
        }
        else if (com.ms.vjsharp.lang.StringImpl.equals("Options", fieldName))
        {
            // Returns the array itself, not a copy, or null when no option was set.
            return Options;
        }
        throw new java.lang.IllegalArgumentException();
    }

}

}
