/*
 * Service contract: parseRadeRequests takes XML text and returns a string.
 */
using System;
using com.ms.vjsharp.cor;
namespace com.obrotro.wing.rade
{
	[JavaInterface]
	public interface RadeService
	{
		System.String parseRadeRequests(System.String xml);
	}
}
