using System;
using com.obrotro.authentication.tokens;

namespace com.obrotro.wi.util
{
	/// <summary>
	/// Finds the farms a roaming user belongs to, given a token that identifies the user by SID.
	/// </summary>
	public interface RoamingUserManager
	{
		/// <summary> The user's home farms, as farm bindings of the token.</summary>
		java.util.Set getHomeFarmBindings(SIDBasedToken token);
	}
}
