/*
 * Lists the signed-in user's active leads and lets them filter, refresh, add, search or open one.
 * The page and other code share state through static Global fields: the search string, refresh
 * flags, lead count and the selected lead's details. OnAppearing and the picker call RefreshItems,
 * which fetches only when a refresh flag is set and the device is online. RefreshItems then shows
 * either the status picker or the add/search buttons, depending on Global.totalleadcount.
 * Selecting a row copies that lead's fields into Global before ItemDetailPage is pushed.
 */
using System;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using galbero.Leads;
using galbero.Models;
using Plugin.Connectivity;
using galbero.Helpers;
using galbero.Interface;

using Xamarin.Forms;

namespace galbero.Views
{
	public partial class MyLeadPage : ContentPage
	{
		/// <summary>
		/// Set in the constructor to the shared DefaultManager; every fetch and save on this page
		/// goes through it.
		/// </summary>
		tblviewCustomerLeadManager manager;
		public MyLeadPage()
       {

            manager = tblviewCustomerLeadManager.DefaultManager;
            // Clears any search left by another page and selects the active-leads query before the
            // XAML loads.
            Global.GlobalSearchRequestBool = false;
            Global.GlobalSearchRequest = "";
            Global.LeadSearchString = "myactiveleads";

            InitializeComponent();
        }

        private async void OnPickerSelection(object sender, EventArgs e)
        {
            // Setting the flag lets the guard in RefreshItems pass; the chosen picker string is
            // stored as the global search request.
            Global.myLeadRefreshNeededIndex = true;
            Global.GlobalSearchRequestBool = true;
            Global.GlobalSearchRequest = (string)status_picker.ItemsSource[status_picker.SelectedIndex];
            await RefreshItems(true, true);
        }

        private async void Search_Lead(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new MasterSearchSelection());
            // Runs once the modal is pushed, not when it closes; OnAppearing sets IsVisible back
            // to true.
            IsVisible = false;

        }

        private async void OwnLead_Clicked(object sender, EventArgs e)
		{
            await Navigation.PushModalAsync(new NewLead());
        }


		private async void AddItem_Clicked(object sender, EventArgs e)
		{

            await Navigation.PushModalAsync(new NavigationPage(new NewLead()));
		}

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            IsVisible = true;
            addlead.IsVisible = false;
            searchlead.IsVisible = false;
            // The body stays disabled while a refresh runs and is re-enabled afterwards, whether
            // or not the user is logged in.
            MainBody.IsEnabled = false;
            if (App.IsUserLoggedIn == false)
            {
                lblstat.Text = "You have not logged in yet. Click here to log in";
                DependencyService.Get<Toast>().Show("First thing first! Let's log in!");
            }
            else
            {
                Global.LeadSearchString = "myactiveleads";
                // Skips the fetch unless either flag is set; RefreshItems checks the same
                // condition again.
                if (Global.allLeadRefreshNeededIndex == true || Global.myLeadRefreshNeededIndex == true)
                {
                    await RefreshItems(true, true);
                }

            }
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
            // Each of these helpers sets Global.LeadSearchString before fetching without a sync.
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
            // Saves the item, then reloads the whole list without a sync so the view reflects the
            // save.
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

            await Navigation.PushModalAsync(new NewLead());

        }

		public async void OnSelected(object sender, SelectedItemChangedEventArgs e) //go to itemdetailpage
		{
            Global.leadauthorised = true;
            var item = e.SelectedItem as tblReferrals;
			if (item == null)
				return;

            Global.GlobalLeadID = item.Id;
            Global.Rating = item.Rating;
            Global.agent_name = item.Agent_name;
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
            Global.heading = item.Heading;
            Global.isDuplicate = item.IsDuplicate;
			// If reading Totalassign throws, the lead count falls back to 0 instead of aborting
			// navigation.
			try
			{
                Global.totalassign = item.Totalassign;
			}
			catch
			{
                Global.totalassign = 0;
			}

            //Preventing uncessary label from populating the field
            if (Global.postcode == "0000")
            {
                Global.postcode = " ";
            }


            await Navigation.PushAsync(new ItemDetailPage());
			

			// Clearing the selection lets a later tap on the same row raise the event again.
			ItemsListView.SelectedItem = null;
		}

		

		public async void OnComplete(object sender, EventArgs e)
		{
			var item = ((MenuItem)sender).CommandParameter as tblReferrals;
			await CompleteItem(item);
		}

		public async void OnRefresh(object sender, EventArgs e) //Pull refresh
		{
			var list = (ListView)sender;
			Exception error = null;
			// The error is kept so that EndRefresh in finally stops the spinner before the alert
			// is awaited.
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
			// Reloads with the indicator shown but skips the sync step.
			await RefreshItems(true, syncItems: false);
		}

		
		private async Task RefreshItems(bool showActivityIndicator, bool syncItems) //REfreshes the data...
		{

            // If both flags are false, nothing is fetched; a pull-to-refresh then only ends the
            // spinner.
            if (Global.allLeadRefreshNeededIndex || Global.myLeadRefreshNeededIndex)
            {

                // When offline, the label shows the message and the list keeps its current items.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    DependencyService.Get<Toast>().Show("One little but important thing missing!");
                    lblstat.Text = "One little but important thing missing! Your internet connection.";
                    return;
                }
                // The indicator is shown for the fetch and hidden once the scope is disposed.
                using (var scope = new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
                {   
                    ItemsListView.ItemsSource = await manager.GetTodoItemsAsync(syncItems);
                }

                // Read after the fetch. Only the non-empty branch clears myLeadRefreshNeededIndex,
                // so after an empty result the next OnAppearing fetches again.
                // allLeadRefreshNeededIndex is never cleared here.
                if (Global.totalleadcount <= 0)
                {
                    lblstat.Text = "You have no active problem at this moment";
                    status_picker.IsVisible = false;
                    addlead.IsVisible = true;
                    searchlead.IsVisible = true;
                }
                else
                {
                    lblstat.Text = "Pulled " + Global.totalleadcount + " problems";
                    status_picker.IsVisible = true;
                    addlead.IsVisible = false;
                    searchlead.IsVisible = false;
                    Global.myLeadRefreshNeededIndex = false;
                }

            }


        }

        /// <summary>
        /// Shows an indicator while a using block runs and keeps it visible for at least two
        /// seconds from the start.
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
					// The delay starts at construction. If the fetch takes 500 ms, the indicator
					// hides about 1.5 s after Dispose; if the fetch takes 3 s, it hides right
					// after Dispose.
					indicatorDelay = Task.Delay(2000);
					SetIndicatorActivity(true);
				}
				else
				{
					// This is an already-completed task, and Dispose ignores it because
					// showIndicator is false.
					indicatorDelay = Task.FromResult(0);
				}
			}

			private void SetIndicatorActivity(bool isActive)
			{
				indicator.IsVisible = isActive;
				indicator.IsRunning = isActive;
			}

			public void Dispose()
			{
				if (showIndicator)
				{
					// Disposing does not wait: the hide is queued as a continuation on the
					// captured synchronization context, so the indicator is changed on the UI
					// thread.
					indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
				}
			}
		}
	}
}
