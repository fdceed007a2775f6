/*
 * Shows a list of leads (tblReferrals) loaded through tblviewCustomerLeadManager.DefaultManager,
 * and sends taps to search, new-lead, payment and detail pages. Most paths end in RefreshItems. It
 * runs only when a refresh flag in Global is set and the device is online, loads the items under
 * an ActivityIndicatorScope, binds them to ItemsListView, and switches between a results state and
 * an empty state by Global.totalleadcount. Other pages get their state through static Global
 * fields: search requests are written before refreshing, and a selected row's fields are copied
 * before ItemDetailPage is pushed. Connectivity is checked in the constructor, on each appearance
 * and in each refresh.
 */
using galbero.Helpers;
using galbero.Models;
using galbero.Leads;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.Azure.NotificationHubs;
using System.Net.Http;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System.Collections.ObjectModel;
using galbero.Interface;
namespace galbero.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemsPage : ContentPage
    {

        /// <summary>
        /// Taken from DefaultManager in the constructor; every load and save on this page goes
        /// through it.
        /// </summary>
        tblviewCustomerLeadManager manager;

        public ItemsPage()
        {

            manager = tblviewCustomerLeadManager.DefaultManager;

            InitializeComponent();

            // The search box and its button stay hidden until a refresh reports at least one lead.
            searchstring.IsVisible = false;
            ButtonSearch.IsVisible = false;

            // When offline, the constructor only shows a warning; the page is still built as
            // usual.
            if(!CrossConnectivity.Current.IsConnected)
            {
               DependencyService.Get<Toast>().Show("One little but important thing missing!");
               lblstat.Text = "One little but important thing missing! Your internet connection.";
            }

        }
        private void searchstring_Completed(object sender, EventArgs e)
        {

        }

        async void Search_Lead(object sender, EventArgs e)
        {
            var modalPage = new MasterSearchSelection();
            // The page hides itself once the modal is pushed, so it stays hidden until IsVisible
            // is set back.
            await Navigation.PushModalAsync(modalPage);
            this.IsVisible = false;
        }

        async void OwnLead_Clicked(object sender, EventArgs e)
        {
            var modalPage = new NewLead();
            await Navigation.PushModalAsync(modalPage);

        }

        void BuyCredit_Clicked(object sender, EventArgs e)
        {
            lblSorry.Text = "Taking you to Secured Payment Gateway";
            lblSorry.IsVisible = true;

            DependencyService.Get<Toast>().Show("Taking you to the Secure Payment Gateway!");


            // Case-sensitive substring test: a tier such as "GoldPay" opens the first gateway,
            // while "gold" or "pay" opens the second.
            if (Global.CompanyTier.IndexOf("Pay") >= 0)
            {
                Device.OpenUri(new System.Uri("https://gateway-a.example/"));
            }
            else
            {
                Device.OpenUri(new System.Uri("https://gateway-b.example/"));
            }
        }

        async void AddItem_Clicked(object sender, EventArgs e)
        {
            this.IsVisible = false;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Each appearance clears the lead search mode and KanbanSearch, and hides the add-lead
            // and search-lead buttons; only an empty refresh shows them again.
            Global.LeadSearchString = "";

            addlead.IsVisible = false;
            searchlead.IsVisible = false;
            Global.KanbanSearch = "Nothing";
            // The body stays disabled while a refresh runs. The offline branch returns before
            // re-enabling it, so the body remains disabled after an offline appearance.
            MainBody.IsEnabled = false;

            if (CrossConnectivity.Current.IsConnected)
            {

                // Reloads only when a flag asks for it, and syncs with the indicator shown.
                if (Global.allLeadRefreshNeededIndex == true || Global.myLeadRefreshNeededIndex == true)
                {
                    await RefreshItems(true, true);
                }
            }
            else
            {
                DependencyService.Get<Toast>().Show("One little but important thing missing!");
                lblstat.Text = "One little but important thing missing! Your internet connection.";
                return;
            }

            MainBody.IsEnabled = true;

        }

        async void OnSearchRequest(object sender, System.EventArgs e)
        {
            // Marks every list as stale and flags a master and global search before deciding which
            // search text to publish.
            Global.allLeadRefreshNeededIndex = true;
            Global.myLeadRefreshNeededIndex = true;
            Global.refLeadRefreshNeededIndex = true;
            Global.MasterSearchRequestBool = true;
            Global.GlobalSearchRequestBool = true;
            Global.userserviceTypeselection = "";
            Global.crazysearch = "crazysearch";
            Global.MasterSearchRequest = searchstring.Text;

            // A blank box still refreshes, with GlobalSearchRequestBool off and the blank text
            // copied as the request; any other text turns the global search on with that text.
            if (String.IsNullOrWhiteSpace(searchstring.Text))
            {
                Global.allLeadRefreshNeededIndex = true;
                Global.GlobalSearchRequestBool = false;
                Global.GlobalSearchRequest = Global.MasterSearchRequest;
                Global.MasterSearchRequestBool = true;

                await RefreshItems(true, true);
            }
            else
            {
                Global.allLeadRefreshNeededIndex = true;
                Global.GlobalSearchRequestBool = true;
                Global.GlobalSearchRequest = searchstring.Text;
                await RefreshItems(true, true);
            }
        }

        async Task SearchMyLeadItem(tblReferrals item)
        {
            // The three helpers differ only in the mode string stored in Global.LeadSearchString
            // before reloading without a sync.
            Global.LeadSearchString = "searchnewlead";

            ItemsListView.ItemsSource = await manager.GetTodoItemsAsync(false);

        }

        async Task MyReferredLeadItem(tblReferrals item)
        {
            Global.LeadSearchString = "myreferrals";

            ItemsListView.ItemsSource = await manager.GetTodoItemsAsync(false);

        }

        async Task MyActiveLeadItem(tblReferrals item)
        {
            Global.LeadSearchString = "myactiveleads";

            ItemsListView.ItemsSource = await manager.GetTodoItemsAsync(false);

        }

        async Task AddItem(tblReferrals item)
        {
            // Saves first, then re-reads the whole list without syncing so the view shows the
            // saved item; CompleteItem follows the same steps.
            await manager.SaveTaskAsync(item);
            ItemsListView.ItemsSource = await manager.GetTodoItemsAsync(false);
        }

        async Task CompleteItem(tblReferrals item)
        {
            await manager.SaveTaskAsync(item);
            ItemsListView.ItemsSource = await manager.GetTodoItemsAsync(false);

        }

        public async void OnAdd()
        {
            this.IsVisible = false;
        }

        public async void OnSelected(System.Object sender, SelectedItemChangedEventArgs e)
        {
            // Cleared on every selection, so the detail page does not start out authorised from an
            // earlier lead.
            Global.leadauthorised = false;

            var item = e.SelectedItem as tblReferrals;
            // Setting SelectedItem to null below raises this event again with a null item, and
            // this check ends that call.
            if (item == null)
            {
                return;
            }

            // The row is copied into Global fields, which is how ItemDetailPage gets the lead.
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

            Global.heading = item.Heading;

            try
            {
                Global.totalassign = item.Totalassign;
            }
            catch
            {
                Global.totalassign = 0;
            }

            // A postcode of "0000" is shown as a single space instead.
            if (Global.postcode == "0000")
            {
                Global.postcode = " ";
            }

            // Deselecting after the push lets the same row be tapped again later to reopen it.
            await Navigation.PushAsync(new ItemDetailPage());
            // Manually deselect item
            ItemsListView.SelectedItem = null;
        }

        public async void OnComplete(object sender, EventArgs e)
        {
            var mi = ((MenuItem)sender);
            // The row comes in as the context-menu CommandParameter; it is saved unchanged and the
            // list reloaded.
            var item = mi.CommandParameter as tblReferrals;

            await CompleteItem(item);
        }

        public async void OnRefresh(object sender, EventArgs e)
        {
            var list = (ListView)sender;
            // The error is kept and shown only after finally, so the pull-to-refresh spinner has
            // stopped before the alert appears.
            Exception error = null;
            // Relies on the list's own refresh spinner, so the page indicator stays off, but asks
            // the manager to sync.
            try
            {
                //Load items (pull from the database)
                await RefreshItems(false, true);
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                list.EndRefresh();
            }

            if (error != null)
                await DisplayAlert("Refresh Error", "Couldn't refresh data (" + error.Message + ")", "OK");

        }

        public async void OnSyncItems(object sender, EventArgs e)
        {
            // Sync with the page indicator shown.
            await RefreshItems(true, true);
        }

        public async void OnRefreshItems(object sender, EventArgs e)
        {
            // Reloads with the indicator shown but without syncing.
            await RefreshItems(true, false);
        }

        /// <summary>
        /// Keeps the indicator up for at least two seconds. Construction starts a 2000 ms delay,
        /// and Dispose hides the indicator only when that delay ends. A 500 ms load keeps it
        /// visible about 1.5 s longer, and a 3 s load hides it right after Dispose. With
        /// showIndicator false, nothing is shown or hidden.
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
                    // The continuation is scheduled on the synchronization context that is current
                    // when Dispose runs. The indicator is therefore hidden on the UI thread when
                    // Dispose is called from it, as RefreshItems does after its await.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }

        async Task RefreshItems(bool showActivityIndicator, bool syncItems)
        {
            ObservableCollection<tblReferrals> items;

            Global.leadauthorised = false;

            // When both flags are false nothing counts as stale, so pull-to-refresh and the sync
            // buttons do nothing until a flag is set again.
            if (Global.allLeadRefreshNeededIndex == false && Global.myLeadRefreshNeededIndex == false)
            {
                return;
            }

            if (CrossConnectivity.Current.IsConnected)
            {

                // The indicator scope covers only the load and the binding.
                using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
                {

                    items = await manager.GetTodoItemsAsync(syncItems);

                    ItemsListView.ItemsSource = items;

                }

                // The value in Global.totalleadcount, not items.Count, picks between the results
                // state and the empty state.
                if (Global.totalleadcount > 0)
                {
                    lblstat.Text = "Pulled " + Global.totalleadcount + " problems";

                    DependencyService.Get<Toast>().Show("Awesome! We pulled total " + Global.totalleadcount + " opportunities for you");

                    searchstring.IsVisible = true;
                    ButtonSearch.IsVisible = true;


                    lblSorry.IsVisible = false;

                    // Only the all-leads flag is cleared, and only when leads came back; an empty
                    // result keeps it set, so the next appearance reloads.
                    Global.allLeadRefreshNeededIndex = false;

                    addlead.IsVisible = false;
                    searchlead.IsVisible = false;

                }
                else
                {
                    // Empty state: search is hidden and the add-lead and search-lead options are
                    // shown so the user can widen the criteria or add a lead.
                    lblstat.Text = "No available request found as per your criteria, please search again.";

                    lblSorry.Text = "CDC Playbook doesn't have any available request at this moment matching your criteria. Please search again or add more lead";

                    lblSorry.IsVisible = true;

                    searchstring.IsVisible = false;
                    ButtonSearch.IsVisible = false;

                    addlead.IsVisible = true;
                    searchlead.IsVisible = true;
                }

            }
            else
            {
                // When offline, the list keeps its previous items and both flags stay as they
                // were.
                DependencyService.Get<Toast>().Show("One little but important thing missing!");
                lblstat.Text = "One little but important thing missing! Your internet connection.";
            }
        }

    }
}
