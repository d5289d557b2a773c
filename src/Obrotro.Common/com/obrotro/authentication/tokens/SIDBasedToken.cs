using System;

namespace com.obrotro.authentication.tokens
{
	/**
	 * An access token whose user can be identified by a security identifier (SID), so
	 * that the user's home farms can be found for roaming users.
	 */
	public interface SIDBasedToken
	{
	}
}
