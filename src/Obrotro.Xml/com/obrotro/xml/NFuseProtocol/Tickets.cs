using com.obrotro.xml.rt;

namespace com.obrotro.xml.NFuseProtocol
{

[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class Tickets : com.obrotro.xml.rt.XmlMessage
{
    /// <summary>
    /// This is null until the first ticket arrives and is never left empty. It keeps the tickets in
    /// the order they were set.
    /// </summary>
    public com.obrotro.xml.NFuseProtocol.Ticket[] Ticket;

    private static string[] XmlTag;
    private static int[] XmlType;
    private static int[] FieldType;

    public Tickets()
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
        if (com.ms.vjsharp.lang.StringImpl.equals("Ticket", fieldName))
        {
            // A null value is still stored as a null entry, because both the cast and the array
            // creation accept it.
            if (Ticket == null)
                Ticket = new com.obrotro.xml.NFuseProtocol.Ticket[] { (com.obrotro.xml.NFuseProtocol.Ticket)value };
            else
            {
                // With one ticket held, n is 1 and a has length 2; index 0 is copied and value
                // goes to index 1. Every append copies the whole old array, so k tickets cost
                // k*(k-1)/2 element copies in all.
                int n = Ticket.Length;
                com.obrotro.xml.NFuseProtocol.Ticket[] a = new com.obrotro.xml.NFuseProtocol.Ticket[n + 1];
                System.Array.Copy(Ticket, 0, a, 0, n);
                a[n] = (com.obrotro.xml.NFuseProtocol.Ticket)value;
                Ticket = a;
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
        if (com.ms.vjsharp.lang.StringImpl.equals("Ticket", fieldName))
        {
            // Returns the live array, or null when no ticket was set.
            return Ticket;
        }
        throw new java.lang.IllegalArgumentException();
    }

}

}
