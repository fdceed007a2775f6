/*
 * Keeps tblautoimpver records in a Cosmos DB collection of the same name in database dbo, and also
 * touches a mobile service table when existing records are saved. A single instance from
 * DefaultManager holds the mobile client. A static DocumentClient is built lazily by Initialize
 * and reused by both GetTodoItemsAsync and SaveTaskAsync. Initialize reports failure as false,
 * which the callers turn into an empty list or a save that returns without writing.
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

    public class tblautoimpverManager
    {

        private MobileServiceClient client;
        private IMobileServiceTable<tblautoimpver> todoTable;

        private static tblautoimpverManager defaultInstance = new tblautoimpverManager();
        private const string offlineDbPath = @"localstore.db";



        private tblautoimpverManager()
        {
            client = new MobileServiceClient(Constants.ApplicationURL);

            todoTable = client.GetTable<tblautoimpver>();
        }

        public static tblautoimpverManager DefaultManager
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
            get { return todoTable is IMobileServiceSyncTable<tblautoimpver>; }
        }

        /// <summary>
        /// Static and shared. It stays null until Initialize succeeds and is reset to null when
        /// setup fails, so a later call can retry.
        /// </summary>
        static DocumentClient docClient = null;
        static readonly string databaseName = "dbo";
        static readonly string collectionName = "tblautoimpver";

        /// <summary>
        /// Returns true once a client exists. Otherwise it creates the client from APIKeys and
        /// ensures the database and collection, provisioning 400 throughput only if the collection
        /// is newly made. Any exception clears the client and yields false instead of propagating.
        /// </summary>
        static async Task<bool> Initialize()
        {

            if (docClient != null)
                return true;
            try
            {
                docClient = new DocumentClient(new Uri(APIKeys.CosmosEndpointUrl), APIKeys.CosmosAuthKey);
                await docClient.CreateDatabaseIfNotExistsAsync(new Database { Id = databaseName });
                await docClient.CreateDocumentCollectionIfNotExistsAsync(
                    UriFactory.CreateDatabaseUri(databaseName),
                    new DocumentCollection { Id = collectionName },
                    new RequestOptions { OfferThroughput = 400 });
            }
            catch (Exception ex)
            {
                docClient = null;
                return false;
            }
            return true;
        }

        public async Task<ObservableCollection<tblautoimpver>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {
                List<tblautoimpver> todos = new List<tblautoimpver>();
             
                ObservableCollection<tblautoimpver> todoo = new ObservableCollection<tblautoimpver>();
                // A failed setup returns this empty collection, which callers can tell apart from
                // the null returned after a query error.
                if (!await Initialize())
                    return todoo;
                 

                // Matches operator names regardless of case and applies no ordering. MaxItemCount
                // -1 leaves the page size to the service, and cross-partition querying is allowed.
                var todoQuery = docClient.CreateDocumentQuery<tblautoimpver>(
           UriFactory.CreateDocumentCollectionUri(databaseName, collectionName),
           new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
           .Where(tblautoimpver => tblautoimpver.Operatorname.ToLower() == Global.operatorName.ToLower()
          )
           .AsDocumentQuery();
                // Reads every page before returning, so the count below covers the whole result.
                while (todoQuery.HasMoreResults)
                {
                    var items = await todoQuery.ExecuteNextAsync<tblautoimpver>();
                    todos.AddRange(items);
                }

                // Shares Global.businessmenuCount with other managers, so the last list loaded
                // decides its value.
                Global.businessmenuCount = todos.Count(); 
                return new ObservableCollection<tblautoimpver>(todos);
            }
            catch (MobileServiceInvalidOperationException msioe)
            {
             }
            catch (System.Exception e)
            {
             }

            // Reached when the handlers above swallow an exception, so the result may be null.
            return null;
        }


        public async Task SaveTaskAsync(tblautoimpver item)
        {
            try
            {
                // New items, those with a null Id, are written only to Cosmos DB.
                if (item.Id == null)
                {
                    if (!await Initialize())
                        return;
                    await docClient.CreateDocumentAsync(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), item);
                }
                else
                {
                    // Existing items are sent first to the mobile service table. A
                    // MobileServiceInvalidOperationException from it is ignored so the Cosmos
                    // replace below still runs. Any other exception skips the replace and is
                    // rethrown by the outer handler.
                    try
                    {
                        await todoTable.UpdateAsync(item);
                    }
                    catch (MobileServiceInvalidOperationException)
                    {
                    }

                    if (!await Initialize())
                        return;
                    // Targets the document by Id: for example, Id "7" gives
                    // dbs/dbo/colls/tblautoimpver/docs/7.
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
