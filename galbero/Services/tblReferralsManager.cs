/*
 * Loads and saves tblReferrals documents in a Cosmos DB collection through a lazily created static
 * DocumentClient, behind one shared instance exposed as DefaultManager. GetTodoItemsAsync works in
 * two modes chosen by the shared Global.PredictionCall flag: a one-time prediction query that
 * stores its results in Global and clears the flag, or the normal query of open, non-duplicate
 * referrals for the user's country. Both modes page through every result, newest first, and record
 * the count in Global.totalleadcount. Saves create or replace a document depending on whether the
 * item has an Id.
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
    public class tblReferralsManager
    {
        MobileServiceClient client;
        IMobileServiceTable<tblReferrals> todoTable;

        /// <summary>
        /// Created once at type initialization; the private constructor keeps every caller on this
        /// instance.
        /// </summary>
        static tblReferralsManager defaultInstance = new tblReferralsManager();
        /// <summary>
        /// Static, so one client serves all calls in this class; null means setup hasn't succeeded
        /// yet.
        /// </summary>
        static DocumentClient docClient = null;

        const string offlineDbPath = @"localstore.db";
        static readonly string databaseName = "dbo";

        static readonly string collectionName = "tblReferralscdc";


        public static tblReferralsManager DefaultManager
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
            get { return todoTable is Microsoft.WindowsAzure.MobileServices.Sync.IMobileServiceSyncTable<tblReferrals>; }
        }




        static async Task<bool> Initialize()
        {
            // Once a client exists, the database and collection checks are skipped.
            if (docClient != null)
                return true;

            try
            {
                docClient = new DocumentClient(new Uri(APIKeys.CosmosEndpointUrl), APIKeys.CosmosAuthKey);
                await docClient.CreateDatabaseIfNotExistsAsync(new Microsoft.Azure.Documents.Database { Id = databaseName });
                // The 400 request units per second take effect only if the collection is created
                // here.
                await docClient.CreateDocumentCollectionIfNotExistsAsync(UriFactory.CreateDatabaseUri(databaseName),
                   new DocumentCollection { Id = collectionName }, new RequestOptions { OfferThroughput = 400 });

            }
            catch (Exception ex)
            {
                // Clearing the client lets the next call retry setup instead of reusing a failed
                // one.
                docClient = null;
                return false;
            }

            return true;
        }


        tblReferralsManager()
        {
            client = new MobileServiceClient(Constants.ApplicationURL);
        
           
            this.todoTable = client.GetTable<tblReferrals>();
        }





        public async Task<ObservableCollection<tblReferrals>> GetTodoItemsAsync(bool syncItems = false)
        {
            try
            {

                List<tblReferrals> todos = new List<tblReferrals>();

                ObservableCollection<tblReferrals> tododata = new ObservableCollection<tblReferrals>();
                if (!await Initialize())
                {
                    // A failed setup returns an empty collection, while a failed query further
                    // down returns null.
                    return tododata;
                }

                var params1 = UriFactory.CreateDocumentCollectionUri(databaseName, collectionName);
                // MaxItemCount -1 lets the service size each page; cross-partition querying lets
                // the filter and ordering cover every partition.
                var options = new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true };


                // Prediction mode: matches referrals for the operator's postcode, or any with the
                // VALUEPACK source name.
                if (Global.PredictionCall == "yes")
                {

                    var prerets = docClient.CreateDocumentQuery<tblReferrals>(params1, options);
                    var pretodoQuery = prerets.Where(tblReferrals => tblReferrals.Postcode == Global.operatorCode || tblReferrals.Sourcename == "VALUEPACK")
                        .OrderByDescending(tblReferrals => tblReferrals.CreatedAt)
                        .AsDocumentQuery();

                    while (pretodoQuery.HasMoreResults)
                    {
                        var next = await pretodoQuery.ExecuteNextAsync<tblReferrals>();
                        todos.AddRange(next);
                    }
                    // The flag is set back to "no" only after the query succeeds, so the next call
                    // runs the normal query; if the query throws, the flag stays "yes".
                    Global.PredictionData = todos;
                    Global.PredictionCall = "no";

                    Global.totalleadcount = todos.Count();

                    var mydatapre = new ObservableCollection<tblReferrals>(todos);

                    return mydatapre;
                }


                var rets = docClient.CreateDocumentQuery<tblReferrals>(params1, options);
                // Normal mode keeps only referrals whose status isn't "Closed", whose duplicate
                // marker is "no" and whose country matches the user's.
                var todoQuery = rets
                    .Where(tblReferrals => tblReferrals.Credit_status != "Closed" && tblReferrals.IsDuplicate == "no" && tblReferrals.UserCountry == Global.UserCountry)
                    .OrderByDescending(tblReferrals => tblReferrals.CreatedAt)
                    .AsDocumentQuery();


                // Pages are read until HasMoreResults is false; pages of 50 and 20 give 70 items
                // and a lead count of 70.
                while (todoQuery.HasMoreResults)
                {
                    var next = await todoQuery.ExecuteNextAsync<tblReferrals>();
                    todos.AddRange(next);
                }

                Global.totalleadcount = todos.Count();

                var mydatatbl = new ObservableCollection<tblReferrals>(todos);

                return mydatatbl;





            }
            catch (MobileServiceInvalidOperationException msioe)
            {

            }
            catch (Exception e)
            {


            }
            // Any exception during the query ends here.
            return null;
        }



        public async Task SaveTaskAsync(tblReferrals item)
        {
            try
            {


                // A null Id marks a new referral, which is created; otherwise the stored document
                // with that Id is replaced.
                if (item.Id == null)
                {
                    // If setup fails, the save returns without writing and without an error.
                    if (!await Initialize())
                        return;

                    await docClient.CreateDocumentAsync(UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), item);
                }

                else
                {

                    if (!await Initialize())
                        return;

                    var document = UriFactory.CreateDocumentUri(databaseName, collectionName, item.Id);
                    // Replace fails when no document has this Id; that error is rethrown to the
                    // caller.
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
