/*
 * Queries and saves project update records in an Azure Cosmos DB collection. The class holds one
 * lazily created DocumentClient, and all callers go through DefaultManager. The value of
 * Global.projectUpdateAll chooses the read. The exact value "all" lists every update not marked
 * "Closed", sorted by Customercode. Any other value is a case-insensitive search term checked
 * against eight text fields, with the newest records first. Both reads publish the match count to
 * Global.NotificationEntryCount and a list copy to Global.ProjectPerformanceData. SaveTaskAsync
 * creates a record when it has no Id and replaces the stored one when it does.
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
	public class tblprojectupdateManager
    {
        //azure:
        MobileServiceClient client;
        IMobileServiceTable<tblprojectupdate> todoTable;

        //Azure offline:
        const string offlineDbPath = @"localstore.db";

        //cosmosdb
        private static readonly string databaseName = "dbo";
        private static readonly string collectionName = "tblprojectupdate";
        /// <summary>
        /// Shared by every instance of this class. It is set only after the database and collection
        /// setup completes, and it is reset to null on failure.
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
                // The throughput in RequestOptions is used only if the collection does not exist
                // yet.
                await docClient.CreateDocumentCollectionIfNotExistsAsync(UriFactory.CreateDatabaseUri(databaseName), new DocumentCollection { Id = collectionName }, new RequestOptions { OfferThroughput = 400 });
            }
            catch (Exception)
            {
                // Resetting here lets the next caller retry the whole setup.
                docClient = null;
                return false;
            }
            return true;
        }
        
        private tblprojectupdateManager()
        {
            this.client = new MobileServiceClient(Constants.ApplicationURL, new HttpMessageHandler[0]);
            this.todoTable = client.GetTable<tblprojectupdate>();
        }

        public static tblprojectupdateManager DefaultManager
        {
            get;
            private set;
        } = new tblprojectupdateManager();

        public MobileServiceClient CurrentClient
        {
            get { return client; }
        }

        public bool IsOfflineEnabled
        {
            get { return todoTable is Microsoft.WindowsAzure.MobileServices.Sync.IMobileServiceSyncTable<tblprojectupdate>; }
        }
        public async Task<ObservableCollection<tblprojectupdate>> GetTodoItemsAsync(bool syncItems = false)
        {

            try
            {

                // "all" must match exactly, including case. "All" would be treated as a search
                // term and filter the eight fields for that text.
                if (Global.projectUpdateAll == "all")
                {
                    var todos = new List<tblprojectupdate>();

                    ObservableCollection<tblprojectupdate> todoo = new ObservableCollection<tblprojectupdate>();

                    // A failed setup returns an empty collection instead of null.
                    if (!await Initialize())
                        return todoo;

                    IDocumentQuery<tblprojectupdate> todoQuery = docClient.CreateDocumentQuery<tblprojectupdate>(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                    .Where
                    (
                        tblprojectupdate => tblprojectupdate.Id == tblprojectupdate.Id
                        && tblprojectupdate.Projectname == tblprojectupdate.Projectname
                        && tblprojectupdate.Status != "Closed"
                    )
                    .OrderByDescending(tblprojectupdate => tblprojectupdate.Customercode)
                    .AsDocumentQuery();

                    // Reads every page so the count and cached list cover all matches.
                    while (todoQuery.HasMoreResults)
                    {
                        var queryResults = await todoQuery.ExecuteNextAsync<tblprojectupdate>();
                        todos.AddRange(queryResults);
                    }
                    // Both branches set the same two globals, so they always describe the most
                    // recent read, whichever mode ran.
                    Global.NotificationEntryCount = todos.Count();
                    // ToList makes a separate list, so later changes to the returned
                    // ObservableCollection do not affect it.
                    Global.ProjectPerformanceData = todos.ToList();
                    return new ObservableCollection<tblprojectupdate>(todos);
                }
                else
                {
                    var todos = new List<tblprojectupdate>();

                    ObservableCollection<tblprojectupdate> todoo = new ObservableCollection<tblprojectupdate>();

                    if (!await Initialize())
                        return todoo;

                    IDocumentQuery<tblprojectupdate> todoQuery = docClient.CreateDocumentQuery<tblprojectupdate>(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                    .Where

                    (
                       tblprojectupdate => tblprojectupdate.Id == tblprojectupdate.Id
                           && (
                                tblprojectupdate.Comment.ToLower().IndexOf(Global.projectUpdateAll.ToLower()) >= 0
                                || tblprojectupdate.Customer.ToLower().IndexOf(Global.projectUpdateAll.ToLower()) >= 0
                                || tblprojectupdate.Projectname.ToLower().IndexOf(Global.projectUpdateAll.ToLower()) >= 0
                                || tblprojectupdate.Scope.ToLower().IndexOf(Global.projectUpdateAll.ToLower()) >= 0
                                || tblprojectupdate.Status.ToLower().IndexOf(Global.projectUpdateAll.ToLower()) >= 0
                                || tblprojectupdate.Tg.ToLower().IndexOf(Global.projectUpdateAll.ToLower()) >= 0
                                || tblprojectupdate.Type.ToLower().IndexOf(Global.projectUpdateAll.ToLower()) >= 0
                                || tblprojectupdate.Owner.ToLower().IndexOf(Global.projectUpdateAll.ToLower()) >= 0
                            )
                    && tblprojectupdate.Status != "Closed"

                    )
                    .OrderByDescending(tblprojectupdate => tblprojectupdate.CreatedAt)
                    .AsDocumentQuery();

                    while (todoQuery.HasMoreResults)
                    {
                        var queryResults = await todoQuery.ExecuteNextAsync<tblprojectupdate>();
                        todos.AddRange(queryResults);
                    }

                    // Holds the number of search matches in this branch.
                    Global.NotificationEntryCount = todos.Count();
                    Global.ProjectPerformanceData = todos.ToList();
                    return new ObservableCollection<tblprojectupdate>(todos);
                }


            }
            catch (MobileServiceInvalidOperationException)
            {
            }
            catch (Exception)
            {
            }
            // Reached only after an exception was swallowed. Callers must check for null as well
            // as for an empty collection.
            return null;
        }
        public async Task SaveTaskAsync(tblprojectupdate item)
        {
            try
            {
                // A null Id sends the item to CreateDocumentAsync. A set Id replaces the document
                // stored under that id.
                if (item.Id == null)
                {
                    // If setup fails, the method returns without saving and without raising an
                    // error.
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
                // Rethrows unchanged, so create or replace failures reach the caller with the
                // original stack trace.
                throw;
            }
        }
    }
}
