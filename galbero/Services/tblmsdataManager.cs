/*
 * Reads and saves tblmsdata records in an Azure Cosmos DB collection through a document client
 * that the class creates once and keeps in a static field. Callers use the single instance from
 * DefaultManager; GetTodoItemsAsync and SaveTaskAsync both call Initialize before any collection
 * access. Records read are copied into Global.msData for other code. Saves return silently when
 * setup fails, but rethrow any error from the document calls.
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
    public class tblmsdataManager
    {
        MobileServiceClient client;
        IMobileServiceTable<tblmsdata> todoTable;

        const string offlineDbPath = @"localstore.db";

        /// <summary>
        /// Created on first use of the type; the private constructor means DefaultManager always
        /// hands out this one instance.
        /// </summary>
        private static tblmsdataManager defaultInstance = new tblmsdataManager();

        /// <summary>
        /// Shared by all calls in this class. It stays null until setup succeeds, and is reset
        /// after a failure so a later call retries.
        /// </summary>
        static DocumentClient docClient = null;

        static readonly string databaseName = "dbo";
        static readonly string collectionName = "tblmsdata";

        /// <summary>
        /// Returns true at once if a client exists. Otherwise it creates the client and ensures the
        /// database and collection, with throughput 400 used only if the collection is new. Any
        /// exception makes it return false.
        /// </summary>
        static async Task<bool> Initialize()
        {
            if (docClient != null)
                return true;

            try
            {
                docClient = new DocumentClient(new Uri(APIKeys.CosmosEndpointUrl), APIKeys.CosmosAuthKey);
                await docClient.CreateDatabaseIfNotExistsAsync(new Microsoft.Azure.Documents.Database() { Id = databaseName });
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

        private tblmsdataManager()
        {
            this.client = new MobileServiceClient(Constants.ApplicationURL);
            this.todoTable = this.client.GetTable<tblmsdata>();
        }
        public static tblmsdataManager DefaultManager
        {
            get
            {
                return defaultInstance;
            }
            private set
            {
                tblmsdataManager.defaultInstance = value;
            }
        }
        public MobileServiceClient CurrentClient
        {
            get { return client; }
        }

        public bool IsOfflineEnabled
        {
            get { return todoTable is Microsoft.WindowsAzure.MobileServices.Sync.IMobileServiceSyncTable<tblmsdata>; }
        }

        /// <summary>
        /// Returns an empty collection if setup fails, and null if the query throws.
        /// </summary>
        public async Task<ObservableCollection<tblmsdata>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {
                List<tblmsdata> todos = new List<tblmsdata>();
                ObservableCollection<tblmsdata> todoo = new ObservableCollection<tblmsdata>();
                if (!await Initialize())
                    return todoo;


                // Excludes records whose Npsindex is 0 and orders the rest by Ops descending. Page
                // size -1 lets the service choose, and cross-partition querying covers every
                // partition.
                var imageQuery = docClient.CreateDocumentQuery<tblmsdata>(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), new FeedOptions() { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                    .Where(tblmsdata => tblmsdata.Npsindex != 0)
                    .OrderByDescending(tblmsdata => tblmsdata.Ops).AsDocumentQuery();

                // Awaits one page per pass until no pages remain; for example, pages of 50 and 7
                // records produce 57 items.
                while (imageQuery.HasMoreResults)
                {
                    var res = await imageQuery.ExecuteNextAsync<tblmsdata>();

                    try { todos.AddRange(res); }
                    catch { }
                }

                // Stores a copy of the list in Global.msData, which holds the latest read.
                Global.msData = todos.ToList();

                return new ObservableCollection<tblmsdata>(todos);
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
        /// A null Id creates a new document; otherwise the document with that Id is replaced. A
        /// failed setup returns with nothing saved and no error.
        /// </summary>
        public async Task SaveTaskAsync(tblmsdata item)
        {
            try
            {
                if (item.Id == null)
                {
                    if (!await Initialize())
                        return;
                    await docClient.CreateDocumentAsync(
                  UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), item);
                }

                else
                {
                    if (!await Initialize())
                        return;
                    var documentUri = UriFactory.CreateDocumentUri(databaseName, collectionName, item.Id);
                    await docClient.ReplaceDocumentAsync(documentUri, item);
                }
            }
            catch (Exception ex)
            {
                // Rethrows with the original stack trace, so the caller sees the document call's
                // exception.
                throw;
            }
        }
    }
}
