namespace com.obrotro.wi.ui
{
/// <summary>Action to take when transitioning to a new page:  URL to go to, type of
/// transition to perform (i.e., redirect vs. back-and-forth).
/// </summary>
public sealed class PageAction
{
  private System.String url;
  private bool useRedirect;


	public PageAction(System.String url, bool useRedirect)
	{
    this.url = null;
    this.useRedirect = false;
		
    // An empty URL is rejected just like a null one.
    if (url == null || url.Length <= 0)
    {
        throw new java.lang.IllegalArgumentException("URL must be non-null and non-empty");
    }
		
    this.url = url;
    this.useRedirect = useRedirect;
  }
	
	
  public System.String getURL()
	{
    return url;
  }


	public bool getUseRedirect()
	{
    return useRedirect;
  }
}
}
