/*
 * Fetches and saves client preference records through a mobile service table on
 * Constants.ApplicationURL, via one instance reached through DefaultManager. Before each read,
 * GetTodoItemsAsync copies the user ID and password held in Global into the request fields. It
 * then selects rows whose Clientemail equals that ID. SaveTaskAsync inserts or updates by Id.
 */
namespace galbero.Services
{
    #region

    using Microsoft.WindowsAzure.MobileServices;
    using Microsoft.WindowsAzure.MobileServices.Sync;
    using Models;
    using System.Collections.ObjectModel;
    using System.Net.Http;
    using System.Threading.Tasks;

    #endregion

    //All the Data Source is Done here

    public class tblclientpreferenceManager
    {

        private MobileServiceClient client;
        private IMobileServiceTable<tblclientpreference> todoTable;

        /// <summary>
        /// Created once at type initialization; the private constructor keeps callers on this
        /// instance.
        /// </summary>
        private static tblclientpreferenceManager defaultInstance = new tblclientpreferenceManager();
        private const string offlineDbPath = @"localstore.db";

        private tblclientpreferenceManager()
        {
            client = new MobileServiceClient(Constants.ApplicationURL);

            todoTable = client.GetTable<tblclientpreference>();
        }

        public static tblclientpreferenceManager DefaultManager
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
            get { return todoTable is IMobileServiceSyncTable<tblclientpreference>; }
        }

        public async Task<ObservableCollection<tblclientpreference>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {

                // These copies happen on every call, before the query runs, and they stay in place
                // even if the query later fails.
                Global.RequestUserID = Global.UserID;
                Global.RequestUserPassword = Global.UserPassword;

                // Matches Clientemail exactly against Global.UserID; unlike the other managers,
                // this read applies no ordering and keeps no count.
                var todolList = await todoTable
                   .Where(tblclientpreference => tblclientpreference.Clientemail == Global.UserID)
                   .ToEnumerableAsync();

                return new ObservableCollection<tblclientpreference>(todolList);

            }
            catch (MobileServiceInvalidOperationException msioe)
            {
            }
            catch (System.Exception e)
            {
            }

            // Reached only after an exception is swallowed above, so the caller gets null rather
            // than an error.
            return null;
        }


        public async Task SaveTaskAsync(tblclientpreference item)
        {
            try
            {
                // A null Id means a new row to insert, and any other Id updates the existing row;
                // errors are rethrown.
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
                throw;
            }
        }
    }
}
