/*
 * Loads and saves project load records in an Azure Cosmos DB collection through one lazily created
 * DocumentClient that the whole class shares. The value of Global.projectLoadManagersel chooses
 * the read mode. The exact value "updatedata" returns every record that is not closed. Any other
 * value is treated as a search term matched against Uname. Both modes cache the result in
 * Global.projectloadData for other screens, and only the search mode also sets
 * Global.businessmenuCount. SaveTaskAsync creates a record when its Id is null and replaces it
 * otherwise.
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
    public class tblprojectloadManager
    {
        //azure:
        MobileServiceClient client;
        IMobileServiceTable<tblprojectload> todoTable;

        //Azure offline:
        const string offlineDbPath = @"localstore.db";

        //cosmosdb
        private static readonly string databaseName = "dbo";
        private static readonly string collectionName = "tblprojectload";
        /// <summary>
        /// Static and shared across instances. It stays null until Initialize succeeds, and a
        /// failure resets it so the next call retries.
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
                // The throughput value takes effect only when this call creates the collection.
                await docClient.CreateDocumentCollectionIfNotExistsAsync(UriFactory.CreateDatabaseUri(databaseName), new DocumentCollection { Id = collectionName }, new RequestOptions { OfferThroughput = 400 });
            }
            catch (Exception)
            {
                // Clearing the client on failure means the next Initialize call runs the full
                // setup again.
                docClient = null;
                return false;
            }
            return true;
        }
        
        private tblprojectloadManager()
        {
            this.client = new MobileServiceClient(Constants.ApplicationURL, new HttpMessageHandler[0]);
            this.todoTable = client.GetTable<tblprojectload>();
        }

        public static tblprojectloadManager DefaultManager
        {
            get;
            private set;
        } = new tblprojectloadManager();

        public MobileServiceClient CurrentClient
        {
            get { return client; }
        }

        public bool IsOfflineEnabled
        {
            get { return todoTable is Microsoft.WindowsAzure.MobileServices.Sync.IMobileServiceSyncTable<tblprojectload>; }
        }
        public async Task<ObservableCollection<tblprojectload>> GetTodoItemsAsync(bool syncItems = false)
        {

            try
            {

                // The exact, case-sensitive value "updatedata" is a mode flag and not a search
                // term. Any other value falls through to the name search below.
                if (Global.projectLoadManagersel == "updatedata")
                {
                    var todos = new List<tblprojectload>();

                    ObservableCollection<tblprojectload> todoo = new ObservableCollection<tblprojectload>();

                    // If setup fails, callers get an empty collection rather than null.
                    if (!await Initialize())
                        return todoo;

                    IDocumentQuery<tblprojectload> todoQuery = docClient.CreateDocumentQuery<tblprojectload>(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                    .Where
                    (
                        tblprojectload => tblprojectload.Subitem.ToLower() != "closed"
                    )
                    .OrderBy(tblprojectload => tblprojectload.Uname)
                    .AsDocumentQuery();

                    // Reads every result page. With MaxItemCount set to -1, the service decides
                    // how many records each page holds.
                    while (todoQuery.HasMoreResults)
                    {
                        var queryResults = await todoQuery.ExecuteNextAsync<tblprojectload>();
                        todos.AddRange(queryResults);
                    }

                    // Shared copy for other code. Unlike the search branch, this one leaves
                    // Global.businessmenuCount unchanged.
                    Global.projectloadData = new ObservableCollection<tblprojectload>(todos);
                    return new ObservableCollection<tblprojectload>(todos);
                }
                else
                {
                    var todos = new List<tblprojectload>();

                    ObservableCollection<tblprojectload> todoo = new ObservableCollection<tblprojectload>();

                    if (!await Initialize())
                        return todoo;

                    IDocumentQuery<tblprojectload> todoQuery = docClient.CreateDocumentQuery<tblprojectload>(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                    .Where
                    (
                        tblprojectload => tblprojectload.Uname.ToLower().IndexOf(Global.projectLoadManagersel.ToLower()) >= 0
                            && tblprojectload.Subitem.ToLower() != "closed"
                    )
                    .OrderBy(tblprojectload => tblprojectload.Uname)
                    .AsDocumentQuery();

                    while (todoQuery.HasMoreResults)
                    {
                        var queryResults = await todoQuery.ExecuteNextAsync<tblprojectload>();
                        todos.AddRange(queryResults);
                    }

                    // Only the search mode updates this count, so it reflects the number of
                    // filtered matches.
                    Global.businessmenuCount = todos.Count();
                    Global.projectloadData = new ObservableCollection<tblprojectload>(todos);
                    return new ObservableCollection<tblprojectload>(todos);
                }
            }
            catch (MobileServiceInvalidOperationException)
            {
            }
            catch (Exception)
            {
            }
            // Reached only after an exception was swallowed, so callers must expect null here as
            // well as an empty collection.
            return null;
        }
        public async Task SaveTaskAsync(tblprojectload item)
        {
            try
            {
                // A null Id means the record is new and is created. Otherwise the document at that
                // id's URI is replaced as a whole.
                if (item.Id == null)
                {
                    // If setup fails, the save is skipped and the caller receives no error.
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
                // Rethrows without wrapping, so Cosmos errors reach the caller with their original
                // stack trace.
                throw;
            }
        }
    }
}
