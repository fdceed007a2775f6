/*
 * Reads and writes tblProperties records in an Azure Cosmos DB collection, behind one shared
 * instance exposed as DefaultManager. Every read or write first awaits Initialize, which lazily
 * builds a single static DocumentClient for the class and makes sure the database and collection
 * exist; later calls reuse that client. A Mobile Apps client and table are also created at
 * construction, but reads and saves here go through the document client.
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
    public class tblPropertiesManager
    {
        MobileServiceClient client;
        IMobileServiceTable<tblProperties> todoTable;

        /// <summary>
        /// Built once when the type is first used; the private constructor and private setter keep
        /// callers on this one instance.
        /// </summary>
        static tblPropertiesManager defaultInstance = new tblPropertiesManager();
        /// <summary>
        /// Null means not yet set up or the last setup failed, so the next Initialize call tries
        /// again.
        /// </summary>
        static DocumentClient docClient = null;

        const string offlineDbPath = @"localstore.db";
        static readonly string databaseName = "dbo";

        static readonly string collectionName = "tblProperties";


        public static tblPropertiesManager DefaultManager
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
            // True only when the table object also implements the offline sync-table interface.
            get { return todoTable is Microsoft.WindowsAzure.MobileServices.Sync.IMobileServiceSyncTable<tblProperties>; }
        }

        static async Task<bool> Initialize()
        {
            // Once a client exists, no further round trips are made to create the database or
            // collection.
            if (docClient != null)
                return true;

            try
            {
                docClient = new DocumentClient(new Uri(APIKeys.CosmosEndpointUrl), APIKeys.CosmosAuthKey);
                await docClient.CreateDatabaseIfNotExistsAsync(new Microsoft.Azure.Documents.Database { Id = databaseName });
                // The throughput of 400 request units per second applies only if the collection is
                // created by this call.
                await docClient.CreateDocumentCollectionIfNotExistsAsync(UriFactory.CreateDatabaseUri(databaseName),
                   new DocumentCollection { Id = collectionName }, new RequestOptions { OfferThroughput = 400 });

            }
            catch (Exception ex)
            {
                // Resetting to null stops a half-built client from being reused and lets a later
                // call retry from the start.
                docClient = null;
                return false;
            }

            return true;
        }

        tblPropertiesManager()
        {
            client = new MobileServiceClient(Constants.ApplicationURL);
        
           
            this.todoTable = client.GetTable<tblProperties>();
        }





        public async Task<ObservableCollection<tblProperties>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {

               


                
                List<tblProperties> todos = new List<tblProperties>();

                ObservableCollection<tblProperties> tododata = new ObservableCollection<tblProperties>();
                if (!await Initialize())
                {
                    return tododata;
                }

                var params1 = UriFactory.CreateDocumentCollectionUri(databaseName, collectionName);
                // MaxItemCount -1 lets the service choose the page size; cross-partition querying
                // lets the ordering span every partition.
                var options = new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true };


                var rets = docClient.CreateDocumentQuery<tblProperties>(params1, options);
                var todoQuery = rets
                    .OrderBy(tblProperties => tblProperties.Parameter)
                    .AsDocumentQuery();


                // Results come back in pages, so the loop runs until HasMoreResults is false;
                // pages of 100 and 37 items give 137.
                while (todoQuery.HasMoreResults)
                {
                    var next = await todoQuery.ExecuteNextAsync<tblProperties>();
                    todos.AddRange(next);
                }


               
                var mydatatbl = new ObservableCollection<tblProperties>(todos);

                return mydatatbl;





            }
            catch (MobileServiceInvalidOperationException msioe)
            {

            }
            catch (Exception e)
            {


            }
            // Reached only when the query throws, so callers get an empty collection both on
            // failure and on a failed setup.
            return new ObservableCollection<tblProperties>();
        }


        public async Task SaveTaskAsync(tblProperties item)
        {
            try
            {


                // A null Id means the record is new and is created; otherwise the stored document
                // with that Id is replaced.
                if (item.Id == null)
                {
                    // If the client can't be set up, the save returns without writing and without
                    // raising an error.
                    if (!await Initialize())
                        return;

                    await docClient.CreateDocumentAsync(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), item);
                }

                else
                {

                    if (!await Initialize())
                        return;

                    var document = UriFactory.CreateDocumentUri(databaseName, collectionName, item.Id);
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
