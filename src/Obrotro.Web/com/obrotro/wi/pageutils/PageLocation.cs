/*
 * Holds two fixed location values, AUTH and SITE; each registers itself in a shared list so
 * fromString can return the matching instance, or null when no label matches exactly.
 */
namespace com.obrotro.wi.pageutils 
{
  public class PageLocation 
  {
    /// <summary>
    /// Must stay above AUTH and SITE, because static fields initialize in text order and the
    /// constructor adds to this list.
    /// </summary>
    private static readonly System.Collections.ArrayList ALL_INSTANCES = new System.Collections.ArrayList();
    public static readonly PageLocation AUTH = new PageLocation("auth");
    public static readonly PageLocation SITE = new PageLocation("site");

    private System.String location = null;

    private PageLocation(System.String location) 
    {
        this.location = location;
        ALL_INSTANCES.Add(this);
    }

    public override System.String ToString()
    {
      return location;
    }

    public static PageLocation fromString(System.String str)
    {
      PageLocation location = null;
      System.Collections.IEnumerator itr = ALL_INSTANCES.GetEnumerator();
      while (itr.MoveNext())
      {
        PageLocation l = (PageLocation)itr.Current;
        if (l.ToString().Equals(str))
        {
          location = l;
          break;
        }
      }
      return location;
    }
  }
}
