/*
 * Reads and writes tblnocsummary records through one shared manager that talks to two back ends.
 * The first is an Azure Mobile Apps table reached through MobileServiceClient. The second is a
 * Cosmos DB collection reached through a static DocumentClient that is created on first use.
 * GetTodoItemsAsync reads only from Cosmos, collects every result page, and publishes the list and
 * its count into Global before returning it. SaveTaskAsync writes to the mobile table first and
 * then mirrors the same item into Cosmos, choosing insert/create or update/replace by whether Id
 * is null.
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
    public class tblnocsummaryManager
    {
        //Manager Class  
        private static tblnocsummaryManager defaultInstance = new tblnocsummaryManager();
        private MobileServiceClient client;
        private IMobileServiceTable<tblnocsummary> todoTable;
        /// <summary>
        /// Shared by every call on this class; null means either not yet connected or the last
        /// connection attempt failed, so the next Initialize tries again.
        /// </summary>
        static DocumentClient docClient = null;
        static readonly string databaseName = "dbo";
        static readonly string collectionName = "tblnocsummary";
        const string offlineDbPath = @"localstore.db";

        /// <summary>
        /// Connects to Cosmos lazily. It returns true at once when docClient already exists;
        /// otherwise it builds the client and makes sure the database and collection exist. On any
        /// exception it clears docClient and returns false, so callers skip their Cosmos work and a
        /// later call retries from scratch.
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
                // The throughput of 400 request units per second is applied only if the collection
                // is created here; an existing collection keeps its own setting.
                await docClient.CreateDocumentCollectionIfNotExistsAsync(UriFactory.CreateDatabaseUri(databaseName),
                new DocumentCollection { Id = collectionName },
                    new RequestOptions { OfferThroughput = 400 });

            }
            catch (System.Exception ex)
            {
                // Resetting to null keeps a half-built client from being reused, because the null
                // check at the top is the only guard against reconnecting.
                docClient = null;
                return false;
            }
            return true;
        }

        /// <summary>    
        /// Initializes a new instance of the TodoItemManager class.    
        /// </summary>    
        private tblnocsummaryManager()
        {

            // The empty handler array adds no custom message handlers to the client's HTTP
            // pipeline.
            this.client = new MobileServiceClient(Constants.ApplicationURL, new HttpMessageHandler[0]);
            this.todoTable = this.client.GetTable<tblnocsummary>();

        }

        /// <summary>    
        /// Gets the current instance of the Azure cloud service helper.    
        /// </summary>    
        public static tblnocsummaryManager DefaultManager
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
                // Checks whether the table object implements the offline sync interface; the
                // constructor obtains it through GetTable, not GetSyncTable.
                return this.todoTable is Microsoft.WindowsAzure.MobileServices.Sync.IMobileServiceSyncTable<tblnocsummary>;
            }
        }

        /// <summary>    
        /// Items the get todo items async.    
        /// </summary>     
        public async Task<ObservableCollection<tblnocsummary>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {
                var todos = new List<tblnocsummary>();
                ObservableCollection<tblnocsummary> todoo = new ObservableCollection<tblnocsummary>();

                // If Cosmos cannot be reached, the caller gets an empty collection rather than
                // null; null is returned only when an exception is caught below.
                bool dbLVE = await Initialize();
                if (dbLVE == false)
                    return todoo;

                // MaxItemCount of -1 lets the service choose the page size, and
                // EnableCrossPartitionQuery lets the query span partitions; results come back
                // sorted by Sl ascending.
                var todoQuery = docClient.CreateDocumentQuery<tblnocsummary>(
                        UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true }).Where(
                        tblnocsummary => tblnocsummary.Item.ToLower() == tblnocsummary.Item.ToLower()).OrderBy(
                            tblnocsummary => tblnocsummary.Sl).AsDocumentQuery();
                // Each ExecuteNextAsync call returns one page, so the loop keeps fetching until
                // HasMoreResults is false in order to gather the whole result set.
                while (todoQuery.HasMoreResults)
                {
                    var t = await todoQuery.ExecuteNextAsync<tblnocsummary>();
                    todos.AddRange(t);
                }

                // Stores the count and a copy of the list in Global so other screens can read them
                // without querying again; the collection returned to the caller is a separate
                // instance.
                Global.businessmenuCount = todos.Count();
                Global.NOCDataSummary = new ObservableCollection<tblnocsummary>(todos);
                return new ObservableCollection<tblnocsummary>(todos);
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
        public async Task SaveTaskAsync(tblnocsummary item)
        {
            try
            {
                // A null Id marks a new record. Any non-null Id, even an empty string, is treated
                // as an existing record to update.
                if (item.Id == null)
                {
                    // The mobile table write runs first, so if it throws, the Cosmos write never
                    // happens. If Initialize then fails, the method returns quietly with only the
                    // mobile table changed.
                    await this.todoTable.InsertAsync(item);

                    bool dbLVE = await Initialize();
                    if (dbLVE == false)
                        return;

                    // Passing false for disableAutomaticIdGeneration lets Cosmos generate an id
                    // when the document carries none.
                    var result = await docClient.CreateDocumentAsync(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), item, null, false);
                }
                else
                {
                    await this.todoTable.UpdateAsync(item);

                    bool dbLVE = await Initialize();
                    if (dbLVE == false)
                        return;

                    // The Cosmos document is addressed by item.Id, so its id must equal the Id
                    // sent to the mobile table for the replace to find it.
                    var documentUri = UriFactory.CreateDocumentUri(databaseName, collectionName, item.Id);
                    await docClient.ReplaceDocumentAsync(documentUri, item);
                }
            }
            catch (Exception ex)
            {
                // Logs the error and rethrows it, so unlike GetTodoItemsAsync the caller sees the
                // failure.
                Debug.WriteLine(@"ERROR {0}", ex.Message);
                throw;
            }
        }
    }
}
