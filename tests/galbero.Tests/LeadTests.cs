/*
 * These tests reach lead search through the hub, sign in on the way, and run searches and lead
 * actions as a script. They check each command's screen, picked out of the output by splitting on
 * "\n> ". Stored results are read back through the managers after setting the Global fields each
 * query uses. Credit is compared before and after the run rather than against a fixed number,
 * because every run that accepts a lead spends more of it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using galbero.Models;
using galbero.Services;
using Xunit;

namespace galbero.Tests
{
    public class LeadTests
    {
        // The hub is reached from the quick tour; its "Search" item asks a signed-out user to log
        // in, and two backs from the map home return to it signed in.
        static string Search(string account, string password, params string[] commands)
        {
            // "tap GridItem2r" opens the hub's Search item. Signed out, it leads to the login
            // form; after logging in, the two backs return to the hub, and the second tap opens
            // search signed in.
            var start = new[] { "tap QuickTour", "tap Go Back", "tap GridItem2r",
                "type entryUser " + account, "type entryPassword " + password, "tap Log In", "back", "back", "tap GridItem2r" };
            return Phone.Run(start.Concat(commands).ToArray());
        }

        static string AsAgent(params string[] commands) => Search("agent@example.com", "agent123", commands);

        /// <summary>
        /// The agent row is read through the same credentials query the login uses, so the credit
        /// balance can be compared across a run.
        /// </summary>
        static async Task<Agent_azure> AgentRow()
        {
            Global.LeadSearchString = "credentialscheck";
            Global.RequestUserID = "agent@example.com";
            Global.RequestUserPassword = "agent123";
            return (await Agent_azureManager.DefaultManager.GetTodoItemsAsync(false)).Single();
        }

        [Fact]
        public void SearchShowsTheMatchingLeadsOfTheUsersCountryAndTheStatusFilterNarrowsTheOwnOnes()
        {
            var screen = AsAgent("type MainSearchBox fibre", "tap Search", "tap My Opportunities", "pick status_picker Pending");

            // Splitting on "\n> " gives one chunk per command, each starting with the command's
            // text. Single then picks the screen printed right after "tap Search".
            var found = screen.Split("\n> ").Single(s => s.StartsWith("tap Search"));
            Assert.Contains("[*CDC Playbook*]", found);
            Assert.Contains("\"Fibre backhaul outage\"", found);
            Assert.DoesNotContain("Fibre cut in Auckland", found);
            var own = screen.Split("\n> ").Single(s => s.StartsWith("tap My Opportunities"));
            Assert.Contains("\"Morgan Hill\"", own);
            Assert.Contains("\"Taylor Brooks\"", own);
            // The last screen is the one after "pick status_picker Pending".
            var pending = Phone.Last(screen);
            Assert.Contains("\"Taylor Brooks\"", pending);
            Assert.DoesNotContain("Morgan Hill", pending);
        }

        [Fact]
        public async Task AcceptingALeadAssignsItAndTakesItsPriceThenItsStatusCommentAndRatingAreStored()
        {
            // The credit is read before the run, so the check below (credit - 10) holds whatever
            // earlier runs spent.
            var credit = int.Parse((await AgentRow()).Agent_credit_total);
            var comment = "Spliced " + Guid.NewGuid().ToString("N").Substring(0, 8);

            // The script accepts the searched lead and opens its call, message and e-mail actions.
            // It then sets status, comment and a four-star rating on Casey Ng among the agent's
            // own leads.
            var screen = AsAgent("type MainSearchBox splice", "tap Search", "pick ItemsListView Fibre splice alarms",
                "tap ButtonAcceptUpdate", "tap Call", "tap Message", "tap Email", "back", "tap My Opportunities",
                "pick ItemsListView Casey Ng", "pick status_picker In Progress", "type status_comment " + comment,
                "tap ButtonAcceptUpdate", "tap r4star");

            Assert.Contains("lead_contact Label \"0400333444\"", screen);
            Assert.Contains("open: tel:0400333444", screen);
            // The SMS body is built from the signed-in agent's name.
            Assert.Contains("open: sms:0400333444?body=Hello from Alex Agent", screen);
            Assert.Contains("open: mailto:casey@example.com?", screen);
            Assert.Contains("| \"In Progress\" | \"Alex Agent\" | \"" + comment + "\"", Phone.Last(screen));

            // Accepting this lead costs 10 credits.
            Assert.Equal(credit - 10, int.Parse((await AgentRow()).Agent_credit_total));
            // The referral query reads Global.UserCountry, so it is set to the lead's country
            // before looking up lead-2.
            Global.UserCountry = "Australia";
            var lead = (await tblReferralsManager.DefaultManager.GetTodoItemsAsync(false)).Single(r => r.Id == "lead-2");
            // The accepting agent is appended after the previous "none" value, joined by "; ".
            Assert.Equal("none; agent@example.com", lead.Assignedto);
            Assert.Equal("Confirmed", lead.Credit_status);
            // These three fields make the customer-lead query return the agent's own active leads.
            Global.KanbanSearch = "Nothing";
            Global.LeadSearchString = "myactiveleads";
            Global.GlobalSearchRequestBool = false;
            var mine = (await tblviewCustomerLeadManager.DefaultManager.GetTodoItemsAsync(false)).Single(r => r.Lead_name == "Casey Ng");
            Assert.Equal(("In Progress", comment, "4"), (mine.Credit_status, mine.Long_comment, mine.Rating));
        }

        [Fact]
        public void AnInvoiceForAnOwnLeadIsSavedAsAFileAndShown()
        {
            var screen = AsAgent("type MainSearchBox fibre", "tap Search", "tap My Opportunities", "pick ItemsListView Morgan Hill",
                "tap Invoice", "type txtamount 12", "tap ButtonHeading");

            // The invoice form's screen is checked for the fields it fills from the lead and the
            // account.
            var form = screen.Split("\n> ").Single(s => s.StartsWith("tap Invoice"));
            Assert.Contains("txtServiceHeading Entry \"Transmission\"", form);
            Assert.Contains("txtaccountName Entry \"Alex Agent\"", form);
            Assert.Contains("txtaccountNo Entry \"12345678\"", form);
            var shown = Phone.Last(screen);
            Assert.Contains("== galbero.pdf.PdfViewer \"Invoice.pdf\"", shown);
            Assert.Contains("Hours Required: 12", shown);
            var opened = screen.Split('\n').Single(l => l.StartsWith("open: file://"));
            var file = new Uri(opened.Substring("open: ".Length).Split(' ')[0]).LocalPath;
            Assert.EndsWith(Path.Combine("leadmarket", "Invoice.pdf"), file);
            // "%PDF" is the header every PDF file starts with.
            Assert.StartsWith("%PDF", File.ReadAllText(file).Substring(0, 4));
        }

        [Fact]
        public async Task WithoutEnoughCreditTheLeadStaysOpenAndBuyCreditShowsAndAQuoteWaitsForAcceptance()
        {
            // This account is expected to lack the credit for the lead. A Quote is tried before
            // accepting, then accepting is tried, then Buy Credit.
            var screen = Search("newagent@example.com", "agent456", "type MainSearchBox backhaul", "tap Search",
                "pick ItemsListView Fibre backhaul outage", "tap Quote", "answer Got it!", "tap ButtonAcceptUpdate", "answer Got it", "tap ButtonBuyCredit");

            Assert.Contains("alert: \"Almost there!\" \"Please accept the property request to send a quote or invoice\"", screen);
            // The refused quote must not open the PDF page.
            Assert.DoesNotContain("galbero.pdf.MainPage", screen);
            Assert.Contains("alert: \"Almost there!\" \"We're sorry, you don't have enough credit to accept this lead.\"", screen);
            Assert.Contains("ButtonBuyCredit Button \"Buy Credit\"", screen);
            Assert.Contains("open: https://payasyougo-payment.example/", screen);
            // A lead that was not accepted keeps its details hidden.
            Assert.Contains("lead_name Label \"Accept request to view details\"", Phone.Last(screen));

            Global.UserCountry = "Australia";
            var lead = (await tblReferralsManager.DefaultManager.GetTodoItemsAsync(false)).Single(r => r.Id == "lead-1");
            // The refused accept leaves the lead unassigned.
            Assert.Equal("none", lead.Assignedto);
        }

        [Fact]
        public void ABlankSearchIsRefused()
        {
            // Search is tapped with the search box left empty.
            var screen = AsAgent("tap Search");

            Assert.Contains("toast: Type something!", screen);
            Assert.Contains("== galbero.Leads.MasterSearchSelection", Phone.Last(screen));
        }
    }
}
