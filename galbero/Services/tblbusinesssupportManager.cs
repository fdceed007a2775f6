/*
 * Loads and saves business support entries through a mobile service table on
 * Constants.ApplicationURL, via a single shared instance. Reads return active entries for the user
 * country held in Global and record their number in Global.businesssupportCount. Saves insert new
 * items or update existing ones, chosen by Id.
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

    public class tblbusinesssupportManager
    {

        private MobileServiceClient client;
        private IMobileServiceTable<tblbusinesssupport> todoTable;

        /// <summary>
        /// Built once at type initialization; the private constructor keeps this the only instance.
        /// </summary>
        private static tblbusinesssupportManager defaultInstance = new tblbusinesssupportManager();
        private const string offlineDbPath = @"localstore.db";

        private tblbusinesssupportManager()
        {
            client = new MobileServiceClient(Constants.ApplicationURL);

            todoTable = client.GetTable<tblbusinesssupport>();
        }

        public static tblbusinesssupportManager DefaultManager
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
            get { return todoTable is IMobileServiceSyncTable<tblbusinesssupport>; }
        }

        public async Task<ObservableCollection<tblbusinesssupport>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {
                // Isactive must equal the exact string "yes", so rows holding "Yes" or "YES" are
                // left out; results are sorted by Supporttype in descending order.
                var todolList = await todoTable
                    .Where(tblbusinesssupport => tblbusinesssupport.Countrycode == Global.UserCountry && tblbusinesssupport.Isactive == "yes")
                    .OrderByDescending(tblbusinesssupport => tblbusinesssupport.Supporttype)
                    .ToEnumerableAsync();
               // Updated after every successful load with the number of rows returned.
               Global.businesssupportCount = todolList.Count();
                return new ObservableCollection<tblbusinesssupport>(todolList);
            }
            catch (MobileServiceInvalidOperationException msioe)
            {
            }
            catch (System.Exception e)
            {
            }

            // Reached only after an exception is swallowed above, so callers receive null and must
            // check for it.
            return null;
        }


        public async Task SaveTaskAsync(tblbusinesssupport item)
        {
            try
            {
                // Items with a null Id are inserted and the rest are updated; any failure is
                // rethrown.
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
