/*
 * Contract that ranks one ResourceInfo, returning its SearchRank.
 */
using com.obrotro.wi.pageutils.search;

namespace com.obrotro.wi.pageutils.search
{
	public interface ISearch
	{
		SearchRank doRank(com.obrotro.wing.webpn.ResourceInfo resource);
	}
}
