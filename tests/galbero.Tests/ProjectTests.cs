/*
 * Signs in as the agent with Phone.SignedIn and works the Playbook cards reached by "tap SignUp":
 * saving a card's update, searching, and opening the benchmark page through Show More. Checks read
 * the transcript and Global fields the screens fill in, such as MapData, physicalsites and
 * IsBusiness.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using galbero.Services;
using Xunit;

namespace galbero.Tests
{
    public class ProjectTests
    {
        [Fact]
        public async Task PlaybookUpdateNowStoresTheRecalculatedFunnelAndSendsIt()
        {
            // Update Now on card 1 saves the Telstra card; the transcript must then hold the
            // success toast, the FCM send to the noc or automation topic, and a message naming the
            // signed-in agent.
            var screen = Phone.SignedIn("tap SignUp", "swipe MainCardLayout 1", "tap Update Now");

            // The chunk for "tap SignUp" is the first Playbook screen, which lists Spark's card
            // but not Docomo's.
            var opened = screen.Split("\n> ").Single(s => s.StartsWith("tap SignUp"));
            Assert.Contains("== galbero.LogIn.ProjectUpdateView", opened);
            Assert.Contains("Label \"Spark NOC automation\"", opened);
            Assert.DoesNotContain("Docomo", opened);
            Assert.Contains("toast: Awesome! Your data updated", screen);
            Assert.Contains("send fcm to (noc || automation)", screen);
            Assert.Contains("TELSTRA :  Funnel information updated by agent@example.com", screen);
            Assert.DoesNotContain("crash:", screen);

            // The fetch is awaited before Global.MapData is read, so the check sees the stored
            // row.
            await tblmapdataManager.DefaultManager.GetTodoItemsAsync(false);
            // Um + Ns3 + Um3 of the Telstra row: 61 + 8 + 80
            Assert.Equal(149, Global.MapData.Single(m => m.Id == "map-1").Ns);
        }

        [Fact]
        public void PlaybookSearchFromALaterCardNarrowsAndAnEmptySearchShowsTheEngagedCards()
        {
            // Searching from card 1 must not crash when the narrowed list may hold fewer cards.
            var screen = Phone.SignedIn("tap SignUp", "swipe MainCardLayout 1", "type searchstring DOCOMO", "tap GO");
            Assert.Contains("Label \"Docomo NOC automation\"", Phone.Last(screen));
            Assert.DoesNotContain("crash:", screen);

            // A search with no match followed by Show More ends on the sorry label with no cards
            // instead of crashing.
            var none = Phone.SignedIn("tap SignUp", "type searchstring nothing like it", "tap GO", "tap Show More");
            Assert.DoesNotContain("crash:", none);
            Assert.Contains("lblSorry Label \"DALRIVIK Playbook doesn't have any thing now\"", Phone.Last(none));
            Assert.DoesNotContain("SfCardView", Phone.Last(none));

            // The two spaces after searchstring make a blank search, which brings back the full
            // card list, with Spark again, after the docomo search.
            var empty = Phone.Last(Phone.SignedIn("tap SignUp", "type searchstring docomo", "tap GO", "type searchstring  ", "tap GO"));
            Assert.Contains("Label \"Spark NOC automation\"", empty);
            Assert.DoesNotContain("lblSorry", empty);
        }

        [Fact]
        public void ShowMoreFillsTheBenchmarkForTheCardsOperatorAndAPickRefillsIt()
        {
            // Show More on card 1 opens the benchmark page for that card's operator, Telstra.
            var screen = Phone.SignedIn("tap SignUp", "swipe MainCardLayout 1", "tap Show More");
            var telstra = Phone.Last(screen);
            Assert.Contains("== galbero.Benchmark.SignupFinalPage", telstra);
            Assert.Contains("callsetup2gval Label \"98.5\"", telstra);
            Assert.Contains("range pointer 38 Orange", telstra);
            // The card's benchmark figures come from its own operator's row.
            Assert.Equal(("8000", "12000", 120), (Global.physicalsites, Global.logicalsites, Global.costpersite));

            // Picking Spark in the combo box refills the label and gauge with Spark's figures,
            // 97.2 and 51.
            var spark = Phone.Last(Phone.SignedIn("tap SignUp", "swipe MainCardLayout 1", "tap Show More", "pick comboBox Spark"));
            Assert.Contains("imgsearch22 Image Spark", spark);
            Assert.Contains("callsetup2gval Label \"97.2\"", spark);
            Assert.Contains("range pointer 51 Orange", spark);
        }

        [Fact]
        public void ACardWithoutBenchmarkAndTheHubsSignUpGoThroughSingupIsBusiness()
        {
            // IsBusiness is set to "no" before each run, so reading "yes" afterwards shows the run
            // itself set it.
            Global.IsBusiness = "no";
            var card = Phone.Last(Phone.SignedIn("tap SignUp", "type searchstring docomo", "tap GO", "tap Show More"));
            Assert.Contains("== galbero.Benchmark.SignupFinalPage", card);
            Assert.Contains("imgsearch22 Image Docomo", card);
            // Docomo's card has no benchmark figures, so the page still opens but the label is
            // empty.
            Assert.Contains("callsetup2gval Label \"\"", card);
            Assert.Equal("yes", Global.IsBusiness);

            Global.IsBusiness = "no";
            // The hub's Sign Up reaches the same page without signing in, and picking Telstra
            // shows the same 98.5 as the card route.
            var hub = Phone.Last(Phone.Run("tap QuickTour", "tap Go Back", "tap Sign Up", "pick comboBox Telstra"));
            Assert.Contains("== galbero.Benchmark.SignupFinalPage", hub);
            Assert.Contains("callsetup2gval Label \"98.5\"", hub);
            Assert.Equal("yes", Global.IsBusiness);
        }
    }
}
