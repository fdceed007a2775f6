/*
 * Loads and saves tbloaspecialver records in a Cosmos DB collection through one shared manager
 * instance. Initialize lazily creates a static DocumentClient and ensures the database and
 * collection exist, and both public methods call it before touching Cosmos. GetTodoItemsAsync
 * selects the records whose Area matches Global.transformationSelection, copies them into
 * Global.SpecialVer, and returns them. SaveTaskAsync creates or replaces a document depending on
 * whether Id is null.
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
    public class tbloaspecialverManager
    {
        //Manager Class  
        private static tbloaspecialverManager defaultInstance = new tbloaspecialverManager();
        private MobileServiceClient client;
        private IMobileServiceTable<tbloaspecialver> todoTable;
        /// <summary>
        /// Shared across all calls on this class; null means not yet connected or the last attempt
        /// failed, so the next Initialize retries.
        /// </summary>
        static DocumentClient docClient = null;
        static readonly string databaseName = "dbo";
        static readonly string collectionName = "tbloaspecialver";
        const string offlineDbPath = @"localstore.db";

        /// <summary>
        /// Returns true at once if a client exists; otherwise it creates one and ensures the
        /// database and collection exist. On any exception it sets the client back to null and
        /// returns false, so callers skip their Cosmos work.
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
                // The 400 request units per second apply only when this call creates the
                // collection.
                await docClient.CreateDocumentCollectionIfNotExistsAsync(UriFactory.CreateDatabaseUri(databaseName),
                new DocumentCollection { Id = collectionName },
                    new RequestOptions { OfferThroughput = 400 });
            }
            catch (System.Exception ex)
            {
                // Without this reset, a client whose setup failed would pass the null check on
                // later calls.
                docClient = null;
                return false;
            }
            return true;
        }

        /// <summary>    
        /// Initializes a new instance of the TodoItemManager class.    
        /// </summary>    
        private tbloaspecialverManager()
        {

            // Unlike the other managers, this one connects to a fixed address literal instead of
            // Constants.ApplicationURL.
            this.client = new MobileServiceClient("https://oaspecialver.example/", new HttpMessageHandler[0]);
            this.todoTable = this.client.GetTable<tbloaspecialver>();

        }

        /// <summary>    
        /// Gets the current instance of the Azure cloud service helper.    
        /// </summary>    
        public static tbloaspecialverManager DefaultManager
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
                // True only if the table implements the offline sync interface; here it comes from
                // GetTable, not GetSyncTable.
                return this.todoTable is Microsoft.WindowsAzure.MobileServices.Sync.IMobileServiceSyncTable<tbloaspecialver>;
            }
        }

        /// <summary>    
        /// Items the get todo items async.    
        /// </summary>     
        public async Task<ObservableCollection<tbloaspecialver>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {
                var todos = new List<tbloaspecialver>();
                ObservableCollection<tbloaspecialver> todoo = new ObservableCollection<tbloaspecialver>();

                // A connection failure returns an empty collection; null is returned only when an
                // exception is caught below.
                bool dbLVE = await Initialize();
                if (dbLVE == false)
                    return todoo;


                // Area is checked for null before ToLower, so documents without an Area drop out.
                // The rest match when Area equals Global.transformationSelection after both are
                // lower-cased, so the selection "Plant" matches an Area of "PLANT".
                var todoQuery = docClient.CreateDocumentQuery<tbloaspecialver>(
                    UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true }).Where(
                    tbloaspecialver => tbloaspecialver.Area != null && tbloaspecialver.Area.ToLower() == Global.transformationSelection.ToLower()).OrderByDescending(
                        tbloaspecialver => tbloaspecialver.Area).AsDocumentQuery();
                // Each ExecuteNextAsync returns one page, so the loop runs until HasMoreResults is
                // false to collect every match.
                while (todoQuery.HasMoreResults)
                {
                    var t = await todoQuery.ExecuteNextAsync<tbloaspecialver>();
                    todos.AddRange(t);
                }

                // Global.SpecialVer receives its own copy of the list, separate from the
                // collection returned to the caller.
                Global.SpecialVer = new ObservableCollection<tbloaspecialver>(todos);
                return new ObservableCollection<tbloaspecialver>(todos);                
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
        public async Task SaveTaskAsync(tbloaspecialver item)
        {
            try
            {
                // A null Id creates a new Cosmos document; any other value replaces the document
                // with that id.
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

                    // The replace targets the document whose id equals item.Id, so that document
                    // must already exist in the collection.
                    var documentUri = UriFactory.CreateDocumentUri(databaseName, collectionName, item.Id);
                    await docClient.ReplaceDocumentAsync(documentUri, item);
                }
            }
            catch (Exception ex)
            {
                // Logs and rethrows, so save failures reach the caller.
                Debug.WriteLine(@"ERROR {0}", ex.Message);
                throw;
            }
        }
    }
}
