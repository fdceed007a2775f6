/*
 * Restores the sign-in state saved in Application.Properties, then shows LogIn.Garraren as the
 * first page. RestoreLogIn always reads the notification sequence. It copies the saved user fields
 * into Global through Saved only when the saved IsLoggedIn flag is true.
 */
using Xamarin.Forms;

namespace galbero
{
    /// <summary>
    /// The application: it restores what LogInPage saved in Properties and opens the map home,
    /// which sends a signed-out user to LogInPage.
    /// </summary>
    public class App : Application
    {
        public static bool IsUserLoggedIn { get; set; }
        public static int NotiSeq { get; set; }

        public App()
        {
            // Restoring first means Global and IsUserLoggedIn already hold the saved values when
            // the Garraren page is built.
            RestoreLogIn();
            MainPage = new LogIn.Garraren();
        }

        void RestoreLogIn()
        {
            // The unboxing cast throws if anything but an int was stored under this key.
            if (Properties.ContainsKey("NotiSeq"))
                NotiSeq = (int)Properties["NotiSeq"];

            // A missing key counts as signed out, and the && keeps the cast from running in that
            // case; a stored value that is not a bool makes the cast throw.
            IsUserLoggedIn = Properties.ContainsKey("IsLoggedIn") && (bool)Properties["IsLoggedIn"];
            if (!IsUserLoggedIn)
                return;

            // The request fields get the same saved credentials, since Agent_azureManager's
            // credentialscheck query filters on them.
            Global.UserID = Global.RequestUserID = Saved("UserID");
            Global.UserPassword = Global.RequestUserPassword = Saved("UserPassword");
            Global.UserCity = Saved("UserCity");
            Global.UserContact = Saved("UserContact");
            Global.UserPostCode = Saved("UserPostCode");
            Global.CompanyName = Saved("CompanyName");
            Global.CompanyTier = Saved("CompanyTier");
            Global.Agent_credit_total = Saved("Agent_credit_total");
            Global.ReferTotal = Saved("ReferTotal");
            Global.LeadTotal = Saved("LeadTotal");
            Global.operatingArea = Saved("operatingArea");
            Global.Businesscat1 = Saved("businesscat1");
            Global.Businesscat2 = Saved("businesscat2");
            Global.Businesscat3 = Saved("businesscat3");
            Global.IsBusiness = Saved("isBusiness");
            Global.Agent_credit_pending = Saved("Agent_credit_pending");
            Global.aboutYou = Saved("aboutYou");
            Global.skillSet = Saved("skillSet");
            Global.accountName = Saved("accountname");
            Global.accountNumber = Saved("accountno");
            Global.accountBSB = Saved("accountbsb");
            Global.leadpricegold = Saved("leadpricegold");
            Global.leadpricepayperlead = Saved("leadpricepayperlead");
            Global.leadpriceplatinum = Saved("leadpriceplatinum");
        }

        string Saved(string key)
        {
            // A missing key, or a value that is not a string, gives null instead of an exception.
            return Properties.TryGetValue(key, out object value) ? value as string : null;
        }
    }
}
