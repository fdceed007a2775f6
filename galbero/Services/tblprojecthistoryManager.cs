/*
 * Reads and writes project history records in an Azure Cosmos DB collection. All callers go
 * through the static DefaultManager because the constructor is private. GetTodoItemsAsync and
 * SaveTaskAsync each call Initialize first, which creates the database and collection on first use
 * and caches one DocumentClient for the whole class. Reads keep only the records of
 * Global.projectID and also store how many came back in Global.projectUpdateCount.
 */
using galbero.Helpers;
using galbero.Models;
using Microsoft.Azure.Documents;
using Microsoft.Azure.Documents.Client;
using Microsoft.Azure.Documents.Linq;
using Microsoft.WindowsAzure.MobileServices;
using Microsoft.WindowsAzure.MobileServices.Sync;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace galbero.Services
{
    public class tblprojecthistoryManager
    {
        //azure:
        MobileServiceClient client;
        IMobileServiceTable<tblprojecthistory> todoTable;

        //Azure offline:
        const string offlineDbPath = @"localstore.db";

        //cosmosdb
        private static readonly string databaseName = "dbo";
        private static readonly string collectionName = "tblprojecthistory";
        /// <summary>
        /// Static, so one client serves every call. It stays null until Initialize succeeds, and a
        /// failed setup puts it back to null so the next call tries again.
        /// </summary>
        static DocumentClient docClient = null;


        //COSMOSDB instance
        private static async Task<bool> Initialize()
        {
            if (docClient != null)
                return true;
            try
            {
                docClient = new DocumentClient(new Uri(APIKeys.CosmosEndpointUrl), APIKeys.CosmosAuthKey);
                await docClient.CreateDatabaseIfNotExistsAsync(new Database { Id = databaseName });
                // The 400 throughput value applies only when the collection is created here. An
                // existing collection keeps its own setting.
                await docClient.CreateDocumentCollectionIfNotExistsAsync(UriFactory.CreateDatabaseUri(databaseName), new DocumentCollection { Id = collectionName }, new RequestOptions { OfferThroughput = 400 });
            }
            catch (Exception)
            {
                // Dropping the half-built client makes later calls rebuild it rather than reuse
                // one whose database setup failed.
                docClient = null;
                return false;
            }
            return true;
        }
        
        private tblprojecthistoryManager()
        {
            this.client = new MobileServiceClient(Constants.ApplicationURL, new HttpMessageHandler[0]);
            this.todoTable = client.GetTable<tblprojecthistory>();
        }

        public static tblprojecthistoryManager DefaultManager
        {
            get;
            private set;
        } = new tblprojecthistoryManager();

        public MobileServiceClient CurrentClient
        {
            get { return client; }
        }

        public bool IsOfflineEnabled
        {
            get { return todoTable is Microsoft.WindowsAzure.MobileServices.Sync.IMobileServiceSyncTable<tblprojecthistory>; }
        }
        public async Task<ObservableCollection<tblprojecthistory>> GetTodoItemsAsync(bool syncItems = false)
        {

            try
            {
                var todos = new List<tblprojecthistory>();


                ObservableCollection<tblprojecthistory> todoo = new ObservableCollection<tblprojecthistory>();

                // If the Cosmos client cannot be set up, callers get an empty collection rather
                // than null.
                if (!await Initialize())
                    return todoo;

                // A MaxItemCount of -1 lets the service choose the page size, and cross-partition
                // querying lets the filter span all partitions. The newest CreatedAt comes first.
                IDocumentQuery<tblprojecthistory> todoQuery = docClient.CreateDocumentQuery<tblprojecthistory>(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                .Where
                (
                    tblprojecthistory => tblprojecthistory.Id == tblprojecthistory.Id
                            && tblprojecthistory.Projectid == Global.projectID
                )
                .OrderByDescending(tblprojecthistory => tblprojecthistory.CreatedAt)
                .AsDocumentQuery();

                // Reads every page, so the result holds all matches and not only the first batch.
                while (todoQuery.HasMoreResults)
                {
                    var queryResults = await todoQuery.ExecuteNextAsync<tblprojecthistory>();
                    todos.AddRange(queryResults);
                }
                Global.projectUpdateCount = todos.Count();


                return new ObservableCollection<tblprojecthistory>(todos);

            }
            catch (MobileServiceInvalidOperationException)
            {
            }
            catch (Exception)
            {
            }
            // Reached only after the query threw. The exception is dropped, so callers must handle
            // null here, which differs from the empty collection returned when setup fails.
            return null;
        }
        public async Task SaveTaskAsync(tblprojecthistory item)
        {
            try
            {
                // A null Id marks a new record, so it is created. Otherwise the stored document
                // with that id is replaced as a whole.
                if (item.Id == null)
                {
                    if (!await Initialize())
                        return;

                    await docClient.CreateDocumentAsync(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), item);
                }
                else
                {
                    if (!await Initialize())
                        return;

                    Uri uri = UriFactory.CreateDocumentUri(databaseName, collectionName, item.Id);

                    await docClient.ReplaceDocumentAsync(uri, item);
                }
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so a Cosmos failure, such as replacing
                // an id that does not exist, reaches the caller.
                throw;
            }
        }
    }
}
