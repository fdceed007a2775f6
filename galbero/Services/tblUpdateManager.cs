/*
 * Reads and writes tblCRM entries through an Azure Mobile Apps table, behind one shared instance
 * exposed as DefaultManager. Reads return the entries for the lead held in Global.GlobalLeadID,
 * newest first, and store their count in Global.CRMEntryCount.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using galbero.Models;
using Microsoft.WindowsAzure.MobileServices;
using System.Net.Http;
using System.Linq;

namespace galbero.Services
{
    public class tblUpdateManager
    {
        MobileServiceClient client;
        IMobileServiceTable<tblCRM> todoTable;

        static tblUpdateManager defaultInstance = new tblUpdateManager();
        const string offlineDbPath = @"localstore.db";


        public static tblUpdateManager DefaultManager
        {
            get { return defaultInstance; }
            private set { defaultInstance = value; }
        }


        public MobileServiceClient CurrentClient
        {
            get { return client; }
        }

        public bool IsOfflineEnabled
        {
            get { return todoTable is Microsoft.WindowsAzure.MobileServices.Sync.IMobileServiceSyncTable<tblCRM>; }
        }
        tblUpdateManager()
        {
            client = new MobileServiceClient(Constants.ApplicationURL);
           
            this.todoTable = client.GetTable<tblCRM>();
        }



        public async Task<ObservableCollection<tblCRM>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {


                // The filter and ordering are sent to the service, and ToEnumerableAsync runs the
                // query and returns the matching rows.
                var data = await todoTable
                .Where(tblCRM => tblCRM.LEADID == Global.GlobalLeadID)
                .OrderByDescending(tblCRM => tblCRM.CreatedAt)
                .ToEnumerableAsync();


                Global.CRMEntryCount = data.Count();
               


                return new ObservableCollection<tblCRM>(data);

            }
            catch (MobileServiceInvalidOperationException msioe)
            {

            }
            catch (Exception e)
            {


            }
            // Reached only after an exception, so callers get null rather than an empty
            // collection.
            return null;
        }



        public async Task SaveTaskAsync(tblCRM item)
        {
            try
            {


                // A null Id marks a new entry and inserts it; any other entry is sent as an update
                // to the existing row.
                if (item.Id == null)
                {


                    await todoTable.InsertAsync(item);

                }
                else
                {
                    await todoTable.UpdateAsync(item);
                }
            }
            catch (Exception e)
            {
                throw;


            }


        }




    }
}
