/*
 * Drives the main page after login. The constructor takes the shared data managers, resets a set
 * of Global flags and fills a drawer menu, and listView_ItemSelected maps each menu entry to a
 * modal page. OnAppearing runs each time the page shows: it restores the notification badge from
 * Application.Current.Properties and sizes the map cards to the page width. It also pushes
 * LogInPage when no user is logged in, then shows a randomly styled busy indicator while
 * calleverything runs and hides it afterwards. Map rows flow from tblmapdataManager through
 * RefreshMap into lMapData and layer5, while ShowBubbleMap turns Global.MapData into ElectionData
 * bubbles on layer4. Most state lives in static Global and App fields, so flags such as MapUpdated
 * and allLeadRefreshNeededIndex decide whether later calls do any work.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Net.Http;
using Xamarin.Forms;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Plugin.Connectivity;
using galbero.Services;
using galbero.Models;
using galbero.Leads;

namespace galbero.LogIn
{
	public partial class Garraren : ContentPage
	{
		Agent_azureManager Agentmanager;

		tblCityManager cityManager;
		tblReferralsManager ProblemManager;
		/// <summary>
		/// Holds the Data collection that ShowBubbleMap clears, refills and then binds to layer4.
		/// </summary>
		private ViewModel viewModel = new ViewModel();

		/// <summary>
		/// Used by DeductCredit to save the rebuilt agent record.
		/// </summary>
		Agent_azureManager deductionManager;
		tblmapdataManager mapManager;
		tblmsdataManager msDataManager;

		/// <summary>
		/// Last table loaded by RefreshMap; it becomes both the page BindingContext and the layer5
		/// item source.
		/// </summary>
		ObservableCollection<tblmapdata> lMapData;

		public Garraren()
		{
			Agentmanager = Agent_azureManager.DefaultManager;
			cityManager = tblCityManager.DefaultManager;
			ProblemManager = tblReferralsManager.DefaultManager;

			deductionManager = Agent_azureManager.DefaultManager;
			mapManager = tblmapdataManager.DefaultManager;
			msDataManager = tblmsdataManager.DefaultManager;

			// These shared flags are reset before the XAML is built, so a new page starts with no
			// map refresh count, no master search and no service type chosen.
			Global.mapRefreshCount = false;
			Global.MasterSearchRequestBool = false;
			Global.userserviceTypeselection = null;
			InitializeComponent();
			// The map area stays hidden and the busy indicator runs until OnAppearing finishes
			// loading.
			maptopstack.IsVisible = false;
			busyindicator.IsVisible = true;
			busyindicator.IsBusy = true;
			var messages = new List<string>
			{
				"CDC Playbook",
				"Use Case Board",
				"Calvalin Tools",
				"Notification",
				"Profile"
			};
            
			// Update Data is offered only when skillSet contains the substring super anywhere,
			// since IndexOf returns -1 when it is absent; a value such as superuser also matches.
			if(Global.skillSet.IndexOf("super") >= 0)
			{
				messages.Add("Update Data");
			}

			// Add to drawer menu
			listView.ItemsSource = messages;
			//Get Cities List
			Global.CurrentZoomLevel = 1;
			Global.transformationSelection = "Automation";
			Global.KanbanSearch = "true";
			// GetCities is async void, so the constructor does not wait for it; Global.cityList is
			// filled whenever the query completes.
			GetCities();
			Global.MapUpdated = false;
			Global.CountryMapUpdated = false;
			Global.AccountProjectAll = "all";
			MainCardLayout.VisibleCardIndex = 3;
		}

		void hamburgerButton_Clicked(Object sender, EventArgs e)
		{
			navigationDrawer.ToggleDrawer();
		}

		async void listView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Non-string selections return at once, and this includes the reset to -1 at the end
			// of this method, because -1 is an int and not a string.
			if (!(e.SelectedItem is string)) return;
			// The selected text is matched exactly, case included. A text with no branch opens
			// nothing, but the menu is still rebuilt and the drawer toggled below.
			if(e.SelectedItem.ToString() == "MMEA MS Overview")
			{
				SignUpTapGestureRecognizer_Tapped(sender,e);
			}
			else if (e.SelectedItem.ToString() == "Calvalin Tools")
			{
				await Navigation.PushModalAsync(new Calvalin.FAQ());
			}
			else if (e.SelectedItem.ToString() == "Add New Project")
			{
				await Navigation.PushModalAsync(new NewProject());
			}
			else if (e.SelectedItem.ToString() == "CDC Progress")
			{
				await Navigation.PushModalAsync(new Circle.MultipleCircle());
			}
			else if (e.SelectedItem.ToString() == "Use Case Board")
			{
				await Navigation.PushModalAsync(new AgileKanban.CustomKanban());
			}
			else if (e.SelectedItem.ToString() == "Kanban Board")
			{
				GarrarenClicked(sender,e);
			}
			else if (e.SelectedItem.ToString() == "Daily Scrum")
			{
				await Navigation.PushModalAsync(new AgileSCRUM.SCRUMKanban());
			}
			else if (e.SelectedItem.ToString() == "Sprint Review")
			{
				await Navigation.PushModalAsync(new MimeLor.CustomKanban());
			}
			else if (e.SelectedItem.ToString() == "Reports")
			{
				await Navigation.PushModalAsync(new OaPerformanceView());
			}
			else if (e.SelectedItem.ToString() == "Projects")
			{
				await Navigation.PushModalAsync(new ProjectUpdateView());
			}
			else if (e.SelectedItem.ToString() == "Profile")
			{
				await Navigation.PushModalAsync(new Profile.ProfilePage());
			}
			else if (e.SelectedItem.ToString() == "Update Data")
			{
				await Navigation.PushModalAsync(new galbero.dataupdate.ItemsPage());
			}
			else if (e.SelectedItem.ToString() == "CDC Playbook")
			{
				// CDC Playbook opens the same ProjectUpdateView as the Projects entry.
				await Navigation.PushModalAsync(new ProjectUpdateView());
			}
			else if (e.SelectedItem.ToString() == "Add New Sales Opportunity")
			{
				await Navigation.PushModalAsync(new NewSales());
			}
			else if (e.SelectedItem.ToString() == "Notification")
			{
				await Navigation.PushModalAsync(new notification());
			}
			// Clearing and rebuilding the source drops the selected row, so choosing the same
			// entry again raises ItemSelected.
			listView.ItemsSource = null;
			listView.SelectedItem = -1;
			var messages = new List<string>
			{
				"CDC Playbook",
				"Use Case Board",
				"Calvalin Tools",
				"Notification",
				"Profile"
			};

			// Same skill rule as in the constructor, so the two lists must be kept in step.
			if (Global.skillSet.IndexOf("super") >= 0)
			{
				messages.Add("Update Data");
			}
			// Add to drawer menu
			listView.ItemsSource = messages;
			// ToggleDrawer flips the drawer state. Selection happens with the drawer open, so
			// after the awaited page push this closes it.
			navigationDrawer.ToggleDrawer();

		}

		public void AddMessage(string message)
		{
			// The toast and the badge updates run on the UI thread, so callers on other threads
			// can use this method.
			Device.BeginInvokeOnMainThread(() =>
			{
				// Show the message with TOAST
				DependencyService.Get<Interface.Toast>().Show(message);

				// The badge text is App.NotiSeq, and the badge is visible only for a count above
				// zero; for example, 0 hides it and 2 shows 2.
				btnNoti.Text = App.NotiSeq.ToString();

				if (App.NotiSeq > 0)
				{
					btnNoti.IsVisible = true;
				}
				else
				{
					btnNoti.IsVisible = false;
				}
			});
		}

		void CallShowMap()
		{
			// CallCountryMap runs only while CountryMapUpdated is false; both the constructor and
			// OnAppearing reset that flag to false.
			if (!Global.CountryMapUpdated)
			{
				CallCountryMap();
			}
		}

		async void GarrarenClicked(object sender, EventArgs e)
		{
			await Navigation.PushModalAsync(new AgileKanban.CustomKanban());
		}

		async Task AddItem(tblReferrals item1)
		{

			await ProblemManager.SaveTaskAsync(item1);
		}

		public async void OnAdd()
		{
			// Builds a referral from the logged-in user's Global profile, sourced from and
			// assigned to that user. It uses General categories, a zero rating and total, and is
			// not marked as a duplicate.
			galbero.Models.tblReferrals item = new galbero.Models.tblReferrals();
			item.Agent_name = Global.UserID;
			item.Sourcename = Global.UserName;
			item.Lead_name = Global.UserName;
			item.Lead_email = Global.UserID;
			item.Lead_contact = Global.UserContact;
			item.Postcode = Global.UserPostCode;
			item.City = Global.UserCity;
			item.Service_category = "General";
			item.Service_subcategory = "General";
			item.IsDuplicate = "no";
			item.Credit_status = "New Fresh Lead";
			item.Long_comment = "";
			item.Heading = "";
			item.Totalassign = 0;
			item.Rating = "0";
			item.Assignedto = Global.UserID;

			DependencyService.Get<Interface.Toast>().Show("Submitting your request..");

			using (new ActivityIndicatorScope(syncIndicator, true))
			{
			}

			// Setting allLeadRefreshNeededIndex lets the next ProblemRefreshItems call do its work
			// instead of returning early.
			Global.showDisplay = "";

			//Refresh page
			Global.allLeadRefreshNeededIndex = true;
		}

		async void performDeductAction()
		{
			// Blank counters are treated as 0 before parsing. Example: ReferTotal "4", pending
			// "10" and problemin "2" become "5" and "12".
			if (string.IsNullOrWhiteSpace(Global.ReferTotal))
				Global.ReferTotal = "0";

			if (string.IsNullOrWhiteSpace(Global.Agent_credit_pending))
				Global.Agent_credit_pending = "0";            

			int intreferTotal;
			int intAgentcpending;
			// TryParse sets its out value to 0 when it fails, so the default of 3 comes from the
			// fallback line after it. For example, problemin "abc" adds 3 to the pending credit.
			int intproblemin = 3;

			if (!int.TryParse(Global.ReferTotal, out intreferTotal))
				intreferTotal = 0;

			// ReferTotal is written back to Global before the save, so the new value stays there
			// even if the save later throws.
			Global.ReferTotal = (intreferTotal + 1).ToString();

			var resultAgentcpending = int.TryParse(Global.Agent_credit_pending, out intAgentcpending);
			if (!resultAgentcpending)
				intAgentcpending = 0;

			if (!int.TryParse(Global.problemin, out intproblemin))
				intproblemin = 3;
			
			// Every profile field is copied from Global onto a record with the same Id, so the
			// save sends the whole agent profile along with the two changed counters.
			Global.Agent_credit_pending = (intAgentcpending + intproblemin).ToString();

			//Save changes to Azure Creditpoint        	
			galbero.Models.Agent_azure itemupdate = new galbero.Models.Agent_azure
			{
				Id = Global.MainID,
				Agent_credit_total = Global.Agent_credit_total,
				Agent_name = Global.UserName,
				ReferBy = Global.UserReferBy,
				Agent_email = Global.UserID,
				Passcode = Global.UserPassword,
				Agent_contact = Global.UserContact,
				Agent_postcode = Global.UserPostCode,
				Agent_city = Global.UserCity,
				ISBusiness = Global.IsBusiness,
				COMPANYName = Global.CompanyName,
				Businesscat1 = Global.Businesscat1,
				OperatingArea = Global.operatingArea,
				Agent_credit_pending = Global.Agent_credit_pending,
				REFERTotal = Global.ReferTotal,
				COMPANYStatus = Global.CompanyStatus,
				COMPANYTier = Global.CompanyTier,
				Businesscat2 = Global.Businesscat2,
				Businesscat3 = Global.Businesscat3,
				LEADTotal = Global.LeadTotal,
				AboutYou = Global.aboutYou,
				IsHiring = Global.isHiring,
				IsJobSeeking = Global.isJobSeeking,
				JobSeekingOptions = Global.jobSeekingOptions,
				SkillSet = Global.skillSet,
				Accountname = Global.accountName,
				Accountno = Global.accountNumber,
				Accountbsb = Global.accountBSB,              
			};

			// DeductCredit opens its own scope on the same indicator inside this one.
			using (new ActivityIndicatorScope(syncIndicator, true))
			{
				await DeductCredit(itemupdate);
			}            
		}

		async Task DeductCredit(Agent_azure itemupdate)
		{
			using (new ActivityIndicatorScope(syncIndicator, true))
			{
				await deductionManager.SaveTaskAsync(itemupdate);
			}
		}
				
		async void GetCities()
		{
			try
			{
				// The city table is queried with sync set to true. Any exception is swallowed,
				// which leaves Global.cityList as it was.
				Global.cityList = (await cityManager.GetTodoItemsAsync(true)).ToList();
			}
			catch
			{
			}

		}

		async void GetBusinessSupport(Object sender, EventArgs e)
		{

		}

		public async void OnComplete(object sender, EventArgs e)
		{
			var todoItem = ((MenuItem)sender).CommandParameter as galbero.Models.tblReferrals;
			await CompleteItem(todoItem);

		}

		async Task CompleteItem(tblReferrals item)
		{
		}

		//Refresh data manually
		public async void OnRefresh(object sender, EventArgs e)
		{
			// sender must be the ListView that raised the pull-to-refresh; any other sender type
			// throws InvalidCastException here.
			var list = (ListView)sender;
			Exception error = null;
			try
			{
				await ProblemRefreshItems(false, true);

			}
			catch (Exception ex)
			{
				error = ex;
			}
			finally
			{
				// EndRefresh runs in finally so the pull-to-refresh spinner stops even when the
				// refresh throws; the alert comes after it.
				list.EndRefresh();
			}

			if (error != null)
			{
				await DisplayAlert("Refresh Error", "Couldn't refresh data (" + error.Message + ")", "OK");
			}
		}

		async Task ProblemRefreshItems(bool showActivityIndicator, bool syncItems)
		{
			// leadauthorised is cleared on every call, even when the method then returns early.
			Global.leadauthorised = false;
			// Work happens only when at least one of the two lead refresh flags is set.
			if (!Global.allLeadRefreshNeededIndex && !Global.myLeadRefreshNeededIndex)
			{
				return;
			}

			// When offline, only a toast is shown and the flags stay set, so a later refresh tries
			// again.
			if (!CrossConnectivity.Current.IsConnected)
			{
				DependencyService.Get<Interface.Toast>().Show("One little but important thing missing!");

				return;
			}

			using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
			{
			}
			// Global.totalleadcount picks the outcome. Zero or less hides the recent-leads
			// section; anything more shows it with a count toast and clears
			// allLeadRefreshNeededIndex but leaves myLeadRefreshNeededIndex as it is.
			if (Global.totalleadcount <= 0)
			{
				//no lead available
				lblRecent.IsVisible = false;
				StackRecent.IsVisible = false;
			}
			else {
				DependencyService.Get<Interface.Toast>().Show("Awesome! We pulled total " + Global.totalleadcount + " opportunities for you");
				Global.allLeadRefreshNeededIndex = false;
				lblRecent.IsVisible = true;
				StackRecent.IsVisible = true;
			}
		}
		async Task RefreshMap(bool showActivityIndicator, bool syncItems)
		{
			// The map table, the ms data table and the bubble drawing all run inside the indicator
			// scope when showActivityIndicator is true.
			using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
			{
				await mapManager.GetTodoItemsAsync(syncItems);
				var townList = await mapManager.GetTodoItemsAsync(syncItems);
				lMapData = townList;
				BindingContext = lMapData;
				await msDataManager.GetTodoItemsAsync(syncItems);
				layer5.ItemsSource = lMapData;
				ShowBubbleMap();
			}
		}

		void ShowBubbleMap()
		{
			// Bubbles are rebuilt only when MapData exists and MapUpdated is false. Otherwise
			// MapUpdated is set to false and nothing is drawn, so the next call after a skipped
			// one rebuilds.
			if (Global.MapData != null && Global.MapUpdated == false)
			{
				Global.MapUpdated = true;
				try
                {
                    // Clear is wrapped in a try so that a failure there does not stop the rebuild.
                    viewModel.Data.Clear();
                }
                catch
                {

                }
				for (int i = 0; i < Global.MapData.Count; i++)
				{
					// Only rows with a nonzero Iscountry become bubbles, and each row's fields are
					// passed to ElectionData in the order its constructor takes them.
					if (Global.MapData.ElementAt(i).Iscountry != 0.0)
					{
						viewModel.Data.Add(new ElectionData(Global.MapData.ElementAt(i).State.ToString(), Global.MapData.ElementAt(i).Ns1.ToString(), Global.MapData.ElementAt(i).Ns1, Global.MapData.ElementAt(i).Um3, Global.MapData.ElementAt(i).Um2.ToString(), Global.MapData.ElementAt(i).Nsp.ToString(), Global.MapData.ElementAt(i).Ns2, Global.MapData.ElementAt(i).Total, Global.MapData.ElementAt(i).Costpersite, Global.MapData.ElementAt(i).Vis1, Global.MapData.ElementAt(i).Op1.ToString(), Global.MapData.ElementAt(i).Ns3.ToString()));
						if (i > 2)
						{
							Global.MapUpdated = true;
						}
					}
				}
			}else{
				Global.MapUpdated = false;
				return;
			}
			layer4.ItemsSource = viewModel.Data;

			Syncfusion.SfMaps.XForms.BubbleMarkerSetting markerSetting = new Syncfusion.SfMaps.XForms.BubbleMarkerSetting();
			// Bubble size comes from each item's Electors property, and its colour comes from
			// Status.
			markerSetting.ValuePath = "Electors";
			markerSetting.ColorValuePath = "Status";
			markerSetting.ShowBubbles = true;

			markerSetting.Opacity = 0.8;
			markerSetting.Fill = Color.BlueViolet;

			Syncfusion.SfMaps.XForms.EqualColorMapping equalColorMapping = new Syncfusion.SfMaps.XForms.EqualColorMapping();
			equalColorMapping.Color = Color.Red;
			equalColorMapping.Value = "Red";

			Syncfusion.SfMaps.XForms.EqualColorMapping blueColorMapping = new Syncfusion.SfMaps.XForms.EqualColorMapping();
			blueColorMapping.Color = Color.Green;
			blueColorMapping.Value = "Green";

			Syncfusion.SfMaps.XForms.EqualColorMapping orangeColorMapping = new Syncfusion.SfMaps.XForms.EqualColorMapping();
			orangeColorMapping.Color = Color.Orange;
			orangeColorMapping.Value = "Orange";

			Syncfusion.SfMaps.XForms.EqualColorMapping lightGreenColorMapping = new Syncfusion.SfMaps.XForms.EqualColorMapping();
			lightGreenColorMapping.Color = Color.Blue;
			lightGreenColorMapping.Value = "Blue";

			Syncfusion.SfMaps.XForms.EqualColorMapping darkGreenColorMapping = new Syncfusion.SfMaps.XForms.EqualColorMapping();
			darkGreenColorMapping.Color = Color.Purple;
			darkGreenColorMapping.Value = "Purple";

			Syncfusion.SfMaps.XForms.EqualColorMapping yelloColorMapping = new Syncfusion.SfMaps.XForms.EqualColorMapping();
			yelloColorMapping.Color = Color.LightGray;
			yelloColorMapping.Value = "LightGray";

			// Each mapping pairs a Status text with the colour of the same name; for example,
			// Status Orange draws an orange bubble and Status Blue a blue one.
			markerSetting.ColorMappings.Add(equalColorMapping);
			markerSetting.ColorMappings.Add(blueColorMapping);
			markerSetting.ColorMappings.Add(orangeColorMapping);
			markerSetting.ColorMappings.Add(yelloColorMapping);
			markerSetting.ColorMappings.Add(lightGreenColorMapping);
			markerSetting.ColorMappings.Add(darkGreenColorMapping);

            try
            {
                // The assignment is wrapped in a try, so a failure leaves layer4 with its previous
                // marker settings.
                layer4.BubbleMarkerSettings = markerSetting;
            }
            catch
            {

            }
		}

		async Task RefreshItems(bool showActivityIndicator, bool syncItems)
		{

			using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
			{
				// Nothing happens unless UserRefreshNeededIndex is set. When the device is
				// offline, the user is alerted and this page is hidden.
				if (!Global.UserRefreshNeededIndex) { return; }
				if (!CrossConnectivity.Current.IsConnected)
				{
					//Toast
					DependencyService.Get<Interface.Toast>().Show("One little but important thing missing!");
					await DisplayAlert("Almost there!", "Can you please check your internet?", "Let me check");
					IsVisible = false;
					return;
				}
			}
		}

		public async void CallCountryMap()
		{
		}

		async Task SunRefreshItems(bool showActivityIndicator, bool syncItems)
		{

			using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
			{
			}
		}

		//Indicator
		async Task showIndcators()
		{
			var rnd = new Random();
			// Random.Next(1, 5) returns 1 to 4, and that number picks the animation and title; for
			// example, 3 gives SlicedCircle with "Great stuffs loading..".
			int rnIndic = rnd.Next(1, 5);
			if (rnIndic == 1)
			{
				busyindicator.AnimationType = Syncfusion.SfBusyIndicator.XForms.AnimationTypes.Ball;
				busyindicator.Title = "Loading amazing stuffs..";
			}
			else if (rnIndic == 2)
			{
				busyindicator.AnimationType = Syncfusion.SfBusyIndicator.XForms.AnimationTypes.Print;
				busyindicator.Title = "Cool stuffs loading..";
			}
			else if (rnIndic == 3)
			{
				busyindicator.AnimationType = Syncfusion.SfBusyIndicator.XForms.AnimationTypes.SlicedCircle;
				busyindicator.Title = "Great stuffs loading..";
			}
			else if (rnIndic == 4)
			{
				busyindicator.AnimationType = Syncfusion.SfBusyIndicator.XForms.AnimationTypes.Print;
				busyindicator.Title = "Super stuffs loading..";
			}
			else if (rnIndic == 5)
			{
				busyindicator.AnimationType = Syncfusion.SfBusyIndicator.XForms.AnimationTypes.Ball;
				busyindicator.Title = "Awesome stuffs loading..";
			}
			else {
				busyindicator.AnimationType = Syncfusion.SfBusyIndicator.XForms.AnimationTypes.Globe;
				busyindicator.Title = "Loading some amazing stuffs..";
			}

			// Hides the map and starts the indicator; OnAppearing reverses this after
			// calleverything returns.
			maptopstack.IsVisible = false;
			busyindicator.IsVisible = true;
			busyindicator.IsBusy = true;
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();

			// The stored NotiSeq is kept in Application.Current.Properties, and the cast expects
			// it to have been saved as an int.
			if (Application.Current.Properties.ContainsKey("NotiSeq"))
			{
				App.NotiSeq = (int)Application.Current.Properties["NotiSeq"];
				btnNoti.Text = App.NotiSeq.ToString();
				btnNoti.IsVisible = true;
			}
			else
			{
				btnNoti.Text = "";
				btnNoti.IsVisible = false;
			}
			// The count decides the final visibility, so a stored count of 0 still hides the
			// badge.
			if (App.NotiSeq > 0)
            {
                btnNoti.IsVisible = true;
            }
            else
            {
                btnNoti.IsVisible = false;
            }
			
			Global.MapUpdated = false;
			Global.CountryMapUpdated = false;
			// LogIn and SignUp stay disabled while data loads and are enabled again after
			// calleverything returns.
			LogIn.IsEnabled = false;
			SignUp.IsEnabled = false;
			// Width is the page's current width. Before the first layout pass, Xamarin.Forms
			// reports it as -1.
			card4.WidthRequest = Width;
			grid4.WidthRequest = Width;
			sfmap4.WidthRequest = Width;

			card5.WidthRequest = Width;
			grid5.WidthRequest = Width;
			sfmap5.WidthRequest = Width;

			sfmap4.ZoomLevel = 1;
			sfmap5.ZoomLevel = 1;

			// With nobody logged in, the login page is pushed and this page hidden, but the method
			// still goes on to load data.
			if (!App.IsUserLoggedIn)
			{
				await Navigation.PushModalAsync(new LogInPage());
				IsVisible = false;

			}
			await showIndcators();
			await calleverything();
			LogIn.IsEnabled = true;
			SignUp.IsEnabled = true;
			maptopstack.IsVisible = true;
			busyindicator.IsVisible = false;
			busyindicator.IsBusy = false;
			// The map hint toast appears only for a logged-in user while UserRefreshNeededIndex is
			// set.
			if (App.IsUserLoggedIn)
				if (Global.UserRefreshNeededIndex)
				{
					//Toast
					DependencyService.Get<Interface.Toast>().Show("Expand map and tap any country or swipe card for more");
				}
		}
	}
}
