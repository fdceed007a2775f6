/*
 * Reads and writes city records in a Cosmos DB collection named tblCity inside the database dbo,
 * through a lazily created DocumentClient held in static fields. A single instance, reached
 * through DefaultManager, also builds a mobile service client and table in its constructor, but
 * the read and save paths below go only through the DocumentClient. GetTodoItemsAsync and
 * SaveTaskAsync both await Initialize first, so the database and collection exist before any query
 * or write. A failed setup leaves docClient null, so the next call tries again.
 */
using Microsoft.Azure.Documents;
using Microsoft.Azure.Documents.Client;
using Microsoft.Azure.Documents.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using galbero.Helpers;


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

    public class tblCityManager
    {

        private MobileServiceClient client;
        private IMobileServiceTable<tblCity> todoTable;

        /// <summary>
        /// Created once when the type is first used; the constructor is private, so this is the
        /// only instance callers can reach.
        /// </summary>
        private static tblCityManager defaultInstance = new tblCityManager();
        private const string offlineDbPath = @"localstore.db";



        private tblCityManager()
        {
            client = new MobileServiceClient(Constants.ApplicationURL);

            todoTable = client.GetTable<tblCity>();
        }

        public static tblCityManager DefaultManager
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
            get { return todoTable is IMobileServiceSyncTable<tblCity>; }
        }
        /// <summary>
        /// Static and set only by Initialize; null means setup has not yet succeeded.
        /// </summary>
        static DocumentClient docClient = null;
        static readonly string databaseName = "dbo";
        static readonly string collectionName = "tblCity";

        /// <summary>
        /// Returns true at once when a client already exists. Otherwise it builds the client from
        /// APIKeys and ensures the database and collection. On any failure it clears docClient and
        /// rethrows, so setup errors reach the caller rather than a false result.
        /// </summary>
        static async Task<bool> Initialize()
        {

            if (docClient != null)
                return true;
            try
            {
                docClient = new DocumentClient(new Uri(APIKeys.CosmosEndpointUrl), APIKeys.CosmosAuthKey);
                await docClient.CreateDatabaseIfNotExistsAsync(new Database { Id = databaseName });
                // The 400 throughput is applied when this call creates the collection; an existing
                // collection is returned as it is.
                await docClient.CreateDocumentCollectionIfNotExistsAsync(
                    UriFactory.CreateDatabaseUri(databaseName),
                    new DocumentCollection { Id = collectionName },
                    new RequestOptions { OfferThroughput = 400 });
            }
            catch (Exception ex)
            {
                docClient = null;
                throw;
            }
            return true;
        }


        public async Task<ObservableCollection<tblCity>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {
                List <tblCity> todos = new List<tblCity>();
                ObservableCollection<tblCity> todoo = new ObservableCollection<tblCity>();
                if (!await Initialize())
                    return todoo;

                // MaxItemCount -1 lets the service choose the page size, and cross-partition
                // querying is enabled; results come back in descending City order.
                var todoQuery = docClient.CreateDocumentQuery<tblCity>(
                UriFactory.CreateDocumentCollectionUri(databaseName, collectionName),
                new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                .Where(tblCity => (tblCity.Code == tblCity.Code))
                .OrderByDescending(tblCity => (tblCity.City))
                .AsDocumentQuery();
                while (todoQuery.HasMoreResults)
                {
                    var items = await todoQuery.ExecuteNextAsync<tblCity>();
                    todos.AddRange(items);
                }
                // Global.cityCount holds the size of the most recently loaded list.
                Global.cityCount = todos.Count();
                return new ObservableCollection<tblCity>(todos);
            }
            catch (MobileServiceInvalidOperationException msioe)
            {
                // Both handlers rethrow, so any failure reaches the caller unchanged.
                throw;
            }
            catch (System.Exception e)
            {
                throw;
            }

            return null;
        }


        /// <summary>
        /// A null Id marks a new document, which is created in the collection. Otherwise the
        /// document with that Id is replaced: for example, Id "42" targets
        /// dbs/dbo/colls/tblCity/docs/42. Exceptions are rethrown.
        /// </summary>
        public async Task SaveTaskAsync(tblCity item)
        {
            try
            {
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
            catch (System.Exception e)
            {
                throw;
            }
        }
    }
}
