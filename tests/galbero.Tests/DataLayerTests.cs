/*
 * These tests call the managers directly, without the phone screen, and set the Global fields the
 * queries read before each call. The assembly attribute turns off parallel tests because every
 * test class shares static Global state. Phone.Run also swaps Console.Out, which would mix up the
 * output of tests running at the same time.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using galbero;
using galbero.Models;
using galbero.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace galbero.Tests
{
    public class DataLayerTests
    {
        [Fact]
        public async Task LogInQueryFindsTheAccountOnlyWithItsPasscode()
        {
            // "credentialscheck" makes the agent query look up the account matching RequestUserID
            // and RequestUserPassword.
            Global.LeadSearchString = "credentialscheck";
            Global.RequestUserID = "agent@example.com";
            Global.RequestUserPassword = "agent123";
            var found = await Agent_azureManager.DefaultManager.GetTodoItemsAsync(false);
            Assert.Equal("Alex Agent", Assert.Single(found).Agent_name);

            // The passcode differs by only its last character, yet no row may come back.
            Global.RequestUserPassword = "agent124";
            Assert.Empty(await Agent_azureManager.DefaultManager.GetTodoItemsAsync(false));
        }

        [Fact]
        public async Task SavedSupportRequestComesBackForItsRequester()
        {
            // A GUID in the address keeps this row apart from rows that earlier runs saved.
            var requester = "tester" + Guid.NewGuid().ToString("N") + "@example.com";
            await tblsupportrequestManager.DefaultManager.SaveTaskAsync(new tblsupportrequest { Requester = requester, Heading = "Support Request", Body = "The map does not load" });

            // The requester is upper-cased for the lookup, so the test expects the lookup to
            // ignore case.
            Global.salesrequest = requester.ToUpper();
            var found = await tblsupportrequestManager.DefaultManager.GetTodoItemsAsync(false);

            Assert.Equal("The map does not load", Assert.Single(found).Body);
        }
    }
}
