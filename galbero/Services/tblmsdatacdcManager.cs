/*
 * Reads and saves tblmsdatacdc records in an Azure Cosmos DB collection through a document client
 * that the class builds once and keeps in a static field. Callers use the single instance from
 * DefaultManager. GetTodoItemsAsync depends on two Global values being set before the call:
 * Global.cdcCall picks which query runs, and Global.OpsCode selects the records. Each query stores
 * its results in its own Global list. SaveTaskAsync creates or replaces a document, returning
 * quietly if setup fails and rethrowing errors from the document calls.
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
    public class tblmsdatacdcManager
    {
        MobileServiceClient client;
        IMobileServiceTable<tblmsdatacdc> todoTable;

        const string offlineDbPath = @"localstore.db";

        /// <summary>
        /// Created on first use of the type; the private constructor keeps DefaultManager as the
        /// one instance.
        /// </summary>
        private static tblmsdatacdcManager defaultInstance = new tblmsdatacdcManager();

        /// <summary>
        /// Used by every call in this class. It is null until Initialize succeeds and is set back
        /// to null after a failed setup, so the next call tries again.
        /// </summary>
        static DocumentClient docClient = null;

        static readonly string databaseName = "dbo";
        static readonly string collectionName = "tblmsdatacdc";

        /// <summary>
        /// Returns true immediately if a client exists. Otherwise it creates the client, then
        /// ensures the database and collection, with throughput 400 applied only to a newly created
        /// collection. Any exception makes it return false.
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

        private tblmsdatacdcManager()
        {
            this.client = new MobileServiceClient(Constants.ApplicationURL);
            this.todoTable = this.client.GetTable<tblmsdatacdc>();
        }
        public static tblmsdatacdcManager DefaultManager
        {
            get
            {
                return defaultInstance;
            }
            private set
            {
                tblmsdatacdcManager.defaultInstance = value;
            }
        }
        public MobileServiceClient CurrentClient
        {
            get { return client; }
        }

        public bool IsOfflineEnabled
        {
            get { return todoTable is Microsoft.WindowsAzure.MobileServices.Sync.IMobileServiceSyncTable<tblmsdatacdc>; }
        }

        /// <summary>
        /// Returns an empty collection if setup fails. It returns null if a query throws, or if
        /// Global.cdcCall matches neither branch.
        /// </summary>
        public async Task<ObservableCollection<tblmsdatacdc>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {
                List<tblmsdatacdc> todos = new List<tblmsdatacdc>();
                ObservableCollection<tblmsdatacdc> todoo = new ObservableCollection<tblmsdatacdc>();
                if (!await Initialize())
                    return todoo;

                // With "maincall", only records whose Ind is "val" and whose Ops equals
                // Global.OpsCode are read.
                if (Global.cdcCall == "maincall")
                {
                    // A page size of -1 leaves paging to the service, and the cross-partition flag
                    // lets the query reach every partition.
                    var imageQuery = docClient.CreateDocumentQuery<tblmsdatacdc>(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), new FeedOptions() { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                .Where(tblmsdatacdc => tblmsdatacdc.Ind == "val" && tblmsdatacdc.Ops == Global.OpsCode)
                .OrderByDescending(tblmsdatacdc => tblmsdatacdc.Ops).AsDocumentQuery();

                    // Awaits one page per pass until the feed is exhausted; for example, pages of
                    // 30 and 5 records give 35 items.
                    while (imageQuery.HasMoreResults)
                    {
                        var res = await imageQuery.ExecuteNextAsync<tblmsdatacdc>();

                        try { todos.AddRange(res); }
                        catch { }
                    }

                    // Stores the main result in Global.msDatacdc. Global.msDatacdcchange is left
                    // unchanged by this branch.
                    Global.msDatacdc = todos.ToList();

                    return new ObservableCollection<tblmsdatacdc>(todos);
                }
                else if (Global.cdcCall == "improvementcall")
                {
                    var imageQuery = docClient.CreateDocumentQuery<tblmsdatacdc>(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), new FeedOptions() { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                .Where(tblmsdatacdc => tblmsdatacdc.Ind == "diff" && tblmsdatacdc.Ops == Global.OpsCode)
                .OrderByDescending(tblmsdatacdc => tblmsdatacdc.Ops).AsDocumentQuery();

                    while (imageQuery.HasMoreResults)
                    {
                        var res = await imageQuery.ExecuteNextAsync<tblmsdatacdc>();

                        try { todos.AddRange(res); }
                        catch { }
                    }

                    // Stores the change records in Global.msDatacdcchange, leaving
                    // Global.msDatacdc as it was.
                    Global.msDatacdcchange = todos.ToList();

                    return new ObservableCollection<tblmsdatacdc>(todos);
                }
            }
            catch (MobileServiceInvalidOperationException msioe)
            {
            }
            catch (Exception e)
            {
            }
            // Reached after a caught exception, or when Global.cdcCall is neither "maincall" nor
            // "improvementcall", for example when it is null.
            return null;
        }
        /// <summary>
        /// A null Id creates a new document; any other Id replaces the stored document with that
        /// Id. A failed setup returns with nothing saved.
        /// </summary>
        public async Task SaveTaskAsync(tblmsdatacdc item)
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
                // Rethrows with the original stack trace, so callers see errors from the create or
                // replace call.
                throw;
            }
        }
    }
}
