/*
 * These tests drive the app through Phone.Run command scripts (tap, type, pick, answer, back) and
 * check two things: the printed screens, and the support-request or agent rows read back through
 * the managers. Each run restarts the app with fresh Global values. Global keeps whatever the run
 * left behind, so any test that reads rows afterwards sets the Global fields the query uses
 * itself. Unique e-mails and texts built from a GUID let a test find its own row even though
 * earlier runs have left rows in the same store.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using galbero.Models;
using galbero.Services;
using Xunit;

namespace galbero.Tests
{
    public class AccountTests
    {
        // From the login page to the hub signed out: a password reset for the given e-mail.
        static string[] ToTheHub(string email) =>
            new[] { "tap Forgot password", "type Eemail " + email, "tap Request Password", "answer Got it" };

        // The hub signed in: "Project View" asks for a log in without hiding the hub, so backing out
        // of the map home and the (hidden) login page comes back to it.
        static string[] ToTheHubSignedIn() =>
            ToTheHub("hub@example.com").Concat(new[] { "pick radial_Menu1 Project View" }).Concat(Phone.LogIn).Concat(new[] { "back", "back" }).ToArray();

        /// <summary>
        /// The pattern matches the echoed "&gt; command" line, then any run of non-empty lines not
        /// starting with "=", then the first "== page " header. A command such as "&gt; pick
        /// radial_Menu1 Search\nalert: …\n== galbero.Leads.MasterSearchSelection ==" therefore
        /// passes. The trailing space keeps a page name from also matching a longer name that
        /// starts with it.
        /// </summary>
        static void Opened(string screen, string command, string page) =>
            Assert.Matches(new Regex("> " + Regex.Escape(command) + "\n(?:[^=\n].*\n)*== " + Regex.Escape(page) + " "), screen);

        /// <summary>
        /// Assert.Single with a predicate fails when zero or several rows match, so the predicate
        /// must be narrow enough to pick out this run's row. Result blocks until the read finishes.
        /// </summary>
        static tblsupportrequest Request(string requester, Func<tblsupportrequest, bool> match)
        {
            // Global.salesrequest is set to the requester right before the read, because the
            // support-request rows here are looked up for that requester.
            Global.salesrequest = requester;
            return Assert.Single(tblsupportrequestManager.DefaultManager.GetTodoItemsAsync(false).Result, r => match(r));
        }

        [Fact]
        public void ForgotPasswordFilesAResetAndOpensTheHub()
        {
            // The mixed-case address is on purpose: the stored row is expected under the
            // lower-cased address, both as requester and as body.
            var email = "Reset" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@Example.com";
            var screen = Phone.Run(ToTheHub(email));

            // The alert text shows up while the reset is handled. Phone.Last then shows where the
            // "Got it" answer left the app.
            Assert.Contains("alert: \"Password Reset Request\" \"Thanks for your request. Please check your mailbox\"", screen);
            Assert.Contains("== galbero.LogIn.Welcome ==", Phone.Last(screen));
            var row = Request(email.ToLower(), r => r.Heading == "Password Reset");
            Assert.Equal(email.ToLower(), row.Body);
            Assert.Equal("New", row.Status);
        }

        [Fact]
        public void ForgotPasswordRefusesAnEmptyEmail()
        {
            // The reset is requested without typing any e-mail first.
            var screen = Phone.Run("tap Forgot password", "tap Request Password");

            Assert.Contains("toast: No email address!", screen);
            Assert.Contains("== galbero.LogIn.forgotPassword ==", Phone.Last(screen));
            // Only the toast may appear. No alert means no reset flow ran.
            Assert.DoesNotContain("alert:", screen);
        }

        [Fact]
        public void SupportRequestFromTheHubIsStoredThenTheHubOpens()
        {
            // The hub is entered with a fixed reset address, but the row is filed under the
            // LeadEmail typed on the form. That is why the lookup uses this unique address.
            var email = "guest" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
            var screen = Phone.Run(ToTheHub("guest@example.com").Concat(new[] {
                "tap Support Request", "pick Services1 Customer Meeting", "type txtSupport Meet us on Monday",
                "type LeadName Sam Guest", "type LeadEmail " + email, "type LeadContactNo 0411222333", "tap Submit", "answer Got it" }).ToArray());

            Assert.Contains("alert: \"Your Support Request Submitted\"", screen);
            Assert.Contains("== galbero.LogIn.Welcome ==", Phone.Last(screen));
            var row = Request(email, r => r.Heading == "Support Request");
            // The four body fields hold, in order: the service picked, the request text, the lead
            // name and the contact number.
            Assert.Equal(new[] { "Customer Meeting", "Meet us on Monday", "Sam Guest", "0411222333" }, new[] { row.Body, row.Body1, row.Body2, row.Body3 });
        }

        [Fact]
        public void SupportRequestSignedOutNeedsNameEmailAndPhone()
        {
            // LeadContactNo is left out while name and e-mail are given, so the submit must be
            // refused.
            var screen = Phone.Run(ToTheHub("guest@example.com").Concat(new[] {
                "tap Support Request", "pick Services1 Technical Support", "type txtSupport No phone given", "type LeadName Sam Guest", "type LeadEmail sam@example.com", "tap Submit" }).ToArray());

            // The expected message ends with a space, matching the alert text exactly.
            Assert.Contains("alert: \"Missing something!\" \"We need your Name, Email and Contact Number \"", screen);
            Assert.Contains("== galbero.LogIn.SupportRequest ==", Phone.Last(screen));
        }

        [Fact]
        public void SupportRequestSignedInIsFiledWithTheAccountsNameAndNumber()
        {
            // The requester is the signed-in account, which many runs share. The GUID text in
            // Body1 is what lets Request find exactly this run's row.
            var text = "Signed in " + Guid.NewGuid().ToString("N");
            var screen = Phone.Run(ToTheHubSignedIn().Concat(new[] {
                "tap Support Request", "pick Services1 Technical Support", "type txtSupport " + text, "tap Submit", "answer Got it" }).ToArray());

            Assert.Contains("== galbero.LogIn.Welcome ==", Phone.Last(screen));
            var row = Request("agent@example.com", r => r.Heading == "Support Request" && r.Body1 == text);
            // No name or number was typed, so Body2 and Body3 must come from the signed-in agent's
            // account.
            Assert.Equal(new[] { "Technical Support", text, "Alex Agent", "0400000001" }, new[] { row.Body, row.Body1, row.Body2, row.Body3 });
        }

        [Fact]
        public void HubItemsAndDrawerEntriesOpenTheirPages()
        {
            // Each pick is followed by "back" so the next pick starts from the hub again. Each
            // drawer entry needs "tap imgkanban" to reopen the drawer list first.
            var screen = Phone.Run(ToTheHubSignedIn().Concat(new[] {
                "pick radial_Menu1 Project View", "back", "pick radial_Menu1 Search", "back", "pick radial_Menu1 Report View", "back",
                "pick radial_Menu1 Profile", "back", "pick radial_Menu1 Card View", "back", "pick radial_Menu1 Add Request", "back",
                "tap imgkanban", "pick listView NOC Dahsboard", "back", "tap imgkanban", "pick listView NOC Overall Progress", "back", "tap imgkanban", "pick listView Reports", "back",
                "tap imgkanban", "pick listView Create New Project", "back", "tap imgkanban", "pick listView Create Request", "back", "tap imgkanban", "pick listView Profile", "back" }).ToArray());

            Opened(screen, "pick radial_Menu1 Project View", "galbero.LogIn.ProjectUpdateView");
            Opened(screen, "pick radial_Menu1 Search", "galbero.Leads.MasterSearchSelection");
            Opened(screen, "pick radial_Menu1 Report View", "galbero.Dashboard.sunburst");
            Opened(screen, "pick radial_Menu1 Profile", "galbero.Profile.ProfilePage");
            Opened(screen, "pick radial_Menu1 Card View", "galbero.LogIn.Garraren");
            Opened(screen, "pick radial_Menu1 Add Request", "galbero.Leads.NewLead");
            // "NOC Dahsboard" is spelled as the drawer's list entry spells it.
            Opened(screen, "pick listView NOC Dahsboard", "galbero.Dashboard.NOCSummary");
            Opened(screen, "pick listView NOC Overall Progress", "galbero.Circle.MultipleCircle");
            Opened(screen, "pick listView Reports", "galbero.LogIn.OaPerformanceView");
            Opened(screen, "pick listView Create New Project", "galbero.Leads.NewProject");
            // "Create Request" and the hub's "Add Request" both open NewLead.
            Opened(screen, "pick listView Create Request", "galbero.Leads.NewLead");
            Opened(screen, "pick listView Profile", "galbero.Profile.ProfilePage");
        }

        [Fact]
        public void HubSignedOutSendsTheGuardedItemsToTheLogInPage()
        {
            // The last guarded item needs no "back", since nothing follows it in the script.
            var screen = Phone.Run(ToTheHub("guest@example.com").Concat(new[] {
                "pick radial_Menu1 Project View", "back", "pick radial_Menu1 Search", "back", "pick radial_Menu1 Report View", "back", "pick radial_Menu1 Add Request" }).ToArray());

            Opened(screen, "pick radial_Menu1 Project View", "galbero.LogInPage");
            Opened(screen, "pick radial_Menu1 Search", "galbero.LogInPage");
            Opened(screen, "pick radial_Menu1 Report View", "galbero.LogInPage");
            Opened(screen, "pick radial_Menu1 Add Request", "galbero.LogInPage");
            // App.IsUserLoggedIn still holds its value from the run just finished, so this checks
            // that the run never signed in.
            Assert.False(App.IsUserLoggedIn);
        }

        [Fact]
        public void ProfileShowsTheAccountSavesUpdatedDetailsAndLogsOut()
        {
            var name = "Pat " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // This run logs in straight from the login page with a separate account, so the edits
            // and totals checked here don't touch the shared agent account.
            var screen = Phone.Run("type entryUser profile@example.com", "type entryPassword profile123", "tap Log In", "tap imgkanban", "pick listView Profile",
                "tap Update My Information", "type Ename " + name, "type Ephoneno 0499111222", "tap Update My Information", "back", "tap Log out");

            Opened(screen, "pick listView Profile", "galbero.Profile.ProfilePage");
            // The totals are read from the profile labels as the page first shows them.
            Assert.Contains("Ecredittotal Label \"$250\"", screen);
            Assert.Contains("Eleadtotal Label \"7\"", screen);
            Assert.Contains("Erefertotal Label \"3\"", screen);
            Assert.Contains("PendingCreditText Button \"Pending Credit $0\"", screen);
            Assert.Contains("toast: Your awesome data updated!", screen);
            // After "Log out" the run must end on the login page.
            Assert.Contains("== galbero.LogInPage ==", Phone.Last(screen));
            Assert.False(App.IsUserLoggedIn);

            // The run has finished, so the credentials query is set up again by hand to read the
            // profile account's row.
            Global.LeadSearchString = "credentialscheck";
            Global.RequestUserID = "profile@example.com";
            Global.RequestUserPassword = "profile123";
            var agent = Assert.Single(Agent_azureManager.DefaultManager.GetTodoItemsAsync(false).Result);
            // The credit total stays 250 while the name and number take the typed values.
            Assert.Equal(new[] { name, "0499111222", "250" }, new[] { agent.Agent_name, agent.Agent_contact, agent.Agent_credit_total });
        }

        [Fact]
        public void ProfileClaimsCreditOpensThePaymentGatewayAndTheSubscription()
        {
            // "answer Got it" closes the claim alert, so the last command runs from the profile
            // page.
            var screen = Phone.SignedIn("tap imgkanban", "pick listView Profile", "tap Get More Credit", "tap Claim My Credit", "answer Got it", "tap Manage My Subscription");

            Assert.Contains("open: https://payg-gateway.example/", screen);
            Assert.Contains("alert: \"Awesome\" \"Your Claim Request is submitted", screen);
            Assert.Contains("== galbero.Profile.ProfilePreference", Phone.Last(screen));

            Global.salesrequest = "agent@example.com";
            // Contains rather than Single, because each run files another "Claim Credit" row for
            // the shared agent account.
            Assert.Contains(tblsupportrequestManager.DefaultManager.GetTodoItemsAsync(false).Result, r => r.Heading == "Claim Credit");
        }
    }
}
