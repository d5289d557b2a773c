// Stand-in for the farm's XML service: its Admin protocol request, change password
// (/scripts/ctxadmin.dll, or an AdminProtocol document at the NFuse path /scripts/wpnbr.dll).
using com.obrotro.xml.AdminProtocol;
using com.obrotro.xml.rt;

namespace StandIn.Farm
{
	public sealed class AdminService
	{
		private readonly Farm farm;

		public AdminService(Farm farm)
		{
			this.farm = farm;
		}

		/// <summary>
		/// The old password (cleartext) must be the user's; the new one must be given and differ
		/// from it. A changed password is no longer expired.
		/// </summary>
		public XmlMessage Answer(XmlMessage request, string[] basic)
		{
			RequestChangePassword r = request as RequestChangePassword;
			if (r == null)
			{
				throw new FarmError("bad-request");
			}
			FarmData.User user = farm.FindUser(r.UserName, r.Domain == null ? null : r.Domain.content);
			if (user == null || r.OldPassword != user.Password)
			{
				throw new FarmError("old-password-invalid");
			}
			if (string.IsNullOrEmpty(r.NewPassword) || r.NewPassword == r.OldPassword)
			{
				throw new FarmError("new-password-invalid");
			}
			user.Password = r.NewPassword;
			user.Expired = false;
			return new ResponseChangePassword();
		}
	}
}
