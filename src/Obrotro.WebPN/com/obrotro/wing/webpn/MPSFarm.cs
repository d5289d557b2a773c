/*
 * A farm with a name that also acts as PasswordChanger and AccessTokenValidator.
 */
using com.obrotro.wing;

namespace com.obrotro.wing.webpn
{
	public interface MPSFarm : PasswordChanger, AccessTokenValidator
	{
		string getName();
	}
}
