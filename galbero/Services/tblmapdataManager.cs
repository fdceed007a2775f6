/*
 * Reads and saves tblmapdata records in an Azure Cosmos DB collection through a document client
 * that the class builds once and keeps in a static field. Callers reach the single instance
 * through DefaultManager. GetTodoItemsAsync and SaveTaskAsync both run Initialize first, which
 * makes sure the database and collection exist. Records read are also stored in Global.MapData.
 * Reads and saves use only the document client; the MobileServiceClient built in the constructor
 * is exposed through CurrentClient and IsOfflineEnabled.
 */
using galbero.Helpers;
using galbero.Interface;
using galbero.Models;
using Microsoft.Azure.Documents;
using Microsoft.Azure.Documents.Client;
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Collections.Generic;
using Microsoft.Azure.Documents.Linq;
using System.Linq;
using System.Collections.ObjectModel;

namespace galbero.Services
{
    public class tblmapdataManager
    {
        MobileServiceClient client;
        IMobileServiceTable<tblmapdata> todoTable;

        const string offlineDbPath = @"localstore.db";

        /// <summary>
        /// Created when the type is first used; the private constructor makes this the only
        /// instance DefaultManager can return.
        /// </summary>
        private static tblmapdataManager defaultInstance = new tblmapdataManager();

        /// <summary>
        /// Shared by every call in this class. It stays null until Initialize succeeds, and is
        /// reset to null when setup fails so the next call tries again.
        /// </summary>
        static DocumentClient docClient = null;

        static readonly string databaseName = "dbo";
        static readonly string collectionName = "tblmapdatacdc";

        /// <summary>
        /// Returns true at once when a client already exists. Otherwise it builds one and ensures
        /// the database and collection; any exception during setup yields false, and callers then
        /// return early.
        /// </summary>
        static async Task<bool> Initialize()
        {
            if (docClient != null)
                return true;

            try
            {
                docClient = new DocumentClient(new Uri(APIKeys.CosmosEndpointUrl), APIKeys.CosmosAuthKey);
                await docClient.CreateDatabaseIfNotExistsAsync(new Microsoft.Azure.Documents.Database() { Id = databaseName });
                // The throughput of 400 applies only if the collection is created here; an
                // existing collection keeps its own setting.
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

        private tblmapdataManager()
        {
            this.client = new MobileServiceClient(Constants.ApplicationURL);
            this.todoTable = this.client.GetTable<tblmapdata>();
        }
        public static tblmapdataManager DefaultManager
        {
            get
            {
                return defaultInstance;
            }
            private set
            {
                tblmapdataManager.defaultInstance = value;
            }
        }
        public MobileServiceClient CurrentClient
        {
            get { return client; }
        }

        public bool IsOfflineEnabled
        {
            get { return todoTable is Microsoft.WindowsAzure.MobileServices.Sync.IMobileServiceSyncTable<tblmapdata>; }
        }

        /// <summary>
        /// Returns an empty collection when the client cannot be set up, and null when the query
        /// throws, so callers must handle both cases.
        /// </summary>
        public async Task<ObservableCollection<tblmapdata>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {
                List<tblmapdata> todos = new List<tblmapdata>();
                ObservableCollection<tblmapdata> todoo = new ObservableCollection<tblmapdata>();
                if (!await Initialize())
                    return todoo;


                // Keeps only records whose Deliverymsg equals Global.skillSet, ordered by State
                // descending. A MaxItemCount of -1 lets the service choose the page size, and the
                // cross-partition flag lets the query span all partitions.
                var imageQuery = docClient.CreateDocumentQuery<tblmapdata>(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), new FeedOptions() { MaxItemCount = -1, EnableCrossPartitionQuery = true }).Where(tblmapdata => tblmapdata.Deliverymsg == Global.skillSet).OrderByDescending(tblmapdata => tblmapdata.State).AsDocumentQuery();

                // Fetches one page per pass until the feed reports no more; for example, pages of
                // 100 and 20 records give a list of 120.
                while (imageQuery.HasMoreResults)
                {
                    var res = await imageQuery.ExecuteNextAsync<tblmapdata>();

                    try { todos.AddRange(res); }
                    catch (Exception ex){}
                }

                // Stores a copy of the results in Global.MapData, so other code can read them
                // without querying again.
                Global.MapData = todos.ToList();

                return new ObservableCollection<tblmapdata>(todos);
            }
            catch (MobileServiceInvalidOperationException msioe)
            {
            }
            catch (Exception e)
            {
            }
            return null;
        }
        /// <summary>
        /// A null Id means a new document is created; otherwise the stored document with that Id is
        /// replaced. Success shows a toast. An exception shows an error toast and is not passed on.
        /// A failed setup returns without any message.
        /// </summary>
        public async Task SaveTaskAsync(tblmapdata item)
        {
            try
            {
                if (item.Id == null)
                {
                    if (!await Initialize())
                        return;
                    await docClient.CreateDocumentAsync(
                  UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), item);
                    DependencyService.Get<Toast>().Show($"A new data set updated");
                }

                else
                {
                    if (!await Initialize())
                        return;
                    var documentUri = UriFactory.CreateDocumentUri(databaseName, collectionName, item.Id);
                    await docClient.ReplaceDocumentAsync(documentUri, item);
                    DependencyService.Get<Toast>().Show($"Awesome! Your data updated");
                }
            }
            catch (Exception ex)
            {
                DependencyService.Get<Toast>().Show($"Saving error");
            }
        }
    }
}
