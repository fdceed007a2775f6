/*
 * Reads and saves business menu entries through a mobile service table at
 * Constants.ApplicationURL, using one shared instance from DefaultManager. GetTodoItemsAsync
 * narrows rows to the user country held in Global and records how many it found. SaveTaskAsync
 * chooses insert or update by whether the item has an Id.
 */
namespace galbero.Services
{
    #region

    using Microsoft.WindowsAzure.MobileServices;
    using Microsoft.WindowsAzure.MobileServices.Sync;
    using Models;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Net.Http;
    using System.Threading.Tasks;

    #endregion

    //All the Data Source is Done here

    public class tblbusinessMenuManager
    {

        private MobileServiceClient client;
        private IMobileServiceTable<tblbusinessmenu> todoTable;

        /// <summary>
        /// Single instance created at type initialization; the private constructor prevents any
        /// other.
        /// </summary>
        private static tblbusinessMenuManager defaultInstance = new tblbusinessMenuManager();
        private const string offlineDbPath = @"localstore.db";

        private tblbusinessMenuManager()
        {
            client = new MobileServiceClient(Constants.ApplicationURL);

            todoTable = client.GetTable<tblbusinessmenu>();
        }

        public static tblbusinessMenuManager DefaultManager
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
            get { return todoTable is IMobileServiceSyncTable<tblbusinessmenu>; }
        }

        public async Task<ObservableCollection<tblbusinessmenu>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {
                // Only rows whose Countrycode equals Global.UserCountry are fetched, sorted by
                // Menuname in descending order.
                var todolList = await todoTable
                    .Where(tblbusinessmenu => tblbusinessmenu.Countrycode == Global.UserCountry)
                    .OrderByDescending(tblbusinessmenu => tblbusinessmenu.Menuname)
                    .ToEnumerableAsync();
                // Global.businessmenuCount is also written by other managers, so its value follows
                // the most recent load.
                Global.businessmenuCount = todolList.Count();
                return new ObservableCollection<tblbusinessmenu>(todolList);
            }
            catch (MobileServiceInvalidOperationException msioe)
            {
            }
            catch (System.Exception e)
            {
            }

            // Exceptions are caught and dropped above, leaving callers with null to check.
            return null;
        }


        public async Task SaveTaskAsync(tblbusinessmenu item)
        {
            try
            {
                // A null Id means insert, and any other value updates the existing row; failures
                // are rethrown.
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
