/*
 * Shows tblnocsummary records from tblnocsummaryManager.DefaultManager in an SfDataGrid and
 * reloads them when the page appears, on pull-to-refresh, on sync and on search. Grid edits go
 * through two handlers. Begin-edit stores the row and column in Global. End-edit reads those
 * values, rebuilds the record from Global.NOCDataSummary with the edited column replaced, saves it
 * through the manager and reloads the grid. Loads go through RefreshItems, which shows
 * syncIndicator for their duration. The remaining handlers open modal pages or payment pages.
 */
using galbero.Models;
using galbero.Services;
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Forms;
using Syncfusion.SfDataGrid.XForms;

namespace galbero.dataupdate {
	public partial class ItemsPage : ContentPage{
		tblnocsummaryManager manager;

		/// <summary>
		/// Shows the indicator when constructed and hides it on Dispose, but never sooner than two
		/// seconds after it appeared, so a fast load does not make it flicker.
		/// </summary>
		private class ActivityIndicatorScope : IDisposable{
			bool showIndicator;
			ActivityIndicator indicator;
			Task indicatorDelay;

			public ActivityIndicatorScope(ActivityIndicator indicator, bool showIndicator){
				this.indicator = indicator;
				this.showIndicator = showIndicator;

				if (showIndicator){
					this.indicatorDelay = Task.Delay(2000);
					SetIndicatorActivity(true);
				} else{
					// An already completed task, so the field is never null even though Dispose
					// ignores it when the indicator is off.
					this.indicatorDelay = Task.FromResult(0);
				}
			}

			private void SetIndicatorActivity(bool isActive){
				this.indicator.IsVisible = isActive;
				this.indicator.IsRunning = isActive;
			}

			public void Dispose(){
				if (showIndicator){
					// The hide runs on the synchronization context current at Dispose, which is
					// the UI context for these handlers. Example: if a load ends after 500 ms, the
					// indicator stays until the 2000 ms mark, and if it ends after 3 s, it hides
					// at once.
					indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
				}
			}
		}

		public ItemsPage(){
			this.manager = tblnocsummaryManager.DefaultManager;
			InitializeComponent();
			// The search box and its button start hidden.
			searchstring.IsVisible = false;
			ButtonSearch.IsVisible = false;
		}
		void searchstring_Completed(object sender, EventArgs e){

		}

		async void Search_Lead(object sender, EventArgs e){
			await Navigation.PushModalAsync(new galbero.Leads.MasterSearchSelection());
			IsVisible = false;
		}

		async void OwnLead_Clicked(object sender, EventArgs e){
			await Navigation.PushModalAsync(new galbero.Leads.NewLead());
		}

		void BuyCredit_Clicked(object sender, EventArgs e){
			lblSorry.Text = "Taking you to Secured Payment Gateway";
			lblSorry.IsVisible = true;
			DependencyService.Get<galbero.Interface.Toast>().Show("Taking you to the Secure Payment Gateway!");
			// IndexOf is case-sensitive here, so only a tier containing "Pay" opens the checkout
			// page, and every other tier opens the prepaid page.
			if(Global.CompanyTier.IndexOf("Pay") >= 0){
				Device.OpenUri(new Uri("https://checkout.example/"));
			} else{
				Device.OpenUri(new Uri("https://prepaid.example/"));
			}
		}

		async void AddItem_Clicked(object sender, EventArgs e){
			IsVisible = false;
		}

		protected override async void OnAppearing(){
			base.OnAppearing();
			// The main body stays disabled until the first synced load finishes, so nothing can be
			// edited before rows exist.
			MainBody.IsEnabled = false;
			await RefreshItems(true, true);
			MainBody.IsEnabled = true;
		}

		async void OnSearchRequest(object sender, EventArgs e){
			Global.allLeadRefreshNeededIndex = true;
			Global.myLeadRefreshNeededIndex = true;
			Global.refLeadRefreshNeededIndex = true;
			Global.MasterSearchRequestBool = true;
			Global.GlobalSearchRequestBool = true;
			Global.userserviceTypeselection = "";
			Global.crazysearch = "crazysearch";
			Global.MasterSearchRequest = searchstring.Text;
			// With blank text, GlobalSearchRequestBool is cleared and GlobalSearchRequest takes
			// the blank MasterSearchRequest. Otherwise it takes the typed text. Both paths reload
			// with sync and the indicator.
			if (string.IsNullOrWhiteSpace(searchstring.Text)){
				Global.allLeadRefreshNeededIndex = true;
				Global.GlobalSearchRequestBool = false;
				Global.GlobalSearchRequest = Global.MasterSearchRequest;
				Global.MasterSearchRequestBool = true;
				await RefreshItems(true, true);
			} else{

				Global.allLeadRefreshNeededIndex = true;
				Global.GlobalSearchRequestBool = true;
				Global.GlobalSearchRequest = searchstring.Text;
				await RefreshItems(true, true);
			}
		}

		async Task SearchMyLeadItem(tblnocsummary item){
			Global.LeadSearchString = "searchnewlead";
		}

		async Task MyReferredLeadItem(tblnocsummary item){
			Global.LeadSearchString = "myreferrals";
		}

		async Task MyActiveLeadItem(tblnocsummary item){
			Global.LeadSearchString = "myactiveleads";
		}

		async Task AddItem(tblnocsummary item){
			  // After saving, the grid reloads without sync.
			  await  manager.SaveTaskAsync(item);
			dataGrid.ItemsSource = await manager.GetTodoItemsAsync(false);

			}

		async Task CompleteItem(tblnocsummary item){
			  await  manager.SaveTaskAsync(item);


			}

		public async void OnAdd(){
			IsVisible = false;
		}

		public async void OnSelected(object sender, SelectedItemChangedEventArgs e){
			var item = e.SelectedItem as tblnocsummary;
		}

		public async void OnComplete(object sender, EventArgs e){
			var item = (sender as MenuItem).CommandParameter as tblnocsummary;
			await CompleteItem(item);
		}

		/// <summary>
		/// The sender must be a ListView, or the cast throws. EndRefresh sits in finally so the
		/// pull spinner stops even if the load fails, and the alert comes only after that.
		/// </summary>
		public async void OnRefresh(object sender, EventArgs e){
			var list = (ListView)sender;
			Exception error = null;
			try{
				await RefreshItems(false, true);
			} catch (Exception ex){
				error = ex;
			} finally{
				list.EndRefresh();
			}

			if (error != null){
				await DisplayAlert("Refresh Error", "Couldn't refresh data (" + error.Message + ")", "OK");
			}

		}

		public async void OnSyncItems(object sender, EventArgs e){
			await RefreshItems(true, true);
		}

		public async void OnRefreshItems(object sender, EventArgs e){
			await RefreshItems(true, false);
		}

		private async Task RefreshItems(bool showActivityIndicator, bool syncItems){
			// The scope is disposed only after the awaited load, so the hide countdown begins once
			// data has arrived.
			using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator)){
				dataGrid.ItemsSource = await manager.GetTodoItemsAsync(syncItems);
			}
		}

		void DataGrid_ValueChanged(object sender, Syncfusion.SfDataGrid.XForms.ValueChangedEventArgs e){}

		async void DataGrid_CurrentCellEndEdit(object sender, GridCurrentCellEndEditEventArgs e){
			// A cleared cell is ignored, and any text that is not an integer becomes 0 for the
			// numeric columns.
			if (e.NewValue == null){ return; }
			string aitem = "";
			string asubitem = "";
			aitem = "";
			int acount = 0;
			int astatusn = 0;
			float asunburst = 0;
			string awho = e.NewValue.ToString();
			int awho2 = 0;
			try{
				awho2 = int.Parse(e.NewValue.ToString());
			} catch{
				awho2 = 0;
			}
			// The lower-cased Item of the edited row decides whether a Count entry is a
			// percentage.
			string thestatus = Global.NOCDataSummary.ElementAt(Global.editorIndexRow).Item.ToLower();
			// Column 0 edits Item, 1 edits Subitem, 2 edits Count and Sunburst, and 4 edits
			// Statusn. Every field not edited keeps the row's current value.
			if (Global.editorIndex == 0){
				{
					aitem = awho.ToString();
				}
			} else{
				aitem = Global.NOCDataSummary.ElementAt(Global.editorIndexRow).Item;
			}

			if (Global.editorIndex == 1){
				{
					asubitem = awho.ToString();
				}
			} else{
				asubitem = Global.NOCDataSummary.ElementAt(Global.editorIndexRow).Subitem;
			}


			if (Global.editorIndex == 2){
				{
					acount = awho2;
					asunburst = awho2;
					// Example: for a row whose Item is "Local content %", entering 45 gives Count
					// 45 and Sunburst 0.45. For "Total", Sunburst stays 45.
					if (thestatus.IndexOf("sde") >= 0 || thestatus.IndexOf("local") >= 0 || thestatus.IndexOf("saudi") >= 0 || thestatus.IndexOf("percent") >= 0 || thestatus.IndexOf("%") >= 0){
						asunburst = awho2 / 100f;
					}
				}
			} else{
				acount = Global.NOCDataSummary.ElementAt(Global.editorIndexRow).Count;
				asunburst = Global.NOCDataSummary.ElementAt(Global.editorIndexRow).Sunburst;
			}

			if (Global.editorIndex == 4){
				{
					astatusn = awho2;
				}
			} else{
				astatusn = Global.NOCDataSummary.ElementAt(Global.editorIndexRow).Statusn;
			}

			// Id, Sl and Status are always copied from the row, so the save addresses the same
			// record.
			var tblNocSummary = new tblnocsummary(){

				Id = Global.NOCDataSummary.ElementAt(Global.editorIndexRow).Id,
				Sl = Global.NOCDataSummary.ElementAt(Global.editorIndexRow).Sl,
				Status = Global.NOCDataSummary.ElementAt(Global.editorIndexRow).Status,
				Item = aitem,
				Subitem = asubitem,
				Statusn = astatusn,
				Count = acount,
				Sunburst = asunburst,
			};
			await AddItem(tblNocSummary);
			// AddItem has already reloaded without sync, so this second reload syncs and shows the
			// indicator.
			await RefreshItems(true, true);
		}

		void DataGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e){}

		void DataGrid_CurrentCellBeginEdit(object sender, GridCurrentCellBeginEditEventArgs e){
			// Together these positions tell the end-edit handler which row and which field the new
			// value belongs to.
			Global.editorIndexCol = e.Column.MappingName;
			Global.editorIndexRow = e.RowColumnIndex.RowIndex;
			// Shifts the grid row index down by one to index NOCDataSummary, so grid row 3 maps to
			// element 2. Row 0 stays 0.
			if (Global.editorIndexRow > 0) { Global.editorIndexRow--; }
			Global.editorIndex = e.RowColumnIndex.ColumnIndex;
		}

		void DataGrid_SelectionChanged_1(object sender, GridSelectionChangedEventArgs e)
		{

		}

		async void SignUp2_Clicked(object sender, EventArgs e)
		{
			await Navigation.PushModalAsync(new projectloadupdate());
		}

		async void SignUp3_Clicked(object sender, EventArgs e)
		{
			// Each of these handlers waits for the alert to be dismissed before it pushes its
			// page.
			await DisplayAlert("Project Update", "Taking you to project screen. Please update from the project view screen", "Got it");
			await Navigation.PushModalAsync(new LogIn.OaPerformanceView());
		}

		async void SignUp4_Clicked(object sender, EventArgs e)
		{
			await DisplayAlert("Performance Update", "Taking you to customer project screen. Please update from the project view screen", "Got it");
			await Navigation.PushModalAsync(new LogIn.ProjectUpdateView());
		}
	}
}
