/*
 * The common base for the request types, giving each one access to its RequestContext.
 */
namespace com.obrotro.wing.pnagent
{
	using com.ms.vjsharp.cor;

	[JavaInterface]
	public interface Request
	{
		RequestContext getContext();
	}
}
