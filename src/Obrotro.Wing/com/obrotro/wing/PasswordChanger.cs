using com.obrotro.authentication.tokens;
using com.obrotro.wing.types;

namespace com.obrotro.wing
{
	/// <summary>
	/// Changes the password behind an access token.
	/// </summary>
	public interface PasswordChanger
	{
		/// <exception cref="SourceIOException">if the farm cannot be reached</exception>
		ChangePasswordResult changePassword(AccessToken token, string oldPassword, string newPassword);
	}
}
