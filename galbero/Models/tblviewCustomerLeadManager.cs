/*
 * Loads and saves lead records (tblReferrals) in an Azure Cosmos DB collection through the
 * DocumentDB client, choosing which leads to fetch from shared values on Global. A single
 * instance, reached through DefaultManager, also builds a Mobile Apps client and table handle. The
 * query and save paths, however, use the static DocumentClient that Initialize creates on first
 * use and then reuses. GetTodoItemsAsync picks one filter from Global.KanbanSearch,
 * Global.LeadSearchString and the search flags, reads every page of the query, and writes the
 * results and their count back to Global. SaveTaskAsync creates or replaces a document and, in the
 * "nothing" mode, also adds a flagged copy. Callers must set the Global fields a branch reads
 * before calling.
 */
using Microsoft.Azure.Documents;
using Microsoft.Azure.Documents.Client;
using Microsoft.Azure.Documents.Linq;
using Microsoft.WindowsAzure.MobileServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Newtonsoft.Json;
using System.Net.Http;
using System.Collections.ObjectModel;
using galbero.Helpers;

namespace galbero.Models
{
    /// <summary>
    /// Works as a singleton: the constructor is private and the only instance is created by the
    /// static field initializer.
    /// </summary>
    public class tblviewCustomerLeadManager
    {     

        MobileServiceClient client;       
        /// <summary>
        /// Obtained from client.GetTable in the constructor; IsOfflineEnabled only reports whether
        /// it is the sync-table kind.
        /// </summary>
        IMobileServiceTable<tblReferrals> todoTable;
        const string offlineDbPath = @"localstore.db";
       

        /// <summary>
        /// Returns true at once if a client already exists. Otherwise it connects with the endpoint
        /// and key from APIKeys, then makes sure the database and collection exist, giving a new
        /// collection 400 RU/s. Any exception sets the client back to null and returns false, so
        /// the next call tries again from scratch. Callers stop quietly on false.
        /// </summary>
        static async Task<bool> Initialize()
        {
            if (docClient != null)
                return true;

            try
            {
                docClient = new DocumentClient(new Uri(APIKeys.CosmosEndpointUrl), APIKeys.CosmosAuthKey);
                // The database must exist before the collection, because the collection's URI is
                // built under the database.
                await docClient.CreateDatabaseIfNotExistsAsync(new Database { Id = databaseName });
                await docClient.CreateDocumentCollectionIfNotExistsAsync(
                    UriFactory.CreateDatabaseUri(databaseName),
                    new DocumentCollection { Id = collectionName },
                    new RequestOptions { OfferThroughput = 400 }
                    );
            }
            catch (Exception)
            {
                // Dropping the client stops later calls from taking the fast path with a client
                // whose setup failed.
                docClient = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the private constructor once, when the type is first used, so every caller shares
        /// one MobileServiceClient.
        /// </summary>
        static tblviewCustomerLeadManager defaultInstance = new tblviewCustomerLeadManager();
        /// <summary>
        /// Shared by all instances and calls; stays null until Initialize succeeds.
        /// </summary>
        static DocumentClient docClient = null;
        /// <summary>
        /// Every document and collection URI in this class is built from these two ids.
        /// </summary>
        static readonly string databaseName = "dbo";
        static readonly string collectionName = "tblReferralscdc";
        /// <summary>
        /// Creates the Mobile Apps client from Constants.ApplicationURL; the Cosmos client is set
        /// up separately, and lazily, by Initialize.
        /// </summary>
        private tblviewCustomerLeadManager()
        {
            this.client = new MobileServiceClient(Constants.ApplicationURL);
            this.todoTable = client.GetTable<tblReferrals>();
        }

        public static tblviewCustomerLeadManager DefaultManager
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

        /// <summary>
        /// True only when the table handle implements the offline sync-table interface.
        /// </summary>
        public bool IsOfflineEnabled
        {
            get { return todoTable is Microsoft.WindowsAzure.MobileServices.Sync.IMobileServiceSyncTable<tblReferrals>; }
        }

        
        /// <summary>
        /// Returns an empty collection if Initialize fails. It returns null if an exception is
        /// caught, or if no branch returns, which happens when a master search runs while the user
        /// is not logged in. Branches are tried in order: KanbanSearch values, then
        /// LeadSearchString "myactiveleads", then the general search. A null KanbanSearch makes the
        /// first ToLower throw, so the method returns null.
        /// </summary>
        public async Task<ObservableCollection<tblReferrals>> GetTodoItemsAsync(bool syncItems = false)
        {
            
                try
                {
                     List<tblReferrals> todos = new List<tblReferrals>();
                     ObservableCollection<tblReferrals> todoo = new ObservableCollection<tblReferrals>();


                    if (!await Initialize())
                        return todoo;

                    IDocumentQuery<tblReferrals> todoQuery;

                    // Sales board: Sourcename "sales" (any case), not marked "delete", Postcode
                    // contained in skillSet or skillSet containing "super", City exactly equal to
                    // skillSet, not a duplicate. For example, with skillSet "North", a lead with
                    // City "North" and Postcode "no" passes, because "north" contains "no". This
                    // branch alone sorts by Credit_status.
                    if (Global.KanbanSearch.ToLower() == "sales")
                    {
                        todoQuery = docClient.CreateDocumentQuery<tblReferrals>(
                            UriFactory.CreateDocumentCollectionUri(databaseName, collectionName),
                            new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                            .Where(tblReferrals => tblReferrals.Sourcename.ToLower() == "sales" && tblReferrals.Confirmationdate.ToLower() != "delete" && (Global.skillSet.ToLower().IndexOf(tblReferrals.Postcode.ToLower()) >= 0 || Global.skillSet.ToLower().IndexOf("super") >= 0) && tblReferrals.City == Global.skillSet && tblReferrals.IsDuplicate == "no")
                            .OrderByDescending(tblReferrals => tblReferrals.Credit_status)
                            .AsDocumentQuery();
                            
                        // MaxItemCount -1 lets the service choose the page size, so this loop
                        // keeps reading until HasMoreResults is false to collect all matches.
                        while (todoQuery.HasMoreResults)
                        {
                            var t = await todoQuery.ExecuteNextAsync<tblReferrals>();
                            todos.AddRange(t);
                        }

                        // KanbanData, ScrumData and the returned value are three separate
                        // collection objects built from the same list, so adding to or removing
                        // from one does not change the others.
                        Global.KanbanData = new ObservableCollection<tblReferrals>(todos);
                        Global.ScrumData = new ObservableCollection<tblReferrals>(todos);

                        // totalleadcount always matches the number of rows in the collection being
                        // returned.
                        Global.totalleadcount = todos.Count();
                        return new ObservableCollection<tblReferrals>(todos);
                    }


                    else if (Global.KanbanSearch.ToLower() == "sprintsprint")
                    {
                        // Same filter shape as the sales board, with Sourcename "sprintsprint", no
                        // "super" override and newest CreatedAt first.
                        todoQuery = docClient.CreateDocumentQuery<tblReferrals>(
                            UriFactory.CreateDocumentCollectionUri(databaseName, collectionName),
                            new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                            .Where(tblReferrals => tblReferrals.Sourcename.ToLower() == "sprintsprint" && tblReferrals.Confirmationdate.ToLower() != "delete" && (Global.skillSet.ToLower().IndexOf(tblReferrals.Postcode.ToLower()) >= 0) && tblReferrals.City == Global.skillSet && tblReferrals.IsDuplicate == "no")
                            .OrderByDescending(tblReferrals => tblReferrals.CreatedAt)
                            .AsDocumentQuery();

                        while (todoQuery.HasMoreResults)
                        {
                            var t = await todoQuery.ExecuteNextAsync<tblReferrals>();
                            todos.AddRange(t);
                        }

                        Global.KanbanData = new ObservableCollection<tblReferrals>(todos);
                        Global.ScrumData = new ObservableCollection<tblReferrals>(todos);

                        Global.totalleadcount = todos.Count();
                        return new ObservableCollection<tblReferrals>(todos);
                    }


                    else if (Global.KanbanSearch.ToLower() == "scrumscrum")
                    {
                        // Same as the sprint board but for Sourcename "scrumscrum".
                        todoQuery = docClient.CreateDocumentQuery<tblReferrals>(
                            UriFactory.CreateDocumentCollectionUri(databaseName, collectionName),
                            new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                            .Where(tblReferrals => tblReferrals.Sourcename.ToLower() == "scrumscrum" && tblReferrals.Confirmationdate.ToLower() != "delete" && (Global.skillSet.ToLower().IndexOf(tblReferrals.Postcode.ToLower()) >= 0) && tblReferrals.City == Global.skillSet && tblReferrals.IsDuplicate == "no")
                            .OrderByDescending(tblReferrals => tblReferrals.CreatedAt)
                            .AsDocumentQuery();

                        while (todoQuery.HasMoreResults)
                        {
                            var t = await todoQuery.ExecuteNextAsync<tblReferrals>();
                            todos.AddRange(t);
                        }

                        Global.KanbanData = new ObservableCollection<tblReferrals>(todos);
                        Global.ScrumData = new ObservableCollection<tblReferrals>(todos);

                        Global.totalleadcount = todos.Count();
                        return new ObservableCollection<tblReferrals>(todos);
                    }

                    else if (Global.KanbanSearch.ToLower() != "nothing")
                    {

                        // KanbanSearch "true" lists the Kanban board. Sourcename must be exactly
                        // "KANBAN" (case-sensitive here), and skillSet must contain the lead's
                        // Postcode, Service_category, City or Lead_contact, or contain "super".
                        // City must still equal skillSet exactly.
                        if (Global.KanbanSearch.ToLower() == "true")
                        {
                        todoQuery = docClient.CreateDocumentQuery<tblReferrals>(
                            UriFactory.CreateDocumentCollectionUri(databaseName, collectionName),
                            new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                            .Where(tblReferrals => tblReferrals.Sourcename == "KANBAN" && tblReferrals.Confirmationdate.ToLower() != "delete" && (Global.skillSet.ToLower().IndexOf(tblReferrals.Postcode.ToLower()) >= 0 || Global.skillSet.ToLower().IndexOf(tblReferrals.Service_category.ToLower()) >= 0 || Global.skillSet.ToLower().IndexOf(tblReferrals.City.ToLower()) >= 0 || Global.skillSet.ToLower().IndexOf(tblReferrals.Lead_contact.ToLower()) >= 0 || Global.skillSet.ToLower().IndexOf("super".ToLower()) >= 0) && tblReferrals.City == Global.skillSet && tblReferrals.IsDuplicate == "no")
                            .OrderByDescending(tblReferrals => tblReferrals.CreatedAt)
                            .AsDocumentQuery();

                        while (todoQuery.HasMoreResults)
                        {
                            var t = await todoQuery.ExecuteNextAsync<tblReferrals>();
                            todos.AddRange(t);
                        }

                        // Only KanbanData is refreshed on this path; ScrumData keeps whatever it
                        // held before.
                        Global.KanbanData = new ObservableCollection<tblReferrals>(todos);

                            Global.totalleadcount = todos.Count();
                        return new ObservableCollection<tblReferrals>(todos);
                        }

                    else if (Global.KanbanSearch.ToLower() == "my tasks")
                        {
                            // "my tasks" keeps Kanban leads where the current UserID appears as
                            // Agent_name, Lead_email, Assignedto or Sourcename, with the same
                            // City, delete and duplicate filters.
                            todoQuery = docClient.CreateDocumentQuery<tblReferrals>(
                            UriFactory.CreateDocumentCollectionUri(databaseName, collectionName),
                            new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                            .Where(tblReferrals => tblReferrals.Sourcename == "KANBAN" && tblReferrals.Confirmationdate.ToLower() != "delete" && (tblReferrals.Agent_name == Global.UserID || tblReferrals.Lead_email == Global.UserID || tblReferrals.Assignedto == Global.UserID || tblReferrals.Sourcename == Global.UserID) && tblReferrals.City == Global.skillSet && tblReferrals.IsDuplicate == "no")
                            .OrderByDescending(tblReferrals => tblReferrals.CreatedAt)
                            .AsDocumentQuery();

                            while (todoQuery.HasMoreResults)
                            {
                                var t = await todoQuery.ExecuteNextAsync<tblReferrals>();
                                todos.AddRange(t);
                            }

                            Global.KanbanData = new ObservableCollection<tblReferrals>(todos);

                            Global.totalleadcount = todos.Count();
                            return new ObservableCollection<tblReferrals>(todos);
                        }

                        else
                        {
                            // Any other KanbanSearch value is free text. It matches
                            // case-insensitively as a substring of Long_comment, Postcode,
                            // Assignedto, Lead_name, Lead_email or Agent_name; for example,
                            // "smith" finds Lead_name "J. SMITH".
                            todoQuery = docClient.CreateDocumentQuery<tblReferrals>(
                            UriFactory.CreateDocumentCollectionUri(databaseName, collectionName),
                            new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                            .Where(tblReferrals => tblReferrals.Sourcename == "KANBAN" && tblReferrals.Confirmationdate.ToLower() != "delete" && (tblReferrals.Long_comment.ToLower().IndexOf(Global.KanbanSearch.ToLower()) >= 0 || tblReferrals.Postcode.ToLower().IndexOf(Global.KanbanSearch.ToLower()) >= 0 || tblReferrals.Assignedto.ToLower().IndexOf(Global.KanbanSearch.ToLower()) >= 0 || tblReferrals.Lead_name.ToLower().IndexOf(Global.KanbanSearch.ToLower()) >= 0 || tblReferrals.Lead_email.ToLower().IndexOf(Global.KanbanSearch.ToLower()) >= 0 || tblReferrals.Agent_name.ToLower().IndexOf(Global.KanbanSearch.ToLower()) >= 0) && tblReferrals.City == Global.skillSet && tblReferrals.IsDuplicate == "no")
                            .OrderByDescending(tblReferrals => tblReferrals.CreatedAt)
                            .AsDocumentQuery();

                            while (todoQuery.HasMoreResults)
                            {
                                var t = await todoQuery.ExecuteNextAsync<tblReferrals>();
                                todos.AddRange(t);
                            }

                            Global.KanbanData = new ObservableCollection<tblReferrals>(todos);

                            Global.totalleadcount = todos.Count();

                        // An empty result shows a toast through the platform's
                        // galbero.Interface.Toast implementation, and the empty collection is
                        // still returned.
                        if (Global.totalleadcount == 0)
                        {
                            var message = DependencyService.Get<galbero.Interface.Toast>();
                            message.Show("Nothing found! Please try somethings else");
                        }

                        return new ObservableCollection<tblReferrals>(todos);
                        }
                    }

                

                    else if (Global.LeadSearchString == "myactiveleads")
                    {
                        // Reached only when KanbanSearch is "nothing" (any case). Without a global
                        // search, it lists leads assigned to the user (compared
                        // case-insensitively) or whose Agent_name equals UserID exactly, in the
                        // skillSet city, whose Credit_status is not "closed". Neither lead branch
                        // touches KanbanData.
                        if (!Global.GlobalSearchRequestBool)
                        {
                        todoQuery = docClient.CreateDocumentQuery<tblReferrals>(
                            UriFactory.CreateDocumentCollectionUri(databaseName, collectionName),
                            new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                            .Where(tblReferrals => (tblReferrals.Assignedto.ToLower() == Global.UserID.ToLower() || tblReferrals.Agent_name == Global.UserID) && tblReferrals.City == Global.skillSet && tblReferrals.Credit_status.ToLower() != "closed")
                            .OrderByDescending(tblReferrals => tblReferrals.CreatedAt)
                            .AsDocumentQuery();

                        while (todoQuery.HasMoreResults)
                        {
                            var t = await todoQuery.ExecuteNextAsync<tblReferrals>();
                            todos.AddRange(t);
                        }

                            Global.totalleadcount = todos.Count();
                            return new ObservableCollection<tblReferrals>(todos);
                    }
                        else
                        {
                            // With GlobalSearchRequestBool set, it keeps only leads whose
                            // Credit_status equals GlobalSearchRequest ignoring case, and both
                            // user comparisons ignore case.
                            todoQuery = docClient.CreateDocumentQuery<tblReferrals>(
                           UriFactory.CreateDocumentCollectionUri(databaseName, collectionName),
                           new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                           .Where(tblReferrals => (tblReferrals.Assignedto.ToLower() == Global.UserID.ToLower() || tblReferrals.Agent_name.ToLower() == Global.UserID.ToLower()) && tblReferrals.City == Global.skillSet && tblReferrals.Credit_status.ToLower() == Global.GlobalSearchRequest.ToLower())
                           .OrderByDescending(tblReferrals => tblReferrals.CreatedAt)
                           .AsDocumentQuery();

                            while (todoQuery.HasMoreResults)
                            {
                                var t = await todoQuery.ExecuteNextAsync<tblReferrals>();
                                todos.AddRange(t);
                            }

                            Global.totalleadcount = todos.Count();
                            return new ObservableCollection<tblReferrals>(todos);
                    }

                }

                else
                {
                // General search. Blank profile fields are filled with "General" first, so none of
                // them is null when Trim runs below.
                Global.Businesscat2 = "none";
                    Global.Businesscat3 = "none";


                if (string.IsNullOrWhiteSpace(Global.operatingArea))
                {
                    Global.operatingArea = "General";
                }


                if (string.IsNullOrWhiteSpace(Global.Businesscat1))
                {
                    Global.Businesscat1 = "General";
                }

                if (string.IsNullOrWhiteSpace(Global.skillSet))
                {
                    Global.skillSet = "General";
                }


                if (string.IsNullOrWhiteSpace(Global.searchBusinesscat1))
                {
                    Global.searchBusinesscat1 = "General";
                }

                if (string.IsNullOrWhiteSpace(Global.searchOperatingArea))
                {
                    Global.searchOperatingArea = "General";
                }

                if (string.IsNullOrWhiteSpace(Global.UserCity))
                {
                    Global.UserCity = "General";
                }

                if (string.IsNullOrWhiteSpace(Global.UserPostCode))
                {
                    Global.UserPostCode = "General";
                }

            if (string.IsNullOrWhiteSpace(Global.service_subcategory))
            {
                Global.service_subcategory = "General";
            }

            if (string.IsNullOrWhiteSpace(Global.service_category))
            {
                Global.service_category = "General";
            }

            // Trimmed values are what the query filters see. tempbizcategory keeps the trimmed
            // Businesscat1, which every exit below, including the catch blocks, writes back.
            Global.Businesscat1 = Global.Businesscat1.Trim();
            Global.searchBusinesscat1 = Global.searchBusinesscat1.Trim();
            Global.operatingArea = Global.operatingArea.Trim();
            Global.service_subcategory = Global.service_subcategory.Trim();
            Global.searchOperatingArea = Global.searchOperatingArea.Trim();
            Global.skillSet = Global.skillSet.Trim();
            Global.UserCity = Global.UserCity.Trim();
            Global.UserPostCode = Global.UserPostCode.Trim();
            Global.tempbizcategory = Global.Businesscat1;
                
            
            // A master search takes at most the first two space-separated words. For "garden
            // fence", search1 is "garden" and search2 is "fence". For "garden", ElementAt(1)
            // throws, the catch ignores it, and search2 stays "nothing".
            if (Global.MasterSearchRequestBool)
                {
                    var search1 = "nothing";
                    var search2 = "nothing";

                string[] words = Global.MasterSearchRequest.Split(' ');

                try
                {
                    search1 = words.ElementAt(0);
                }
                catch
                {
                    //ignore
                }

                try
                {
                    search2 = words.ElementAt(1);
                }
                catch
                {
                    //ignore
                }

                // Only logged-in users run the master search; otherwise no branch returns and the
                // method ends with null.
                if (App.IsUserLoggedIn)
                    {
                    // Leaves out leads the user owns as agent or assignee, and any whose
                    // Assignedto contains UserID in any case (IndexOf -1 means not found). Keeps
                    // same-country, non-duplicate leads whose Long_comment or Postcode contains
                    // either word. With one word, text containing "nothing" also matches. Take(50)
                    // keeps the 50 newest.
                    todoQuery = docClient.CreateDocumentQuery<tblReferrals>(
                            UriFactory.CreateDocumentCollectionUri(databaseName, collectionName),
                            new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                            .Where(tblReferrals => tblReferrals.Agent_name != Global.UserID && tblReferrals.Assignedto != Global.UserID && tblReferrals.UserCountry == Global.UserCountry && (tblReferrals.Long_comment.ToLower().IndexOf(search1.ToLower()) >= 0 || tblReferrals.Postcode.ToLower().IndexOf(search1.ToLower()) >= 0 || tblReferrals.Postcode.ToLower().IndexOf(search2.ToLower()) >= 0 || tblReferrals.Long_comment.ToLower().IndexOf(search2.ToLower()) >= 0) && tblReferrals.IsDuplicate.ToLower() == "no" && tblReferrals.Assignedto.ToLower().IndexOf(Global.UserID.ToLower()) <= -1)
                            .OrderByDescending(tblReferrals => tblReferrals.CreatedAt).Take(50)
                            .AsDocumentQuery();

                        while (todoQuery.HasMoreResults)
                        {
                            var t = await todoQuery.ExecuteNextAsync<tblReferrals>();
                            todos.AddRange(t);
                        }


                        Global.totalleadcount = todos.Count();
                        Global.Businesscat1 = Global.tempbizcategory;
                        return new ObservableCollection<tblReferrals>(todos);
                    }
                }
                else
                {
                // Without a master search, this returns the 50 newest non-duplicate leads in the
                // user's country that are not the user's own. It runs whether or not anyone is
                // logged in.
                todoQuery = docClient.CreateDocumentQuery<tblReferrals>(
                UriFactory.CreateDocumentCollectionUri(databaseName, collectionName),
                new FeedOptions { MaxItemCount = -1, EnableCrossPartitionQuery = true })
                .Where(tblReferrals => tblReferrals.Agent_name != Global.UserID && tblReferrals.Assignedto != Global.UserID && tblReferrals.UserCountry == Global.UserCountry && tblReferrals.IsDuplicate.ToLower() == "no" && tblReferrals.Assignedto.ToLower().IndexOf(Global.UserID.ToLower()) <= -1)
                .OrderByDescending(tblReferrals => tblReferrals.CreatedAt).Take(50)
                .AsDocumentQuery();

                while (todoQuery.HasMoreResults)
                {
                    var t = await todoQuery.ExecuteNextAsync<tblReferrals>();
                    todos.AddRange(t);
                }

                Global.totalleadcount = todos.Count();
                Global.Businesscat1 = Global.tempbizcategory;
                return new ObservableCollection<tblReferrals>(todos);
                }



                 }
                }


                catch (MobileServiceInvalidOperationException)
                {
                    // Each failure path restores Businesscat1 before the method falls through to
                    // return null.
                    Global.Businesscat1 = Global.tempbizcategory;
                }
                catch (Exception)
                {
                    Global.Businesscat1 = Global.tempbizcategory;
                }
                Global.Businesscat1 = Global.tempbizcategory;
            // Null tells the caller the query failed or no branch applied, unlike the empty
            // collection returned when setup fails.
            return null;
            
        }

        /// <summary>
        /// KanbanSearch is compared case-sensitively here. When it is exactly "nothing", the item
        /// is marked confirmed and replaced by Id, then a flagged copy is created. Otherwise an
        /// item without an Id is created as a new document, and one with an Id replaces the stored
        /// one. If Initialize fails, the method returns without saving.
        /// </summary>
        public async Task SaveTaskAsync(tblReferrals item)
        {
            try

            {


                // The item leaves this block with Assignedto "none", Credit_status "confirmed" and
                // IsDuplicate "no".
                if (Global.KanbanSearch == "nothing")
                {
                    item.Assignedto = Global.UserID;
                    item.Credit_status = "confirmed";
                    item.Assignedto = "none";
                    item.IsDuplicate = "no";
                }

                // A new document is created only outside the "nothing" mode; in that mode the item
                // always goes to the replace path, so it needs an Id.
                if (item.Id == null && Global.KanbanSearch != "nothing")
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

                    // The document URI is built from the same database and collection ids, and
                    // replacing swaps the stored document for the whole item.
                    Uri uri = UriFactory.CreateDocumentUri(databaseName, collectionName, item.Id);
                    var document = await docClient.ReplaceDocumentAsync(
                        uri,
                        item);



                    // The copy is assigned to the current user and has IsDuplicate "yes", so the
                    // Kanban and general searches, which require "no", leave it out. The
                    // myactiveleads queries do not test IsDuplicate, so they can return it when
                    // City matches skillSet.
                    if (Global.KanbanSearch == "nothing")
                    {

                        tblReferrals temprferal = new tblReferrals()
                        {
                            Agent_name = item.Agent_name,
                            Lead_name = item.Lead_name,
                            Lead_email = item.Lead_email,
                            Lead_contact = item.Lead_contact,
                            Postcode = item.Postcode,
                            City = item.City,
                            Service_category = item.Service_category,
                            IsDuplicate = "yes",
                            Credit_status = "confirmed",
                            Long_comment = "New referral",
                            Assignedto = Global.UserID

                        };

                        // Normally returns true at once here, because the replace above already
                        // needed a working client.
                        if (!await Initialize())
                            return;

                        await docClient.CreateDocumentAsync(
                        UriFactory.CreateDocumentCollectionUri(databaseName, collectionName), temprferal);



                    }
                }

            }

            catch (Exception)
            {
                // The bare throw passes the original exception and stack trace on to the caller
                // unchanged.
                throw;
            }

        }
    }
}
