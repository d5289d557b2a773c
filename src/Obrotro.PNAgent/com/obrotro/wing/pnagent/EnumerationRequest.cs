/*
 * Represents an enumeration request, a Request whose getAllResources returns an array of resource
 * infos. It can fail with an access-token or resource-unavailable exception.
 */
namespace com.obrotro.wing.pnagent
{
	using com.ms.vjsharp.cor;

	[JavaInterfaces("1;com/obrotro/wing/pnagent/Request;")]
	[JavaInterface]
	public interface EnumerationRequest : Request
	{
		[JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
		com.obrotro.wing.webpn.ResourceInfo[] getAllResources();
	}
}
