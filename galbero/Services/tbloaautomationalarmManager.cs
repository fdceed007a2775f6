/*
 * Reads and saves tbloaautomationalarm records through an Azure Mobile Apps table only, using one
 * shared manager instance created by the static field initializer. GetTodoItemsAsync fetches the
 * alarms whose operator name matches Global.operatorName, stores their count in
 * Global.businessmenuCount, and returns them. SaveTaskAsync inserts or updates depending on
 * whether Id is null.
 */
namespace galbero.Services
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Net.Http;
    using System.Threading.Tasks;
    using galbero.Helpers;
    using galbero.Models;
    using Microsoft.WindowsAzure.MobileServices;
    using Xamarin.Forms;
    /// <summary>    
    /// TodoItemManager    
    /// </summary>    
    public class tbloaautomationalarmManager
    {
        //Manager Class  
        private static tbloaautomationalarmManager defaultInstance = new tbloaautomationalarmManager();
        private MobileServiceClient client;
        private IMobileServiceTable<tbloaautomationalarm> todoTable;
        const string offlineDbPath = @"localstore.db";

        /// <summary>    
        /// Initializes a new instance of the TodoItemManager class.    
        /// </summary>    
        private tbloaautomationalarmManager()
        {

            this.client = new MobileServiceClient(Constants.ApplicationURL, new HttpMessageHandler[0]);
            this.todoTable = this.client.GetTable<tbloaautomationalarm>();

        }

        /// <summary>    
        /// Gets the current instance of the Azure cloud service helper.    
        /// </summary>    
        public static tbloaautomationalarmManager DefaultManager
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

        /// <summary>    
        /// Gets the mobile service client instance.    
        /// </summary>    
        public MobileServiceClient CurrentClient
        {
            get
            {
                return this.client;
            }
        }

        /// <summary>    
        /// Gets a value indicating whether the  
        /// offline sync database is enabled.    
        /// </summary>    
        public bool IsOfflineEnabled
        {
            get
            {
                // True only if the table implements the offline sync interface; the constructor
                // obtains it with GetTable, not GetSyncTable.
                return this.todoTable is Microsoft.WindowsAzure.MobileServices.Sync.IMobileServiceSyncTable<tbloaautomationalarm>;
            }
        }

        /// <summary>    
        /// Items the get todo items async.    
        /// </summary>     
        public async Task<ObservableCollection<tbloaautomationalarm>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {
                // The filter and sort are translated into a single query sent to the mobile back
                // end. Operator names match with both sides lower-cased, so "Smith" and "SMITH"
                // are equal, and results are ordered by Id descending.
                var alarms = await this.todoTable.Where(tbloaautomationalarm => tbloaautomationalarm.Operatorname.ToLower() == Global.operatorName.ToLower()).OrderByDescending(tbloaautomationalarm => tbloaautomationalarm.Id).ToEnumerableAsync();

                // Global.businessmenuCount is also written by tblnocsummaryManager, so it holds
                // the count from whichever of the two ran last.
                Global.businessmenuCount = alarms.Count();

                return new ObservableCollection<tbloaautomationalarm>(alarms);
            }
            catch (MobileServiceInvalidOperationException msioe)
            {
                Debug.WriteLine(@"INVALID {0}", msioe.Message);
            }
            catch (Exception e)
            {
                Debug.WriteLine(@"ERROR {0}", e.Message);
            }
            // Null rather than an empty collection tells the caller the query threw; the exception
            // itself is only logged.
            return null;
        }

        /// <summary>    
        /// Save the task async.    
        /// </summary>    
        public async Task SaveTaskAsync(tbloaautomationalarm item)
        {
            try
            {
                // A null Id means a new record to insert; any other value updates the existing row
                // with that Id.
                if (item.Id == null)
                {
                    await this.todoTable.InsertAsync(item);
                }
                else
                {
                    await this.todoTable.UpdateAsync(item);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(@"ERROR {0}", ex.Message);
                // Rethrows after logging so the caller can react to a failed save.
                throw;
            }
        }
    }
}
