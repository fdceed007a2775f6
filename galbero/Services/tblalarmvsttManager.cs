/*
 * Loads and saves alarm records of type tbloaalarmvstt through the table of a mobile service
 * client pointed at Constants.ApplicationURL. One shared instance, exposed by DefaultManager, owns
 * the client and table. GetTodoItemsAsync filters by the operator name and alarm type held in
 * Global, and SaveTaskAsync inserts or updates depending on whether the item already has an Id.
 */
namespace galbero.Services
{
    #region

    using Microsoft.WindowsAzure.MobileServices;
    using Microsoft.WindowsAzure.MobileServices.Sync;
    using Models;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    #endregion

    //All the Data Source is Done here

    public class tblalarmvsttManager
    {
        private MobileServiceClient client;
        private IMobileServiceTable<tbloaalarmvstt> todoTable;

        /// <summary>
        /// Built once at type initialization; the private constructor keeps callers on this
        /// instance.
        /// </summary>
        private static tblalarmvsttManager defaultInstance = new tblalarmvsttManager();
        private const string offlineDbPath = @"localstore.db";

        private tblalarmvsttManager()
        {
            client = new MobileServiceClient(Constants.ApplicationURL);

            todoTable = client.GetTable<tbloaalarmvstt>();
        }

        public static tblalarmvsttManager DefaultManager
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
            get { return todoTable is IMobileServiceSyncTable<tbloaalarmvstt>; }
        }

        public async Task<ObservableCollection<galbero.Models.tbloaalarmvstt>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {
                // Both sides are lowercased, so operator names that differ only in case, such as
                // "Ana" and "ANA", still match; rows come back in descending Id order.
                var todolList = await todoTable
                    .Where(tbloaalarmvstt => tbloaalarmvstt.Operatorname.ToLower() == Global.operatorName.ToLower() && tbloaalarmvstt.Type == Global.AlarmorTT)
                    .OrderByDescending(tbloaalarmvstt => tbloaalarmvstt.Id)
                    .ToEnumerableAsync();
                // Writes the same Global.businessmenuCount that other managers set, so its value
                // reflects whichever list loaded last.
                Global.businessmenuCount = todolList.Count();
                return new ObservableCollection<galbero.Models.tbloaalarmvstt>(todolList);
            }
            catch (MobileServiceInvalidOperationException msioe)
            {
            }
            catch (System.Exception e)
            {
            }

            // Reached only after an exception is caught and discarded, so callers get null instead
            // of an error and must check for it.
            return null;
        }


        public async Task SaveTaskAsync(galbero.Models.tbloaalarmvstt item)
        {
            try
            {
                // Items without an Id are inserted and all others are updated; errors are rethrown
                // to the caller.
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
