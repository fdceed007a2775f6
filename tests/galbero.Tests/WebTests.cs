/*
 * Checks the web pages the app opens: each drawer entry loads its address into the web view, and a
 * link is either loaded in place or handed to the outside browser. Tests search the screen text
 * for "webView WebView" lines, which show a load, and "open:" lines, which show a hand-off.
 */
using Xunit;

namespace galbero.Tests
{
    public class WebTests
    {
        /// <summary>
        /// An attachment link; picking it in the web view must hand it out with "open:" rather than
        /// load it in place.
        /// </summary>
        const string Attachment = "https://mail.company.example/owa/service.svc/s/GetFileAttachment?id=i9a";

        [Fact]
        public void IntranetToolsLoadEachDrawerEntryAndOpenAttachmentsOutside()
        {
            var screen = Phone.SignedIn("tap imgkanban", "pick listView Calvalin Tools",
                "tap imgprofile", "pick listView Yammer",
                "tap imgprofile", "pick listView MOAI MS Pre Sales Sharepoint",
                "pick webView https://portal.company.example/sites/attachments/i9b",
                "pick webView " + Attachment);

            Assert.Contains("webView WebView https://mail.company.example/", screen);
            Assert.Contains("webView WebView https://www.yammer.com/company.example#/home", screen);
            // The trailing newline makes the check match this exact address and not a longer one
            // that starts with it.
            Assert.Contains("webView WebView https://portal.company.example/sites/MOAIMSPreSalesSolutios\n", screen);
            // a link that is not to an attachment loads in the view
            Assert.Contains("webView WebView https://portal.company.example/sites/attachments/i9b", screen);
            Assert.DoesNotContain("open: https://portal.company.example/sites/attachments/i9b", screen);
            Assert.Contains("open: " + Attachment, screen);
            Assert.DoesNotContain("crash:", screen);
        }

        [Fact]
        public void HelpVideoOpensInTheBrowserAndGoBackHidesThePage()
        {
            var screen = Phone.Run("tap QuickTour", "tap Go Back", "tap FAQ", "tap BCallBrowser");

            Assert.Contains("webView WebView https://youtu.be/ylyQPR-L_38", screen);
            Assert.Contains("open: https://youtu.be/ylyQPR-L_38", screen);
            Assert.Contains("== galbero.Web.FAQ ==", Phone.Last(screen));

            // A fresh run that leaves the page with Go Back instead: nothing may be handed to the
            // browser, and the page must end hidden.
            var back = Phone.Run("tap QuickTour", "tap Go Back", "tap FAQ", "tap Go Back");
            Assert.Contains("== galbero.Web.FAQ (hidden: nothing to see) ==", Phone.Last(back));
            Assert.DoesNotContain("open:", back);
        }
    }
}
