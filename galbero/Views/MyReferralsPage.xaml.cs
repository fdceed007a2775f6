/*
 * Shows the logged-in user's referred leads in a list and opens a detail page for the lead the
 * user picks. The page and other pages share state through static Global fields: a refresh flag, a
 * search mode string, a filter text, a lead count and the picked lead's details. OnAppearing and
 * the picker set those values, then call RefreshItems. RefreshItems checks connectivity, loads
 * items from the shared lead manager under an activity-indicator scope, clears the flag, and
 * switches between empty-state buttons and the picker based on Global.totalleadcount. Selecting a
 * row copies its fields into Global before pushing the detail page.
 */
using System;
using System.Threading.Tasks;

using Plugin.Connectivity;
using galbero.Interface;
using Xamarin.Forms;
using galbero.Models;
using galbero.Leads;

namespace galbero.Views
{
    public partial class MyReferralsPage : ContentPage
    {
        tblviewCustomerLeadManager manager;

        public MyReferralsPage()
        {
            manager = tblviewCustomerLeadManager.DefaultManager;
            // Start with no filter, so a refresh before any picker choice is unfiltered.
            Global.GlobalSearchRequestBool = false;
            Global.GlobalSearchRequest = "";
            InitializeComponent();
        }

        private async void Search_Lead(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new MasterSearchSelection());
            // This page is hidden once the modal is pushed. OnAppearing sets it visible again when
            // the page returns.
            IsVisible = false;

        }
        private async void OwnLead_Clicked(object sender, EventArgs e)
        {

           await Navigation.PushModalAsync(new NewLead());
        }

        private async void OnPickerSelection(object sender, EventArgs e)
        {
            // RefreshItems returns at once unless this flag is true, so it must be set before the
            // call below.
            Global.refLeadRefreshNeededIndex = true;
            Global.GlobalSearchRequestBool = true;
            int selectedIndex = status_picker.SelectedIndex;
            // The picker's item at the chosen index becomes the filter text for the reload.
            Global.GlobalSearchRequest = (string)status_picker.ItemsSource[selectedIndex];
            await RefreshItems(true, true);
        }
        async void AddItem_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new NavigationPage(new NewLead()));
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            IsVisible = true;
            // Action buttons and the body stay hidden or disabled while the load runs.
            // RefreshItems decides which buttons to show again.
            addlead.IsVisible = false;
            referlead.IsVisible = false;
            searchlead.IsVisible = false;
            MainBody.IsEnabled = false;

                if (App.IsUserLoggedIn == false)
                {
                    lblstat.Text = "You have not logged in yet. Click here to log in";
                    DependencyService.Get<Toast>().Show(
                                "First thing first, let's log in!");
                }
                else
                {

                    Global.LeadSearchString = "myreferrals";
                    // The list reloads only when the flag is set. Otherwise the previously loaded
                    // items stay on screen.
                    if (Global.refLeadRefreshNeededIndex == true)
                    {
                        await RefreshItems(true, true);
                    }
                }

            // Re-enabled after the awaited refresh, or straight away when no refresh was needed.
            MainBody.IsEnabled = true;

        }
        public async void statButtonclick(object sender, EventArgs e)
        {

            if (App.IsUserLoggedIn == false)
            {
                await Navigation.PushModalAsync(new LogInPage());
            }
        }
        async Task SearchMyLeadItem(tblReferrals item)
        {
            Global.LeadSearchString = "searchnewlead";
            ItemsListView.ItemsSource = await manager.GetTodoItemsAsync();

        }
        async Task MyReferredLeadItem(tblReferrals item)
        {

            Global.LeadSearchString = "myreferrals";
            ItemsListView.ItemsSource = await manager.GetTodoItemsAsync();

        }
        async Task MyActiveLeadItem(tblReferrals item)
        {
            Global.LeadSearchString = "myactiveleads";
            ItemsListView.ItemsSource = await manager.GetTodoItemsAsync();


        }
     
        /// <summary>
        /// Saves the item and then reloads the whole list, so the view reflects the saved state.
        /// </summary>
        async Task AddItem(tblReferrals item)
        {
            await manager.SaveTaskAsync(item);
            ItemsListView.ItemsSource = await manager.GetTodoItemsAsync();




        }
        async Task CompleteItem(tblReferrals item)
        {
            await manager.SaveTaskAsync(item);
            ItemsListView.ItemsSource = await manager.GetTodoItemsAsync();




        }
      



        public async void OnAdd()
        {

            await Navigation.PushModalAsync(new NewLead());

        }
        public async void OnSelected(object sender, SelectedItemChangedEventArgs e)
        {
            Global.leadauthorised = true;

            var item = e.SelectedItem as tblReferrals;

            // Clearing the selection at the end of this handler fires it again with a null item,
            // so this return stops a second navigation.
            if (item == null)
                return;
            Global.GlobalLeadID = item.Id;
            Global.agent_name = item.Agent_name;
            Global.Rating = item.Rating;
            Global.leadSourceName = item.Sourcename;
            Global.leadCountry = item.UserCountry;
            Global.lead_name = item.Lead_name;
            Global.lead_email = item.Lead_email;
            Global.lead_contact = item.Lead_contact;
            Global.city = item.City;
            Global.postcode = item.Postcode;
            Global.service_category = item.Service_category;
            Global.service_subcategory = item.Service_subcategory;
            Global.credit_status = item.Credit_status;
            Global.long_comment = item.Long_comment;
            Global.assignedto = item.Assignedto;
            Global.createdAt = item.CreatedAt;
            Global.isDuplicate = item.IsDuplicate;
            
            // If reading Totalassign throws, the count falls back to 0.
            try {
                Global.totalassign = item.Totalassign;
            }
            catch
            {
                Global.totalassign = 0;
            }


            // The postcode "0000" is replaced with a single space before the detail page reads
            // Global.postcode.
            if (Global.postcode == "0000")
            {
                Global.postcode = " ";
            }
            

            await Navigation.PushAsync(new ItemDetailPage());
            // Clearing the selection lets the same row be tapped again.
            ItemsListView.SelectedItem = null;
        }
        public async void OnComplete(object sender, EventArgs e)
        {
            var item = ((MenuItem)sender).CommandParameter as tblReferrals;
            await CompleteItem(item);

        }

        /// <summary>
        /// Pull-to-refresh passes false for the indicator because the ListView shows its own
        /// spinner. RefreshItems still returns early while the global flag is false.
        /// </summary>
        public async void OnRefresh(object sender, EventArgs e)
        {
            var list = (ListView)sender;
            Exception error = null;
            try
            {
                await RefreshItems(false, true);
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                // EndRefresh runs in finally, so the pull spinner stops even when loading throws.
                // The alert comes after, outside the try.
                list.EndRefresh();
            }

            if (error != null)
            {
                await DisplayAlert("Refresh Error", "Couldn't refresh data (" + error.Message + ")", "OK");
            }
        }

        public async void OnSyncItems(object sender, EventArgs e)
        {
            await RefreshItems(true, true);
        }
        public async void OnRefreshItems(object sender, EventArgs e)
        {
            await RefreshItems(true, false);
        }

        /// <summary>
        /// The first argument controls whether the activity indicator is shown. The second is
        /// passed to GetTodoItemsAsync.
        /// </summary>
        async Task RefreshItems(bool showActivityIndicator, bool syncItems)
        {
            if (Global.refLeadRefreshNeededIndex == false)
            {
                return;
            }
            // With no connection the method returns before clearing the flag, so the next call
            // tries again.
            if (!CrossConnectivity.Current.IsConnected)
            {
                Xamarin.Forms.DependencyService.Get<Toast>().Show(
                                "One little but important thing missing!");
                lblstat.Text = "One little but important thing missing! Your internet connection.";
                return;

            }
            using (var scope = new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {

                ItemsListView.ItemsSource = await manager.GetTodoItemsAsync(syncItems);
                // The flag is cleared only after the fetch succeeds. An exception leaves it set
                // and skips the button updates below.
                Global.refLeadRefreshNeededIndex = false;
            }

            // A count of zero or less shows the three add, refer and search buttons and hides the
            // picker. A positive count does the reverse.
            if (Global.totalleadcount <= 0)
            {
                lblstat.Text = "You have no active referred problems at this moment";
                addlead.IsVisible = true;
                referlead.IsVisible = true;
                searchlead.IsVisible = true;
                status_picker.IsVisible = false;
            }
            if (Global.totalleadcount > 0)
            {
                lblstat.Text = "Pulled " + Global.totalleadcount + " problems";

                addlead.IsVisible = false;
                referlead.IsVisible = false;
                searchlead.IsVisible = false;
                status_picker.IsVisible = true;
            }
        }



        /// <summary>
        /// Keeps the indicator visible for at least two seconds. The delay starts when the scope is
        /// built, and Dispose hides the indicator only after that delay. For example, a 500 ms
        /// fetch hides it at 2000 ms, while a 3000 ms fetch hides it right after disposal.
        /// </summary>
        class ActivityIndicatorScope : IDisposable
        {
            bool showIndicator;
            ActivityIndicator indicator;
            Task indicatorDelay;


            public ActivityIndicatorScope(ActivityIndicator indicator, bool showIndicator)
            {
                this.indicator = indicator;
                this.showIndicator = showIndicator;

                if (showIndicator)
                {
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    // An already-completed task stands in when no indicator is shown. Dispose then
                    // does nothing.
                    indicatorDelay = Task.FromResult(0);
                }
            }

            void SetIndicatorActivity(bool isActive)
            {
                this.indicator.IsVisible = isActive;
                this.indicator.IsRunning = isActive;
            }

            public void Dispose()
            {
                if (showIndicator)
                {
                    // The continuation runs on the synchronization context captured here, because
                    // indicator properties must be set on the UI thread. That means Dispose must
                    // be called from the UI thread.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }
    }
}
