/*
 * Wraps the Agent_azure table of the mobile backend at Constants.ApplicationURL in one shared
 * instance. GetTodoItemsAsync picks its filter from Global.LeadSearchString, so callers must set
 * that mode and the matching Global email and password fields before calling. SaveTaskAsync writes
 * a single row back.
 */
namespace galbero.Services
{
    #region

    using Microsoft.WindowsAzure.MobileServices;
    using Microsoft.WindowsAzure.MobileServices.Sync;
    using Models;
    using System.Collections.ObjectModel;
    using System.Threading.Tasks;

    #endregion

    //The agent accounts: log in, duplicate check at sign-up and the signed-in agent's profile

    public class Agent_azureManager
    {

        private MobileServiceClient client;
        private IMobileServiceTable<Agent_azure> todoTable;

        /// <summary>
        /// Created once when the class is first used; the private constructor and private setter
        /// leave this as the only instance.
        /// </summary>
        private static Agent_azureManager defaultInstance = new Agent_azureManager();

        private Agent_azureManager()
        {
            client = new MobileServiceClient(Constants.ApplicationURL);

            todoTable = client.GetTable<Agent_azure>();
        }

        public static Agent_azureManager DefaultManager
        {
            get
            {
                return defaultInstance;
            }
            private set
            {
                defaultInstance = value;
            }
        }

        public MobileServiceClient CurrentClient
        {
            get { return client; }
        }

        public bool IsOfflineEnabled
        {
            get { return todoTable is IMobileServiceSyncTable<Agent_azure>; }
        }

        /// <summary>
        /// Returns the matching rows, or an empty collection when none match (for example wrong
        /// credentials), or null when the call failed, so callers must tell these three apart.
        /// </summary>
        public async Task<ObservableCollection<Agent_azure>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {
                IMobileServiceTableQuery<Agent_azure> query;

                // Any mode other than the two strings, null included, queries the signed-in user's
                // own email and password.
                if (Global.LeadSearchString == "credentialscheck")
                {
                    query = todoTable.Where(Agent_azure => Agent_azure.Agent_email == Global.RequestUserID && Agent_azure.Passcode == Global.RequestUserPassword);
                }
                else if (Global.LeadSearchString == "duplicationsearch")
                {
                    // Matches the email alone, so any row returned means the address is already
                    // taken.
                    query = todoTable.Where(Agent_azure => Agent_azure.Agent_email == Global.RequestDuplicationID);
                }
                else
                {
                    query = todoTable.Where(Agent_azure => Agent_azure.Agent_email == Global.UserID && Agent_azure.Passcode == Global.UserPassword);
                }

                var todolList = await query.ToEnumerableAsync();

                return new ObservableCollection<Agent_azure>(todolList);

            }
            catch (MobileServiceInvalidOperationException msioe)
            {
            }
            catch (System.Exception e)
            {
            }

            // Reached only after one of the catches above swallowed the error.
            return null;
        }


        public async Task SaveTaskAsync(Agent_azure item)
        {
            try
            {
                // A null Id marks an agent not yet stored, so it is inserted; any other Id updates
                // the row with that Id.
                if (item.Id == null)
                {
                    await todoTable.InsertAsync(item);
                }
                else
                {
                    await todoTable.UpdateAsync(item);
                }
            }
            catch (System.Exception e)
            {
                // Errors reach the caller here with their original stack trace, unlike
                // GetTodoItemsAsync, which hides them.
                throw;
            }
        }
    }
}
