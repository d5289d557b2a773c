namespace com.obrotro.sdk.security.exceptions
{
/// <summary>
/// Thrown when the proxy sends the client to another host and port; the code RULESET_PROHIBITS (2)
/// marks it as a refusal on policy grounds.
/// </summary>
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
		string text1 = destinationUrl;
		return text1;
	}

	public virtual int getDestinationPort()
	{
		int num1 = destinationPort;
		return num1;
	}

	public virtual bool isPolicyViolation()
	{
		bool flag1 = this.getError() == 2;
		return flag1;
	}

	public override string getErrorMessageCode()
	{
		// Policy refusals get their own message key; every other code uses the plain redirection
		// text.
		string text1 = this.isPolicyViolation() ? "socks5Exception.redirectionPolicy" : "socks5Exception.redirection";
		return text1;
	}

	/// <summary>
	/// Inserts are {0} destination and {1} port, replacing the base class's single insert.
	/// </summary>
	public override object[] getErrorMessageInserts()
	{
		object[] new1 = new object[2];
		new1[0] = this.getDestinationUrl();
		new1[1] = new java.lang.Integer(this.getDestinationPort());
		return new1;
	}
}
}
