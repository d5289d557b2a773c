/*
 * Represents a desktop-control request, a Request that resolves its target resource and produces a
 * response string. getTarget can report an unavailable resource, while getResponse reports a
 * resource-use failure instead.
 */
namespace com.obrotro.wing.pnagent
{
	using com.ms.vjsharp.cor;

	[JavaInterfaces("1;com/obrotro/wing/pnagent/Request;")]
	[JavaInterface]
	public interface DesktopControlRequest : Request
	{
		[JavaThrownExceptions("3;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;com/obrotro/wing/NoSuchResourceException;")]
		com.obrotro.wing.webpn.ResourceInfo getTarget();
		[JavaThrownExceptions("3;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUseException;com/obrotro/wing/NoSuchResourceException;")]
		string getResponse();
	}
}
