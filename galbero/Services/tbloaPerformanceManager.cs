/*
 * Loads and saves tbloaPerformance records in a Cosmos DB collection through one shared manager
 * instance. GetTodoItemsAsync first calls Initialize to create the static DocumentClient. It then
 * builds one of two queries depending on Global.AccountProjectAll, collects all result pages, and
 * stores the list and its count in Global. SaveTaskAsync also goes through Initialize and then
 * creates or replaces a Cosmos document depending on whether Id is null. The constructor still
 * sets up a MobileServiceClient and table, exposed through CurrentClient and IsOfflineEnabled,
 * while reads and saves go only to Cosmos.
 */
namespace galbero.Services
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Net.Http;
    using System.Threading.Tasks;
    using galbero.Helpers;
    using galbero.Models;
    using Microsoft.Azure.Documents;
    using Microsoft.Azure.Documents.Client;
    using Microsoft.Azure.Documents.Linq;
    using Microsoft.WindowsAzure.MobileServices;
    using Xamarin.Forms;

    /// <summary>    
    /// TodoItemManager    
    /// </summary>    
    public class tbloaPerformanceManager
    {
        //Manager Class  
        private static tbloaPerformanceManager defaultInstance = new tbloaPerformanceManager();
        private MobileServiceClient client;
        private IMobileServiceTable<tbloaPerformance> todoTable;
        /// <summary>
        /// Shared across all calls on this class; null means not connected yet or the last attempt
        /// failed, which makes the next Initialize retry.
        /// </summary>
        static DocumentClient docClient = null;
        static readonly string databaseName = "dbo";
        static readonly string collectionName = "tbloaPerformance";
        const string offlineDbPath = @"localstore.db";

        /// <summary>
        /// Creates the client once and ensures the database and collection exist. It returns true
        /// immediately if a client is already present. On any exception it drops the client and
        /// returns false, so every public method turns a connection failure into an early return.
        /// </summary>
        private static async Task<bool> Initialize()
        {
            // check if documentdb already initialized.
            if (docClient != null)
                return true;

            try
            {
                docClient = new DocumentClient(new Uri(APIKeys.CosmosEndpointUrl), APIKeys.CosmosAuthKey);
                await docClient.CreateDatabaseIfNotExistsAsync(new Database { Id = databaseName });
                // The 400 request units per second take effect only when the collection is newly
                // created; an existing collection is left as it is.
                await docClient.CreateDocumentCollectionIfNotExistsAsync(UriFactory.CreateDatabaseUri(databaseName),
                new DocumentCollection { Id = collectionName },
                    new RequestOptions { OfferThroughput = 400 });
            }
            catch (System.Exception ex)
            {
                // Clearing the field keeps a client that failed setup from passing the null check
                // on the next call.
                docClient = null;
                return false;
            }
            return true;
        }

        /// <summary>    
        /// Initializes a new instance of the TodoItemManager class.    
        /// </summary>    
        private tbloaPerformanceManager()
        {

            // No extra HTTP message handlers are added to the mobile client.
            this.client = new MobileServiceClient(Constants.ApplicationURL, new HttpMessageHandler[0]);
            this.todoTable = this.client.GetTable<tbloaPerformance>();

        }

        /// <summary>    
        /// Gets the current instance of the Azure cloud service helper.    
        /// </summary>    
        public static tbloaPerformanceManager DefaultManager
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
                // obtains it through GetTable rather than GetSyncTable.
                return this.todoTable is Microsoft.WindowsAzure.MobileServices.Sync.IMobileServiceSyncTable<tbloaPerformance>;
            }
        }

        /// <summary>    
        /// Items the get todo items async.    
        /// </summary>     
        public async Task<ObservableCollection<tbloaPerformance>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {
                var todos = new List<tbloaPerformance>();
                ObservableCollection<tbloaPerformance> todoo = new ObservableCollection<tbloaPerformance>();

                // A failed connection yields an empty collection, while an exception caught below
                // yields null, so callers can tell the two apart.
                bool dbLVE = await Initialize();
                if (dbLVE == false)
                    return todoo;

                // The literal "all" is compared case-sensitively, so "All" or "ALL" falls through
                // to the filtered branch and is used as search text.
                if (Global.AccountProjectAll == "all")
                {
                    

                    // No search text is applied in this branch; results are sorted by Customercode
                    // descending, and both branches use the same paging options.
                    var todoQuery = docClient.CreateDocumentQuery<tbloaPerformance>(
                        UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true }).Where(
                        tbloaPerformance => tbloaPerformance.Oayear == tbloaPerformance.Oayear &&
                                            tbloaPerformance.Oamonth == tbloaPerformance.Oamonth &&
                                            tbloaPerformance.Automation == tbloaPerformance.Automation).OrderByDescending(
                            tbloaPerformance => tbloaPerformance.Customercode).AsDocumentQuery();
                    // Keeps requesting pages until HasMoreResults is false, because each
                    // ExecuteNextAsync returns only one page of the result set.
                    while (todoQuery.HasMoreResults)
                    {
                        var t = await todoQuery.ExecuteNextAsync<tbloaPerformance>();
                        todos.AddRange(t);
                    }

                    // Both branches write the same two Global fields, so after any call they hold
                    // that call's results whichever branch ran.
                    Global.NotificationEntryCount = todos.Count();
                    Global.AccountPerformanceData = todos.ToList();

                    return new ObservableCollection<tbloaPerformance>(todos);
                }
                else
                {
                    

                    // A record matches when its Customercode equals the search text, or when Area,
                    // Customer or Projectcomment contains it, with both sides lower-cased. For
                    // example, the text "North" matches an Area of "north east" because IndexOf
                    // returns 0, which passes the >= 0 test.
                    var todoQuery = docClient.CreateDocumentQuery<tbloaPerformance>(
                        UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true }).Where(
                        tbloaPerformance => (tbloaPerformance.Customercode.ToLower() == Global.AccountProjectAll.ToLower() ||
                                             tbloaPerformance.Area.ToLower().IndexOf(Global.AccountProjectAll.ToLower()) >= 0 ||
                                             tbloaPerformance.Customer.ToLower().IndexOf(Global.AccountProjectAll.ToLower()) >= 0 ||
                                             tbloaPerformance.Projectcomment.ToLower().IndexOf(Global.AccountProjectAll.ToLower()) >= 0) &&
                                            tbloaPerformance.Oamonth == tbloaPerformance.Oamonth &&
                                            tbloaPerformance.Automation == tbloaPerformance.Automation).OrderByDescending(
                            tbloaPerformance => tbloaPerformance.Customercode).AsDocumentQuery();
                    while (todoQuery.HasMoreResults)
                    {
                        var t = await todoQuery.ExecuteNextAsync<tbloaPerformance>();
                        todos.AddRange(t);
                    }

                    // Same Global updates as the unfiltered branch, so screens reading these
                    // fields see the filtered list after a search.
                    Global.NotificationEntryCount = todos.Count();
                    Global.AccountPerformanceData = todos.ToList();

                    return new ObservableCollection<tbloaPerformance>(todos);
                }                
            }
            catch (MobileServiceInvalidOperationException msioe)
            {
                Debug.WriteLine(@"INVALID {0}", msioe.Message);
            }
            catch (Exception e)
            {
                Debug.WriteLine(@"ERROR {0}", e.Message);
            }
            return null;
        }

        /// <summary>    
        /// Save the task async.    
        /// </summary>    
        public async Task SaveTaskAsync(tbloaPerformance item)
        {
            try
            {
                // Unlike tblnocsummaryManager, saving touches only Cosmos: a null Id creates a new
                // document, otherwise the document with that id is replaced.
                if (item.Id == null)
                {
                    // If Initialize fails, the method returns without saving and without throwing.
                    bool dbLVE = await Initialize();
                    if (dbLVE == false)
                        return;

                    // Passing false for disableAutomaticIdGeneration lets Cosmos assign an id when
                    // the item has none.
                    var result = await docClient.CreateDocumentAsync(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), item, null, false);
                }
                else
                {
                    bool dbLVE = await Initialize();
                    if (dbLVE == false)
                        return;

                    // The document URI is built from item.Id, so the replace only succeeds if a
                    // document with that exact id already exists.
                    var documentUri = UriFactory.CreateDocumentUri(databaseName, collectionName, item.Id);
                    await docClient.ReplaceDocumentAsync(documentUri, item);
                }
            }
            catch (Exception ex)
            {
                // Logs the message and rethrows, so save failures reach the caller instead of
                // being swallowed as in GetTodoItemsAsync.
                Debug.WriteLine(@"ERROR {0}", ex.Message);
                throw;
            }
        }
    }
}
