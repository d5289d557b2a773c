/*
 * Specialises Socks5Exception to carry a destination host and port. The message key depends on
 * whether the error is RULESET_PROHIBITS, and the inserts are the destination rather than the
 * code, so {0} is the host and {1} the port.
 */
namespace com.obrotro.sdk.security.exceptions
{
public class Socks5RedirectionException : Socks5Exception
{

	private string destinationUrl;
	private int destinationPort;

	public Socks5RedirectionException(string destinationUrl, int destinationPort, int errorNumber) : base(errorNumber)
	{
		this.destinationUrl = destinationUrl;
		this.destinationPort = destinationPort;
	}

	public virtual string getDestinationUrl()
	{
		return destinationUrl;
	}

	public virtual int getDestinationPort()
	{
		return destinationPort;
	}

	public virtual bool isPolicyViolation()
	{
		return this.getError() == RULESET_PROHIBITS;
	}

	public override string getErrorMessageCode()
	{
		// Error 2 selects the redirectionPolicy key; any other code selects the plain redirection
		// key.
		return this.isPolicyViolation() ? "socks5Exception.redirectionPolicy" : "socks5Exception.redirection";
	}

	public override object[] getErrorMessageInserts()
	{
		object[] new1 = new object[2];
		new1[0] = this.getDestinationUrl();
		new1[1] = new java.lang.Integer(this.getDestinationPort());
		return new1;
	}
}
}
