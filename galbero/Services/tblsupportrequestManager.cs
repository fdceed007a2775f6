/*
 * Loads and saves tblsupportrequest records in a Cosmos DB collection through a lazily created
 * static DocumentClient, behind one shared instance exposed as DefaultManager. Reads return the
 * requests whose Requester matches Global.salesrequest, compared without regard to case and
 * ordered by Heading, and publish the results and their count through Global. New requests are
 * written through the Mobile Apps table as well as to Cosmos DB, while updates go only to Cosmos
 * DB.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using galbero.Models;
using Microsoft.WindowsAzure.MobileServices;
using System.Net.Http;
using Microsoft.Azure.Documents.Client;
using Microsoft.Azure.Documents;
using Microsoft.Azure.Documents.Linq;
using galbero.Helpers;
using System.Linq;


namespace galbero.Services
{
    public class tblsupportrequestManager
    {
        MobileServiceClient client;
        IMobileServiceTable<tblsupportrequest> todoTable;

        /// <summary>
        /// Created once at type initialization; the private constructor keeps callers on this one
        /// instance.
        /// </summary>
        static tblsupportrequestManager defaultInstance = new tblsupportrequestManager();
        /// <summary>
        /// Null means setup hasn't run or last failed, so the next Initialize call retries it.
        /// </summary>
        static DocumentClient docClient = null;

        const string offlineDbPath = @"localstore.db";
        static readonly string databaseName = "dbo";

        static readonly string collectionName = "tblsupportrequest";


        public static tblsupportrequestManager DefaultManager
        {
            get { return defaultInstance; }
            private set { defaultInstance = value; }
        }


        public MobileServiceClient CurrentClient
        {
            get { return client; }
        }

        public bool IsOfflineEnabled
        {
            // True only if the table object also implements the offline sync-table interface.
            get { return todoTable is Microsoft.WindowsAzure.MobileServices.Sync.IMobileServiceSyncTable<tblsupportrequest>; }
        }


        static async Task<bool> Initialize()
        {
            // Once a client exists, later calls skip the database and collection checks.
            if (docClient != null)
                return true;

            try
            {
                docClient = new DocumentClient(new Uri(APIKeys.CosmosEndpointUrl), APIKeys.CosmosAuthKey);
                await docClient.CreateDatabaseIfNotExistsAsync(new Microsoft.Azure.Documents.Database { Id = databaseName });
                // The 400 request units per second apply only if the collection is created by this
                // call.
                await docClient.CreateDocumentCollectionIfNotExistsAsync(UriFactory.CreateDatabaseUri(databaseName),
                   new DocumentCollection { Id = collectionName }, new RequestOptions { OfferThroughput = 400 });

            }
            catch (Exception ex)
            {
                // Clearing the client keeps a failed setup from being reused.
                docClient = null;
                return false;
            }

            return true;
        }


        tblsupportrequestManager()
        {
            client = new MobileServiceClient(Constants.ApplicationURL);
        
           
            this.todoTable = client.GetTable<tblsupportrequest>();
        }





        public async Task<ObservableCollection<tblsupportrequest>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {




                List<tblsupportrequest> todos = new List<tblsupportrequest>();

                ObservableCollection<tblsupportrequest> tododata = new ObservableCollection<tblsupportrequest>();
                if (!await Initialize())
                {
                    // A failed setup yields an empty collection instead of an exception.
                    return tododata;
                }

                var params1 = UriFactory.CreateDocumentCollectionUri(databaseName, collectionName);
                var options = new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true };


                var rets = docClient.CreateDocumentQuery<tblsupportrequest>(params1, options);
                // Both sides are lower-cased, so a requester stored as "Sales" matches
                // Global.salesrequest set to "sales".
                var todoQuery = rets
                    .Where(tblsupportrequest => tblsupportrequest.Requester.ToLower() == Global.salesrequest.ToLower())                  
                .OrderBy(tblsupportrequest => tblsupportrequest.Heading)
                    .AsDocumentQuery();

                // Pages are read until HasMoreResults is false, so every match is collected
                // whatever the page size.
                while (todoQuery.HasMoreResults)
                {
                    var next = await todoQuery.ExecuteNextAsync<tblsupportrequest>();
                    todos.AddRange(next);
                }


                Global.NotificationEntryCount = todos.Count();

                // Global.salesdata and the returned collection are separate collections built from
                // the same items.
                Global.salesdata = new ObservableCollection<tblsupportrequest>(todos);
                var mydatatbl = new ObservableCollection<tblsupportrequest>(todos);

                return mydatatbl;





            }
            catch (MobileServiceInvalidOperationException msioe)
            {

            }
            catch (Exception e)
            {


            }
            // Any exception while querying also gives an empty collection.
            return new ObservableCollection<tblsupportrequest>();
        }


        public async Task SaveTaskAsync(tblsupportrequest item)
        {
            try
            {


                if (item.Id == null)
                {
                    // The mobile-table insert runs first; if the document client then can't be set
                    // up, the request is stored only through the mobile table.
                    await todoTable.InsertAsync(item);

                    if (!await Initialize())
                        return;

                    await docClient.CreateDocumentAsync(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), item);
                }

                else
                {

                    // An existing request is replaced in Cosmos DB only, and the method returns
                    // without writing if setup fails.
                    if (!await Initialize())
                        return;

                    var document = UriFactory.CreateDocumentUri(databaseName, collectionName, item.Id);
                    // Replace fails when no document has this Id, and that error is rethrown to
                    // the caller.
                    await docClient.ReplaceDocumentAsync(document, item);




                }
            }
            catch (Exception e)
            {
                throw;
            }


        }






    }
}
