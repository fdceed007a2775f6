/*
 * Drives the app through scripted taps, picks, swipes and typed text with Phone.Run, then checks
 * the rendered transcript of the NOC dashboards, reports, transformation sunbursts and the admin
 * Update Data grid. Most tests start at the radial hub and go on to the kanban list. Some then
 * read stored rows back through a table manager's DefaultManager to confirm what a screen action
 * saved. A Global field such as AccountProjectAll or projectLoadManagersel is set before those
 * reads, and Guid-based text keeps each run's saved values apart from earlier runs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using galbero.Services;
using Xunit;

namespace galbero.Tests
{
    public class DashboardTests
    {
        // The radial hub (LogIn.Welcome), reached from the log-in page's quick tour.
        static readonly string[] Hub = { "tap QuickTour", "tap Go Back" };

        // Signed in from the hub ("Transformation" asks to log in), then back past the map home
        // and the hidden log-in page to the hub.
        static string[] SignedInHub(params string[] commands) =>
            Hub.Append("tap GridItem3r").Concat(Phone.LogIn).Concat(new[] { "back", "back" }).Concat(commands).ToArray();

        /// <summary>
        /// Signs in with the admin account and opens Update Data from the kanban list; the last
        /// test shows that this entry is missing after an agent sign-in.
        /// </summary>
        static readonly string[] Admin = { "type entryUser admin@example.com", "type entryPassword admin123", "tap Log In", "tap imgkanban", "pick listView Update Data" };

        [Fact]
        public void NocSummaryShowsTheSeededCardsAndOpensReportsSunburstsAndDrawerPages()
        {
            // Swiping to card index 2 lands on the third card, whose label, range pointer 89 and
            // badge 9 are checked below.
            var screen = Phone.Run(Hub.Concat(new[] { "tap imgkanban", "pick listView NOC Dahsboard", "swipe MainCardLayout 2" }).ToArray());
            var card = Phone.Last(screen);
            Assert.Contains("lbl3 Label \"Transition\"", card);
            Assert.Contains("range pointer 89", card);
            Assert.Contains("badge32 SfBadgeView 9", card);
            Assert.Contains("button32 Button \"Done\"", card);

            // One run chains several pages: tapping the card opens the performance view, back
            // returns, the menu leads to overall progress, and after another back the sunburst
            // button opens the multiple-circle page.
            var opened = Phone.Run(Hub.Concat(new[] { "tap imgkanban", "pick listView NOC Dahsboard", "tap MainCardLayout", "back",
                "tap Menu", "pick listView NOC Overall Progress", "back", "pick ControlButton Show Sunburst" }).ToArray());
            Assert.Contains("== galbero.LogIn.OaPerformanceView", opened);
            Assert.Contains("== galbero.Circle.MultipleCircle", opened);
            // Only the final screen, the sunburst, has to show the Transition total of 13.
            Assert.Contains("Transition: 13", Phone.Last(opened));

            var transformation = Phone.Run(Hub.Concat(new[] { "tap imgkanban", "pick listView NOC Dahsboard", "pick ControlButton Transformation" }).ToArray());
            Assert.Contains("== galbero.Dashboard.sunburst", Phone.Last(transformation));
        }

        [Fact]
        public async Task ReportsUpdateAsksToLogInThenStoresTheChosenStatusesAndComment()
        {
            // The Guid suffix makes the comment unique to this run, so the stored-row check can't
            // pass on text saved by an earlier run.
            var comment = "Pilot moved " + Guid.NewGuid().ToString("N");
            var screen = Phone.Run(Hub.Concat(new[] { "tap imgkanban", "pick listView Reports", "tap Update" }).Concat(Phone.LogIn).Concat(new[] {
                "back", "back", "swipe MainCardLayout 1", "tap Update", "pick presalespicker Escalation", "pick performancepicker On Track",
                "type status_comment " + comment, "tap Update Now" }).ToArray());

            // The first Update is tapped while signed out, so this toast comes before the log-in
            // steps; the two backs return to the report cards, and the card at swipe index 1 is
            // the one later read as row oa-2.
            Assert.Contains("toast: You need to login first to update", screen);
            Assert.Contains(comment, Phone.Last(screen));
            // AccountProjectAll is set to "all" before the fetch, because the read below must find
            // row oa-2 among the results.
            Global.AccountProjectAll = "all";
            var spark = (await tbloaPerformanceManager.DefaultManager.GetTodoItemsAsync(false)).Single(a => a.Id == "oa-2");
            Assert.Equal(comment, spark.Projectcomment);
            // The two pickers' choices, Escalation and On Track, come back as the codes p1 and a2;
            // Postsales, Area and Completion are pinned too, so an update that overwrote them
            // would fail.
            Assert.Equal("p1", spark.Presales);
            Assert.Equal("a2", spark.Netperformance);
            Assert.Equal("p2", spark.Postsales);
            Assert.Equal("Transformation", spark.Area);
            Assert.Equal("45", spark.Completion);
        }

        [Fact]
        public void ReportsSearchAndSegmentsNarrowTheAccounts()
        {
            // From the last card, so the narrower list brings the card index back.
            var screen = Phone.Run(Hub.Concat(new[] { "tap imgkanban", "pick listView Reports", "swipe MainCardLayout 2", "type searchstring DOCOMO", "tap Search" }).ToArray());
            // The search runs from card index 2, so a narrowed list shorter than that would show
            // up as a crash line here.
            Assert.DoesNotContain("crash:", screen);
            Assert.Contains("Label \"Docomo\"", Phone.Last(screen));
            Assert.DoesNotContain("Label \"Telstra\"", Phone.Last(screen));

            // Picking the Transformation segment keeps Spark and drops Docomo.
            var segment = Phone.Run(Hub.Concat(new[] { "tap imgkanban", "pick listView Reports", "pick ControlButton Transformation" }).ToArray());
            Assert.Contains("Label \"Spark\"", Phone.Last(segment));
            Assert.DoesNotContain("Label \"Docomo\"", Phone.Last(segment));
        }

        [Fact]
        public void TransformationShowsEachAreasSunburst()
        {
            // SignedInHub logs in first, so "tap GridItem3r" opens Transformation instead of the
            // log-in page; the three area buttons are then picked in turn.
            var screen = Phone.Run(SignedInHub("tap GridItem3r", "pick ControlButton Automation", "pick ControlButton SDE 3.0", "pick ControlButton Localization"));

            // Splitting on "\n> " gives one chunk per command, each starting with the command text
            // and a newline, so After returns the screen a single pick produced.
            var screens = screen.Split("\n> ");
            string After(string command) => screens.Single(s => s.StartsWith(command + "\n"));
            // Each sunburst level is indented two more spaces than its parent (operator, then
            // sub-area, then item), and here all three carry the same count, 7.
            Assert.Contains("Telstra: 7\n  Robots: 7\n    Alarm triage: 7", After("pick ControlButton Automation"));
            Assert.Contains("Docomo: 4", After("pick ControlButton Automation"));
            Assert.Contains("lblTop Label \"SDE 3.0 Implementation\"", After("pick ControlButton SDE 3.0"));
            Assert.Contains("Spark: 5\n  Std Apps: 5", After("pick ControlButton SDE 3.0"));
            // Robots belongs only to Automation, so its absence shows that the SDE 3.0 pick
            // replaced the earlier data instead of adding to it.
            Assert.DoesNotContain("Robots", After("pick ControlButton SDE 3.0"));
            Assert.Contains("Team: 9\n    Local hires: 9", After("pick ControlButton Localization"));
        }

        [Fact]
        public void TransformationAsksASignedOutUserToLogIn()
        {
            // Without SignedInHub's log-in steps, the same GridItem3r tap ends on LogInPage.
            var screen = Phone.Run(Hub.Append("tap GridItem3r").ToArray());

            Assert.Contains("== galbero.LogInPage", Phone.Last(screen));
        }

        [Fact]
        public void NocOverallProgressShowsTheProjectLoadDoughnutAndItsFilter()
        {
            var screen = Phone.Run(Hub.Concat(new[] { "tap imgkanban", "pick listView NOC Overall Progress" }).ToArray());
            // Unfiltered, the doughnut is titled MOAI and has three segments; the telstra filter
            // below narrows it to the Telstra NOC chart with Automation=40 alone.
            Assert.Contains("Chart SfChart MOAI\ndoughnut: Pre Sales=62, Transition=89, Automation=68", Phone.Last(screen));

            var filtered = Phone.Run(Hub.Concat(new[] { "tap imgkanban", "pick listView NOC Overall Progress", "type txtSearch telstra" }).ToArray());
            Assert.Contains("Chart SfChart Telstra NOC\ndoughnut: Automation=40", Phone.Last(filtered));
        }

        [Fact]
        public void NocOverallProgressSaysSoWhenTheFilterFindsNothing()
        {
            // A filter that matches no row gives this toast instead of a chart.
            var screen = Phone.Run(Hub.Concat(new[] { "tap imgkanban", "pick listView NOC Overall Progress", "type txtSearch nowhere" }).ToArray());

            Assert.Contains("toast: Nothing found! Please try some other keywords", screen);
        }

        [Fact]
        public async Task AdminUpdateStoresGridEditsAndClosesAndDuplicatesProjectRows()
        {
            // The eight hex characters of a fresh Guid make the Item unique to this run, so the
            // later Contains and DoesNotContain checks see only this row.
            var subject = "Audit " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Row 7's Statusn is typed as 70, then on the performance summary row 4 is picked and
            // duplicated, and the copy at row 5 gets the new Item text.
            var screen = Phone.Run(Admin.Concat(new[] { "type dataGrid 7 Statusn 70", "tap Performance Summary Update",
                "pick dataGrid 4 0", "tap Duplicate", "type dataGrid 5 Item " + subject }).ToArray());

            // The copy keeps row 4's other columns (Telstra NOC, aautomation, telstra, 40) and
            // differs only in the typed Item.
            Assert.Contains("5: Telstra NOC | aautomation | " + subject + " | telstra | 40", Phone.Last(screen));
            var noc = (await tblnocsummaryManager.DefaultManager.GetTodoItemsAsync(false)).Single(n => n.Id == "noc-7");
            Assert.Equal(70, noc.Statusn);
            // Subitem still reads Use Cases, which shows the Statusn edit touched only that
            // column.
            Assert.Equal("Use Cases", noc.Subitem);

            // A second run picks row 5 and deletes it, so the subject must vanish from both the
            // grid and the store, leaving only the original Telstra NOC row.
            var deleted = Phone.Run(Admin.Concat(new[] { "tap Performance Summary Update", "pick dataGrid 5 0", "tap Delete" }).ToArray());
            Assert.DoesNotContain(subject, Phone.Last(deleted));
            // projectLoadManagersel is set to "updatedata" before the fetch, so the rows are read
            // under that selection.
            Global.projectLoadManagersel = "updatedata";
            var rows = await tblprojectloadManager.DefaultManager.GetTodoItemsAsync(false);
            Assert.DoesNotContain(rows, r => r.Item == subject);
            Assert.Single(rows, r => r.Uname == "Telstra NOC");
        }

        [Fact]
        public async Task AdminCountEditKeepsPercentAreasAsAFractionInTheSunburst()
        {
            // Row 16 gets Count 45 and row 2 gets Count 6; the checks show Sunburst stored as 45 /
            // 100 = 0.45 for the first and as the raw 6 for the second.
            Phone.Run(Admin.Concat(new[] { "type dataGrid 16 Count 45", "type dataGrid 2 Count 6" }).ToArray());

            var rows = await tblnocsummaryManager.DefaultManager.GetTodoItemsAsync(false);
            var sde = rows.Single(n => n.Id == "noc-16");
            Assert.Equal(45, sde.Count);
            Assert.Equal(0.45f, sde.Sunburst);
            var presales = rows.Single(n => n.Id == "noc-2");
            Assert.Equal(6, presales.Count);
            Assert.Equal(6f, presales.Sunburst);
        }

        [Fact]
        public void UpdateDataIsOnlyForTheSuperAccountAndProjectRowsNeedASelection()
        {
            var agent = Phone.SignedIn("tap imgkanban");
            // After an agent sign-in, the kanban list has no Update Data entry.
            Assert.DoesNotContain("- \"Update Data\"", Phone.Last(agent));

            var screen = Phone.Run(Admin.Concat(new[] { "tap Performance Summary Update", "tap Delete", "tap Duplicate" }).ToArray());
            // Delete and Duplicate with no row selected each raise the toast, so splitting on it
            // gives three pieces, a count of 2, and the grid still ends at row 4.
            Assert.Equal(2, screen.Split("toast: Select an item first").Length - 1);
            Assert.Contains("4: Telstra NOC", Phone.Last(screen));
            Assert.DoesNotContain("\n5: ", Phone.Last(screen));
        }
    }
}
