/*
 * Shows project update records as swipeable cards and support requests in a kanban-style list, and
 * saves edits back through the managers. Whenever a card becomes current, its fields are copied
 * into Global, and tapping a kanban item copies that item's fields into the Global sales values.
 * Flipping the switch then builds a project update and a support request from those shared values
 * and saves both, so a kanban item must be tapped first. OnAppearing loads the cards before the
 * kanban list because RefreshItems reads Global.projectID, which the card load sets.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Threading.Tasks;
using galbero.Models;
using galbero.Services;
using galbero.Interface;
using galbero.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.MellaFen
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Playbook : ContentPage
    {


        /// <summary>
        /// Manager singletons taken in the constructor: supportManager fetches and saves the
        /// project update records behind the cards, while manager fetches and saves support
        /// requests.
        /// </summary>
        tblprojectupdateManager supportManager;
        tblsupportrequestManager manager;
        tblReferralsManager updatemanager;
        tblUpdateManager crmManager;

        /// <summary>
        /// Seeds the Global search defaults before any refresh runs; OnSearchRequest puts "pre
        /// sales" back whenever the search box is blank.
        /// </summary>
        public Playbook()
        {
            InitializeComponent();
            this.manager = tblsupportrequestManager.DefaultManager;
            updatemanager = tblReferralsManager.DefaultManager;
            crmManager = tblUpdateManager.DefaultManager;
            supportManager = tblprojectupdateManager.DefaultManager;
            Global.projectUpdateAll = "pre sales";
            Global.KanbanSearch = "sales";
            Global.GlobalLeadID = "nothingselected";


        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Clearing the requester id makes SfSwitch_StateChanged refuse updates until a kanban
            // item is tapped again after the page reappears.
            Global.salesrequesterID = "nothing";

            // The 300 height matches the expanded size that SfExpander_Expanded sets.
            MainCardLayout.WidthRequest = Width;
            MainCardLayout.HeightRequest = 300;
            Global.KanbanSearch = "sales";

            // Cards load first so Global.projectID belongs to the visible card before RefreshItems
            // copies it.
            await NotificationRefreshItems(true, true);
            await RefreshItems(true, true);
        }

        /// <summary>
        /// Fetches support requests, then binds a new KanbanCustomViewModel to scrumView, replacing
        /// any earlier binding, and collapses every group.
        /// </summary>
        async Task RefreshItems(bool showActivityIndicator, bool syncItems)
        {
            // Carries the current card's project id into Global.salesrequest before the fetch.
            Global.salesrequest = Global.projectID;
            await manager.GetTodoItemsAsync(syncItems);

            var Kanb = new KanbanCustomViewModel();
            scrumView.BindingContext = Kanb;
            scrumView.ItemsSource = Kanb.Cards;
            scrumView.CollapseAll();

        }

        /// <summary>
        /// Only the card list reloads here; the kanban list is left as it was.
        /// </summary>
        async void OnSearchRequest(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(searchstring.Text))
            {
                Global.projectUpdateAll = "pre sales";
            }
            else
            {
                // Lowercased before storing, so "Phase Two" is stored as "phase two".
                Global.projectUpdateAll = searchstring.Text.ToLower();
            }
            await NotificationRefreshItems(true, true);
        }

        async Task NotificationRefreshItems(bool showActivityIndicator, bool syncItems)
        {
            // Reset before fetching, so the check below sees no count left from an earlier load or
            // the 999 that ViewMoreClicked and GoBackClicked set.
            Global.NotificationEntryCount = 0;
            // The scope shows the spinner now and hides it after disposal, no sooner than 2
            // seconds after this point.
            using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {


                // The fetched records become the card source; the index checks below use
                // Global.ProjectPerformanceData.Count.
                BindableLayout.SetItemsSource(MainCardLayout, await supportManager.GetTodoItemsAsync(syncItems));

                if (Global.NotificationEntryCount > 0)
                {
                    lblSorry.IsVisible = false;
                    // Clamps the index into range: with 3 records, an index of -1 becomes 0 and an
                    // index of 5 becomes 2.
                    if (MainCardLayout.VisibleCardIndex < 0)
                    {
                        MainCardLayout.VisibleCardIndex = 0;
                    }

                    if (MainCardLayout.VisibleCardIndex >= Global.ProjectPerformanceData.Count)
                    {
                        MainCardLayout.VisibleCardIndex = Global.ProjectPerformanceData.Count - 1;

                    }

                    {

                        // Copies every field of the visible record into Global; Customer fills
                        // both projectCustomer and operatorName. The same mapping appears in the
                        // other card handlers, so keep them in step.
                        Global.projectID = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Projectid;
                        Global.ProjectOwner = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Owner;
                        Global.ProjectOwnerID = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Ownerid;
                        Global.projectCustomer = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Customer;
                        Global.operatorName = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Customer;
                        Global.operatorCode = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Customercode;
                        Global.projectType = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Type;
                        Global.projectTG = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Tg;
                        Global.projectName = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Projectname;
                        Global.projectStatus = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Status;
                        Global.projectComment = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Comment;
                        Global.projectCompletion = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Completion;
                        Global.projectScope = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Scope;
                        Global.GlobalProjectID = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Id;
                       
                       
                        Global.projectRating = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Rating;

                    }

                }
                else
                {
                    // With no entries only the message is shown, and the Global project fields
                    // keep their previous values.
                    lblSorry.IsVisible = true;


                }


            }
        }

        /// <summary>
        /// Builds a support request from the Global sales values with Status "Changed" and the
        /// current user in Body2. Resetting the id after the save means the next switch change
        /// needs a new tap. Because the method is async void, the switch handler does not wait for
        /// the save.
        /// </summary>
        private async void performSalesUpdate()
        {

            tblsupportrequest item1 = new tblsupportrequest
            {
                Id = Global.salesrequesterID,
                Requester = Global.salesrequester,
                Heading = Global.salesheading,
                Body = Global.salesbody,
                Body2 = Global.UserID,
                Body3 = "Nothing",
                Body1 = Global.salesbody1,
                Status = "Changed"
            };
            await AddsupportRequest(item1);
            Global.salesrequesterID = "nothing";
        }

        /// <summary>
        /// Saves the request through the support request manager.
        /// </summary>
        async Task AddsupportRequest(tblsupportrequest itemupdate)
        {
            await manager.SaveTaskAsync(itemupdate);

        }

        /// <summary>
        /// Copies the selected record straight into Global, using the same mapping as the card
        /// handlers, so the details page opens with Global describing the tapped record.
        /// </summary>
        private async void notificationListView_ItemTapped(object sender, SelectedItemChangedEventArgs e)
        {
            // The selected item is expected to be a tblprojectupdate.
            tblprojectupdate listView = e.SelectedItem as tblprojectupdate;

            Global.projectID = listView.Projectid;
            Global.ProjectOwner = listView.Owner;
            Global.ProjectOwnerID = listView.Ownerid;
            Global.projectCustomer = listView.Customer;
            Global.operatorName = listView.Customer;
            Global.operatorCode = listView.Customercode;
            Global.projectType = listView.Type;
            Global.projectTG = listView.Tg;
            Global.projectName = listView.Projectname;
            Global.projectStatus = listView.Status;
            Global.projectComment = listView.Comment;
            Global.projectCompletion = listView.Completion;
            Global.projectScope = listView.Scope;
            Global.GlobalProjectID = listView.Id;
            Global.projectRating = listView.Rating;


            await Navigation.PushModalAsync(new ProjectDetails());

        }

        /// <summary>
        /// Opens details for the card currently visible, after clamping the index into range as
        /// NotificationRefreshItems does.
        /// </summary>
        async void ViewMoreClicked(object sender, EventArgs e)
        {
            // Same marker value as GoBackClicked.
            Global.NotificationEntryCount = 999;

            if (MainCardLayout.VisibleCardIndex < 0)
            {
                MainCardLayout.VisibleCardIndex = 0;
            }

            if (MainCardLayout.VisibleCardIndex >= Global.ProjectPerformanceData.Count)
            {
                MainCardLayout.VisibleCardIndex = Global.ProjectPerformanceData.Count - 1;

            }

            Global.projectID = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Projectid;
            Global.ProjectOwner = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Owner;
            Global.ProjectOwnerID = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Ownerid;
            Global.projectCustomer = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Customer;
            Global.operatorName = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Customer;
            Global.operatorCode = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Customercode;
            Global.projectType = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Type;
            Global.projectTG = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Tg;
            Global.projectName = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Projectname;
            Global.projectStatus = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Status;
            Global.projectComment = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Comment;
            Global.projectCompletion = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Completion;
            Global.projectScope = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Scope;
            Global.GlobalProjectID = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Id;
            Global.projectRating = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Rating;

            await Navigation.PushModalAsync(new ProjectDetails());

        }

        /// <summary>
        /// Hides the page itself instead of popping it from navigation.
        /// </summary>
        private void GoBackClicked(object sender, EventArgs e)
        {
            Global.NotificationEntryCount = 999;
            this.IsVisible = false;
        }

        /// <summary>
        /// Restores the 300 height used in OnAppearing.
        /// </summary>
        private void SfExpander_Expanded(object sender, Syncfusion.XForms.Expander.ExpandedAndCollapsedEventArgs e)
        {
            MainCardLayout.WidthRequest = this.Width;
            MainCardLayout.HeightRequest = 300;
        }

        /// <summary>
        /// Shrinks the cards to a 50-high strip while the expander is collapsed.
        /// </summary>
        private void ExpMain_Collapsed(object sender, Syncfusion.XForms.Expander.ExpandedAndCollapsedEventArgs e)
        {
            MainCardLayout.WidthRequest = this.Width;
            MainCardLayout.HeightRequest = 50;
        }

        private void ScrumView_GroupCollapsed(object sender, Syncfusion.ListView.XForms.GroupExpandCollapseChangedEventArgs e)
        {
        }

        /// <summary>
        /// Stores the tapped kanban item in the Global sales values: OrderID becomes
        /// salesrequesterID, ImageURL becomes salesrequester, Title becomes salesheading,
        /// Description becomes salesbody, Source becomes salesbody1 and Destination becomes
        /// salesbody2.
        /// </summary>
        private void ScrumView_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            // Reset first so no value from the previous tap survives if this tap cannot be read.
            Global.salesrequester = "nothing";
            Global.salesheading = "nothing";
            Global.salesbody = "nothing";
            Global.salesbody1 = "nothing";
            Global.salesbody2 = "nothing";
            Global.salesrequesterID = "nothing";
       
            // The cast gives null for any other item type, and the first access inside the try
            // then throws.
            var tappedlistitem = e.ItemData as CustomKanbanModel;
            try
            {
                Global.salesrequesterID = tappedlistitem.OrderID;
                Global.salesrequester = tappedlistitem.ImageURL;
                Global.salesheading = tappedlistitem.Title;
                Global.salesbody = tappedlistitem.Description;
                Global.salesbody1 = tappedlistitem.Source;
                Global.salesbody2 = tappedlistitem.Destination.ToString();
            }
            catch
            {
                Global.salesrequesterID = "nothing";
                Global.salesrequester = "nothing";
                Global.salesheading = "nothing";
                Global.salesbody = "nothing";
                Global.salesbody1 = "nothing";
                Global.salesbody2 = "nothing";
            }

           
        }

        /// <summary>
        /// Keeps Global in step with the swiped-to card, then reloads the kanban list for that
        /// project.
        /// </summary>
        private void MainCardLayout_VisibleCardIndexChanged(object sender, Syncfusion.XForms.Cards.VisibleCardIndexChangedEventArgs e)
        {
            // With no records there is no card to copy from, so the index is left alone.
            if (Global.ProjectPerformanceData.Count == 0)
            {
                return;
            }


            if (MainCardLayout.VisibleCardIndex < 0)
            {
                MainCardLayout.VisibleCardIndex = 0;
            }

            if (MainCardLayout.VisibleCardIndex >= Global.ProjectPerformanceData.Count)
            {
                MainCardLayout.VisibleCardIndex = Global.ProjectPerformanceData.Count - 1;

            }
            
            Global.projectID = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Projectid;
            Global.ProjectOwner = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Owner;
            Global.ProjectOwnerID = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Ownerid;
            Global.projectCustomer = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Customer;
            Global.operatorName = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Customer;
            Global.operatorCode = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Customercode;
            Global.projectType = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Type;
            Global.projectTG = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Tg;
            Global.projectName = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Projectname;
            Global.projectStatus = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Status;
            Global.projectComment = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Comment;
            Global.projectCompletion = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Completion;
            Global.projectScope = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Scope;
            Global.GlobalProjectID = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Id;
            Global.projectRating = Global.ProjectPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Rating;
            // Not awaited, so the handler returns before the kanban reload finishes.
            RefreshItems(true, true);


        }

        /// <summary>
        /// Refuses to save unless a kanban item has been tapped since the last reset, and shows a
        /// toast instead.
        /// </summary>
        private void SfSwitch_StateChanged(object sender, Syncfusion.XForms.Buttons.SwitchStateChangedEventArgs e)
        {
            if (Global.salesrequesterID == "nothing")
            {
                var msgs = "To update, tap on the card first";
                DependencyService.Get<Toast>().Show(msgs);
                return;
            }
            // The new switch state is stored as text, for example "True" or "False", and ends up
            // in the request's Body1.
            Global.salesbody1 = e.NewValue.ToString();
            // Neither call is awaited, so the project update save and the support request save run
            // side by side.
            ExistingDataUpdate();
            performSalesUpdate();
        }
        /// <summary>
        /// Saves a copy of the current project update record. Tg is replaced by the tapped item's
        /// heading, and Comment becomes heading, body and "completed"; heading "Design" and body
        /// "Review" give "Design : Review completed". All other fields come from the Global project
        /// values last set by a card selection.
        /// </summary>
        public async void ExistingDataUpdate()
        {
            // Skips the save when no heading was captured, in any letter case, such as after the
            // reset in ScrumView_ItemTapped.
            if (Global.salesheading.ToLower() == "nothing" || Global.salesheading.ToLower() == "nothing")
            {
                return;
            }

            tblprojectupdate item = new tblprojectupdate
            {
                Id = Global.GlobalProjectID,
                Projectid = Global.projectID,
                Rating = Global.projectRating,
                Customer = Global.projectCustomer,
                Customercode = Global.operatorCode,
                Type = Global.projectType,
                Tg = Global.salesheading,
                Projectname = Global.projectName,
                Status = Global.projectStatus,
                Comment = Global.salesheading + " : " + Global.salesbody + " completed",
                Owner = Global.ProjectOwner,
                Completion = Global.projectCompletion,
                Scope = Global.projectScope,
                Ownerid = Global.ProjectOwnerID
            };

            await AddItem(item);

        }
        /// <summary>
        /// Saves through the same manager that supplies the card records.
        /// </summary>
        async Task AddItem(tblprojectupdate itemupdate)
        {
            await supportManager.SaveTaskAsync(itemupdate);
        }




        /// <summary>
        /// Shows the activity indicator for the length of a using block and keeps it visible for at
        /// least 2 seconds. If the work takes 500 ms, the spinner hides at about 2 s. If the work
        /// takes 3 s, it hides right after disposal.
        /// </summary>
        private class ActivityIndicatorScope : IDisposable
        {
            private bool showIndicator;
            private ActivityIndicator indicator;
            private Task indicatorDelay;

            public ActivityIndicatorScope(ActivityIndicator indicator, bool showIndicator)
            {
                this.indicator = indicator;
                this.showIndicator = showIndicator;

                if (showIndicator)
                {
                    // The delay starts at construction, so time spent in the using block counts
                    // toward the 2 seconds.
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    // An already completed task, so no hiding is scheduled because Dispose checks
                    // showIndicator.
                    indicatorDelay = Task.FromResult(0);
                }
            }

            private void SetIndicatorActivity(bool isActive)
            {
                this.indicator.IsVisible = isActive;
                this.indicator.IsRunning = isActive;
            }

            public void Dispose()
            {
                if (showIndicator)
                {
                    // Hiding runs on the captured synchronization context so the UI properties
                    // change on the UI thread. Dispose must therefore run where a synchronization
                    // context exists, or FromCurrentSynchronizationContext throws
                    // InvalidOperationException.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }
    }

}
