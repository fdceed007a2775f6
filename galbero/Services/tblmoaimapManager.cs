/*
 * Reads and saves tblmoaimap records in an Azure Cosmos DB collection through a document client
 * that the class builds once and keeps in a static field. Callers use the single instance from
 * DefaultManager, and both GetTodoItemsAsync and SaveTaskAsync run Initialize before touching the
 * collection. Reads signal failure through their return value. Saves instead pass failure to the
 * caller: a failed setup becomes an InvalidOperationException, and other errors are rethrown. The
 * MobileServiceClient built in the constructor is reachable through CurrentClient and
 * IsOfflineEnabled.
 */
using galbero.Helpers;
using galbero.Interface;
using galbero.Models;
using Microsoft.Azure.Documents;
using Microsoft.Azure.Documents.Client;
using Microsoft.Azure.Documents.Linq;
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace galbero.Services
{
    public class tblmoaimapManager
    {
        MobileServiceClient client;
        IMobileServiceTable<tblmoaimap> todoTable;

        const string offlineDbPath = @"localstore.db";

        /// <summary>
        /// Built when the type is first used; the private constructor leaves DefaultManager as the
        /// only way to get an instance.
        /// </summary>
        private static tblmoaimapManager defaultInstance = new tblmoaimapManager();

        /// <summary>
        /// Belongs to this class alone. It is null until Initialize succeeds and is set back to
        /// null after a failed setup, so a later call retries.
        /// </summary>
        static DocumentClient docClient = null;

        static readonly string databaseName = "dbo";
        static readonly string collectionName = "tblmoaimap";

        /// <summary>
        /// Returns true immediately if a client exists. Otherwise it creates the client, then the
        /// database, then the collection; any exception along the way resets the client and returns
        /// false.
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

        private tblmoaimapManager()
        {
            this.client = new MobileServiceClient(Constants.ApplicationURL);
            this.todoTable = this.client.GetTable<tblmoaimap>();
        }
        public static tblmoaimapManager DefaultManager
        {
            get
            {
                return defaultInstance;
            }
            private set
            {
                tblmoaimapManager.defaultInstance = value;
            }
        }
        public MobileServiceClient CurrentClient
        {
            get { return client; }
        }

        public bool IsOfflineEnabled
        {
            get { return todoTable is Microsoft.WindowsAzure.MobileServices.Sync.IMobileServiceSyncTable<tblmoaimap>; }
        }

        /// <summary>
        /// Returns an empty collection when setup fails, and null when the query throws.
        /// </summary>
        public async Task<ObservableCollection<tblmoaimap>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {
                List<tblmoaimap> todos = new List<tblmoaimap>();
                ObservableCollection<tblmoaimap> todoo = new ObservableCollection<tblmoaimap>();
                if (!await Initialize())
                    return todoo;

                // Drops records whose Total is 0 and orders the rest by Country descending. The -1
                // page size leaves paging to the service, and the cross-partition flag lets the
                // query cover every partition.
                var imageQuery = docClient.CreateDocumentQuery<tblmoaimap>(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), new FeedOptions() { MaxItemCount = -1, EnableCrossPartitionQuery = true })
               .Where(tblmoaimap => tblmoaimap.Total != 0)
               .OrderByDescending(tblmoaimap => tblmoaimap.Country).AsDocumentQuery();

                // Each pass awaits one page and appends it; the loop ends when the feed has no
                // more pages. These results are returned only and are not copied into any Global
                // field.
                while (imageQuery.HasMoreResults)
                {
                    var res = await imageQuery.ExecuteNextAsync<tblmoaimap>();

                    try { todos.AddRange(res); }
                    catch { }
                }
                return new ObservableCollection<tblmoaimap>(todos);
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
        /// A null Id means the item is created as a new document; any other Id replaces the stored
        /// document with that Id.
        /// </summary>
        public async Task SaveTaskAsync(tblmoaimap item)
        {
            try
            {
                if (item.Id == null)
                {
                    // Turns a failed setup into an exception, so callers cannot mistake it for a
                    // completed save.
                    if (!await Initialize())
                        throw new InvalidOperationException("Unable to initialize the document client.");

                    await docClient.CreateDocumentAsync(
                  UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), item);
                }

                else
                {
                    if (!await Initialize())
                        throw new InvalidOperationException("Unable to initialize the document client.");
                    var documentUri = UriFactory.CreateDocumentUri(databaseName, collectionName, item.Id);
                    await docClient.ReplaceDocumentAsync(documentUri, item);
                }
            }
            catch (Exception ex)
            {
                // Rethrows with the original stack trace, whether the error came from setup or
                // from the document call.
                throw;
            }
        }
    }
}
