/*
 * Drives the app through scripted phone steps and checks both the screen text and the stored cards
 * those steps leave behind. Each test builds a step list, often by appending to AddUseCase or
 * SignedInHub. It runs the list through Phone, then asserts on the returned screen text and on
 * records read back through CardsOf or the project manager. CardsOf and the project lookup both
 * work by setting static Global fields before the query, so those fields are state shared across
 * tests and must be set before each read. Unique suffixes keep each run's records apart from rows
 * left by earlier runs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using galbero.Models;
using galbero.Services;
using Xunit;

namespace galbero.Tests
{
    public class UseCaseBoardTests
    {
        // The hub signed in: its radial menu signs in first, then the quick tour leads back to it.
        static readonly string[] SignedInHub =
        {
            "tap QuickTour", "tap Go Back", "pick radial_Menu1 Card View",
            "type entryUser agent@example.com", "type entryPassword agent123", "tap Log In",
            "back", "back", "back", "back", "tap QuickTour", "tap Go Back",
        };

        /// <summary>
        /// Steps that reach the use-case form from the signed-in app; the tests that add a use case
        /// append their own form entries after these.
        /// </summary>
        static readonly string[] AddUseCase = { "tap LogIn", "tap imgprofile", "pick listView Add Use Case" };

        // The cards of tblReferralscdc whose postcode (operator code) is the given one, through the
        // query the use-case form runs for its prediction.
        static async Task<tblReferrals[]> CardsOf(string operatorCode)
        {
            // These globals are static, so each call overwrites whatever the previous call or test
            // left in them.
            Global.operatorCode = operatorCode;
            Global.PredictionCall = "yes";
            // ToArray takes a snapshot, so a count taken before a run can be compared with a count
            // taken after it.
            return (await tblReferralsManager.DefaultManager.GetTodoItemsAsync(false)).ToArray();
        }

        /// <summary>
        /// Returns the one screen line holding the column title and a colon, such as "Fresh: ...";
        /// Single throws if no line or more than one line matches, which fails the test.
        /// </summary>
        static string Column(string screen, string title) => screen.Split('\n').Single(l => l.Contains(title + ":"));

        /// <summary>
        /// Appends the first 8 hex digits of a new Guid, e.g. "Automate alarm triage 3f2a9c1d", so
        /// assertions can tell this run's record from any left by earlier runs.
        /// </summary>
        static string Unique(string text) => text + " " + Guid.NewGuid().ToString("N").Substring(0, 8);

        [Fact]
        public async Task SubmittedUseCaseIsAFreshCardWithItsScoreAndAPushToTheSkillTags()
        {
            var details = Unique("Automate alarm triage");
            // Counted before the run because the expected score adds one point for each card the
            // operator already has.
            var before = (await CardsOf("2000")).Length;

            var screen = Phone.SignedIn(AddUseCase.Concat(new[] { "tap mchip1", "tap chip12", "pick comboBox Sydney", "type leaddetails " + details, "tap Submit", "back" }).ToArray());

            // The push body carries the signed-in user and the typed details, so the unique text
            // ties this push to this submission.
            Assert.Contains("hub galbero: send fcm to (noc || automation): {\"notification\":{\"body\":\"New prospect added by agent@example.com - " + details + "\"", screen);
            // Phone.Last gives the final screen, the board after going back, where the new card
            // must sit in the Fresh column.
            Assert.Contains(details, Column(Phone.Last(screen), "Fresh"));
            var card = Assert.Single(await CardsOf("2000"), c => c.Long_comment == details);
            // The chips tapped become the category and subcategory, the city picked becomes
            // Lead_name, and a new card starts in the Fresh column.
            Assert.Equal(("KANBAN", "Fresh", "Sydney", "Category 1", "Use Case 1.2"), (card.Sourcename, card.Confirmationdate, card.Lead_name, card.Service_category, card.Service_subcategory));
            // 30 (operator) * 80 ("automat" in the text) / 100, one point per earlier card of the operator, 3 + 3.
            Assert.Equal(24 + before + 6, card.Totalassign);
        }

        [Fact]
        public async Task UseCaseWithoutDetailsIsSaved()
        {
            // Melbourne files under code 3000, as the project test also shows, so the count must
            // rise by one even though no details were typed.
            var before = (await CardsOf("3000")).Length;

            var screen = Phone.SignedIn(AddUseCase.Concat(new[] { "tap mchip1", "tap chip12", "pick comboBox Melbourne", "tap Submit" }).ToArray());

            Assert.DoesNotContain("crash:", screen);
            Assert.Contains("lblStat Label \"Awesome! Submit another prospect or go back!\"", screen);
            Assert.Equal(before + 1, (await CardsOf("3000")).Length);
        }

        [Fact]
        public async Task UseCaseWithItsOperatorClearedIsRefused()
        {
            var details = Unique("Robotic ticket closing");

            // Typing text that matches no entry into the combo box after picking Melbourne clears
            // the selection, so the submit must be refused.
            var screen = Phone.SignedIn(AddUseCase.Concat(new[] { "tap mchip3", "tap chip31", "pick comboBox Melbourne", "type comboBox Nowhere", "type leaddetails " + details, "tap Submit" }).ToArray());

            Assert.Contains("alert: \"Operator name needed\" \"Select operator name, can't continue\"", screen);
            Assert.DoesNotContain("New prospect added", screen);
            // The details are unique, so their absence under 3000 shows that nothing was saved for
            // the operator that was picked and then cleared.
            Assert.DoesNotContain(await CardsOf("3000"), c => c.Long_comment == details);

            // No operator ever picked: the same alert, then picking one saves the use case.
            screen = Phone.SignedIn(AddUseCase.Concat(new[] { "tap mchip2", "tap chip21", "type leaddetails " + details, "tap Submit", "answer OK", "pick comboBox Sydney", "tap Submit" }).ToArray());

            Assert.DoesNotContain("crash:", screen);
            Assert.Contains("alert: \"Operator name needed\" \"Select operator name, can't continue\"", screen);
            // Sydney files under 2000; Single also shows that the refused first submit did not
            // leave a second copy.
            Assert.Single(await CardsOf("2000"), c => c.Long_comment == details);
        }

        [Fact]
        public async Task NewProjectFromTheHubIsStoredAsPostSalesSdp2AndPushed()
        {
            var name = Unique("Alarm analytics pilot");

            // Goes through the hub rather than AddUseCase; the hub's form has its own LeadName
            // field and SubmitLeads button.
            var screen = Phone.Run(SignedInHub.Concat(new[] { "tap Create New Project", "type LeadName " + name, "type leaddetails Pilot in the Sydney NOC", "pick comboBox Melbourne", "tap SubmitLeads" }).ToArray());

            Assert.Contains("hub galbero: send fcm to (noc || automation): {\"notification\":{\"body\":\"New project added by agent@example.com - Pilot in the Sydney NOC\"", screen);
            Assert.Contains("lblStat Label \"Awesome job! Submit another project or go back!\"", Phone.Last(screen));
            // The lookup is expected to return only this project once Global.projectUpdateAll
            // holds its unique name, so the field is set first; Single fails on zero or several
            // matches.
            Global.projectUpdateAll = name;
            var project = Assert.Single(await tblprojectupdateManager.DefaultManager.GetTodoItemsAsync(false));
            Assert.Equal(("Post Sales", "SDP2", "Melbourne", "3000", "New Project Created"), (project.Type, project.Tg, project.Customer, project.Customercode, project.Comment));
        }

        [Fact]
        public void NewProjectWithoutDetailsIsRefused()
        {
            var name = Unique("Empty project");

            // The details field is left empty here, unlike the use-case form, which still saves
            // without details.
            var screen = Phone.Run(SignedInHub.Concat(new[] { "tap Create New Project", "type LeadName " + name, "pick comboBox Sydney", "tap SubmitLeads" }).ToArray());

            Assert.Contains("alert: \"Almost there!\" \"Mandatory field missing, can't continue!!\"", screen);
            Assert.DoesNotContain("New project added", screen);
        }

        [Fact]
        public async Task BoardShowsTheCardsInTheirColumnsSearchesMovesAndUpdatesThem()
        {
            var benefit = Unique("Fewer tickets");

            var screen = Phone.SignedIn("tap LogIn", "type txtSearch spark", "type txtSearch",
                "drag kanban \"Predictive site maintenance\" Completed",
                "pick kanban Ticket auto-triage for Spark", "pick kanban Ticket auto-triage for Spark",
                "type txtdesc Triage tickets by alarm pattern", "type txtbenefit " + benefit, "tap Update Now");

            // The assertions below pick single screens out of this split by index, so adding or
            // removing a step changes which screen each index refers to.
            var screens = screen.Split("\n> ");
            Assert.DoesNotContain("still busy", screen);
            Assert.Contains("Alarm correlation for the Telstra NOC", Column(screens[4], "Fresh"));
            Assert.Contains("Predictive site maintenance", Column(screens[4], "Waiting"));
            Assert.Contains("Fresh: (no cards)\nWorking: Ticket auto-triage for Spark\nWaiting: (no cards)", screens[5]);
            Assert.Contains("Predictive site maintenance", Column(screens[7], "Completed"));
            Assert.Contains("hub galbero: send fcm to (noc || automation): {\"notification\":{\"body\":\"TELSTRA : Predictive site maintenance, Status changed to Completed by agent@example.com\"", screens[7]);
            Assert.Contains("UpdateFrame Frame", screens[9]);
            Assert.Contains("Status changed to Stage 1", screens[12]);
            // The drag is checked in the store as well as on screen: a card's Confirmationdate
            // holds the name of its column.
            Assert.Equal("Completed", (await CardsOf("Telstra")).Single(c => c.Id == "usecase-3").Confirmationdate);
            var updated = (await CardsOf("Spark")).Single(c => c.Id == "usecase-2");
            // Lead_email, Totalassign and the title are checked alongside the two typed fields, so
            // the update must leave the card's other values as they were.
            Assert.Equal(("5MUSD", 35, "Ticket auto-triage for Spark", "Triage tickets by alarm pattern", benefit),
                (updated.Lead_email, updated.Totalassign, updated.Long_comment, updated.Descriptioncdc, updated.Bebefitcdc));
        }

        [Fact]
        public async Task DailyScrumFromANotificationPostsALineWithItsPushAndDeletesTheSelectedCard()
        {
            var line = Unique("Checked the alarm rules");
            // The notification page hides itself once it opened the board, so the second visit goes
            // through the map home's drawer.
            var screen = Phone.SignedIn("push New Scrum from Alex scrumscrum", "tap imgkanban", "pick listView Notification", "pick notificationListView New Scrum from Alex scrumscrum",
                "type txtSearch " + line, "back", "back", "tap imgkanban", "pick listView Notification", "pick notificationListView New Scrum from Alex scrumscrum",
                "pick scrumView " + line, "tap imgprofile", "pick listView Delete");

            Assert.DoesNotContain("still busy", screen);
            Assert.Contains("hub galbero: send fcm to (noc || automation): {\"notification\":{\"body\":\"New Scrum from agent@example.com - " + line + "\"", screen);
            // The posted line must appear under the [Today] heading of the scrum view.
            Assert.Contains("[Today]\n  - " + line, screen);
            var card = (await CardsOf("noc")).Single(c => c.Long_comment == line);
            // Deleting the card keeps its record: it stays in the store, marked by Sourcename
            // "scrumscrum" and Confirmationdate "delete".
            Assert.Equal(("scrumscrum", "delete"), (card.Sourcename, card.Confirmationdate));
        }
    }
}
