/*
 * These tests start the app through Phone and check the login page, the map home reached after
 * signing in, the push notification list and the quick tour. They assert on the printed screens
 * and on App.IsUserLoggedIn, which still holds its value from the run that just ended.
 */
using System.Linq;
using Xunit;

namespace galbero.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsSignedOutOnTheLogInPage()
        {
            var screen = Phone.Run();

            Assert.Contains("== galbero.LogInPage", screen);
            Assert.DoesNotContain("crash:", screen);
            Assert.False(App.IsUserLoggedIn);
        }

        [Fact]
        public void LogInOpensTheMapHomeWithItsCardsAndDrawer()
        {
            // "swipe MainCardLayout 0" moves the card layout on the home screen to card 0 before
            // the last screen is printed.
            var screen = Phone.SignedIn("tap imgkanban", "swipe MainCardLayout 0");

            var home = Phone.Last(screen);
            Assert.Contains("== galbero.LogIn.Garraren", home);
            Assert.Contains("lblCard Label \"Customer View\"", home);
            Assert.Contains("Australia, Red", home);
            Assert.Contains("- \"Use Case Board\"", home);
            Assert.Contains("- \"Profile\"", home);
            Assert.True(App.IsUserLoggedIn);
        }

        [Fact]
        public void LogInRefusesEmptyFieldsAndAWrongPassword()
        {
            var empty = Phone.Run("tap Log In");
            Assert.Contains("alert: \"User Name or Password Error!\"", empty);

            // Phone.Last takes the screen before the closing "quit", here the one shown right
            // after the failed login.
            var wrong = Phone.Last(Phone.Run("type entryUser agent@example.com", "type entryPassword agent124", "tap Log In"));
            Assert.Contains("lblMessage Label \"Invalid user name or password.", wrong);
            // A refused password also clears the password field.
            Assert.Contains("entryPassword ImageEntry \"\"", wrong);
            Assert.DoesNotContain("Garraren", wrong);
        }

        [Fact]
        public void APushIsListedOnTheNotificationPageAndCleared()
        {
            var screen = Phone.SignedIn("push New Scrum from Alex scrumscrum", "tap imgkanban", "pick listView Notification");

            Assert.Contains("toast: New Scrum from Alex scrumscrum", screen);
            // The system notification puts "CDC Playbook: " before the pushed text.
            Assert.Contains("notification: CDC Playbook: New Scrum from Alex scrumscrum", screen);
            Assert.Contains("- \"New Scrum from Alex scrumscrum\"", Phone.Last(screen));

            // This is a separate run, so the list holds only this run's "Hello" before Clearall.
            var cleared = Phone.SignedIn("push Hello", "tap imgkanban", "pick listView Notification", "tap Clearall", "back", "tap imgkanban", "pick listView Notification");
            Assert.DoesNotContain("- \"Hello\"", Phone.Last(cleared));
        }

        [Fact]
        public void PastFiftyPushesTheNewestStayListed()
        {
            // Fifty-two pushes go past the fifty the test name counts, so the newest two, 51 and
            // 52, are the ones that must stay listed.
            var pushes = Enumerable.Range(1, 52).Select(i => "push Alarm " + i);

            var list = Phone.Last(Phone.SignedIn(pushes.Concat(new[] { "tap imgkanban", "pick listView Notification" }).ToArray()));

            Assert.Contains("- \"Alarm 51\"", list);
            Assert.Contains("- \"Alarm 52\"", list);
        }

        [Fact]
        public void QuickTourStepsThroughTheSlides()
        {
            // Two steps right then one left: q3b must appear on the way, and the tour ends on q2b.
            var screen = Phone.Run("tap QuickTour", "tap right", "tap right", "tap left");

            Assert.Contains("mainImage Image q3b", screen);
            Assert.Contains("mainImage Image q2b", Phone.Last(screen));
        }
    }
}
