/*
 * Keeps the days left before password expiry in a session attribute and turns that count into a
 * warning sentence. setDaysUntilExpiry stores the count boxed, clearExpiry sets the attribute to
 * null, and warnUser checks that it is present. getDaysUntilExpiry and getExpiryDaysAsSentence
 * unbox the value, so they need a prior set call and no clear since.
 */
using AllowChangePassword = com.obrotro.wi.types.AllowChangePassword;

namespace com.obrotro.wi.pageutils {
  public class PasswordExpiryWarningUtils {
    
    private const System.String SV_DAYS_UNTIL_PWD_EXP = "GALRETIA_DaysUntilPwdExp";
    
    public static void setDaysUntilExpiry(com.obrotro.wi.mvc.WIContext wiContext, int days) {
      wiContext.getWebAbstraction().setSessionAttribute(SV_DAYS_UNTIL_PWD_EXP, new java.lang.Integer(days));
    }
    
    public static int getDaysUntilExpiry(com.obrotro.wi.mvc.WIContext wiContext) {
      System.Object tempDObject = wiContext.getWebAbstraction().getSessionAttribute(SV_DAYS_UNTIL_PWD_EXP);
      int result = ((java.lang.Integer)tempDObject).intValue();
      return result;
    }

    public static void clearExpiry(com.obrotro.wi.mvc.WIContext wiContext) {
      wiContext.getWebAbstraction().setSessionAttribute(SV_DAYS_UNTIL_PWD_EXP, null);
    }

    public static bool warnUser(com.obrotro.wi.mvc.WIContext wiContext) {
      com.obrotro.wi.mvc.WebAbstraction web = wiContext.getWebAbstraction();
      bool result = false;
      // All four conditions must hold: the user is logged in, a count is stored, password changes
      // are set to ALWAYS, and two-factor password integration is off.
      if (Include.isLoggedIn(web) &&
          web.getSessionAttribute(SV_DAYS_UNTIL_PWD_EXP) != null &&
          AllowChangePassword.ALWAYS.Equals(Authentication.canChangePassword(wiContext))
          && !TwoFactorAuth.isPasswordIntegrationEnabled(wiContext.getConfiguration())) {
        result = true;
      }
      return result;
    }
    
    public static System.String getExpiryDaysAsSentence(com.obrotro.wi.mvc.WIContext wiContext) {
      int daysUntilExpiry = PasswordExpiryWarningUtils.getDaysUntilExpiry(wiContext);
      
      System.String daysUntilExpirySentence = wiContext.getString("PwdExpWarnBodyPre");
      // Zero selects the hours text and one selects the singular day text. Any other count, for
      // example 5, gives the prefix, a space, 5, a space, then the plural text.
      if (0 == daysUntilExpiry)
      {	
        daysUntilExpirySentence = new System.Text.StringBuilder().Append(daysUntilExpirySentence).Append(" ").Append(wiContext.getString("PwdExpWarnBodyPostHours")).ToString();
      }
      else if (1 == daysUntilExpiry)
      {
        daysUntilExpirySentence = new System.Text.StringBuilder().Append(daysUntilExpirySentence).Append(" ").Append(wiContext.getString("PwdExpWarnBodyPostDay")).ToString();
      }
      else
      {
        daysUntilExpirySentence = new System.Text.StringBuilder().Append(daysUntilExpirySentence).Append(" ").Append(daysUntilExpiry).Append(" ").Append(wiContext.getString("PwdExpWarnBodyPostDays")).ToString();
      }
      return daysUntilExpirySentence;
      
    }
  }
}
