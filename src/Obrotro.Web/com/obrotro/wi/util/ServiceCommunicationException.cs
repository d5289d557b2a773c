namespace com.obrotro.wi.util
{
/// <summary>This exception represents a complete failure to retrieve content.
/// </summary>
public class ServiceCommunicationException : com.obrotro.wi.WIException
{
	public ServiceCommunicationException(System.String messageKey)
			: base(messageKey)
	{
  }
	
	public ServiceCommunicationException(System.String messageKey, System.Object[] args)
			: base(messageKey, args)
	{
  }
}
}
