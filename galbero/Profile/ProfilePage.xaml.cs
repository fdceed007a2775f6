/*
 * Shows the signed-in user's profile, referral, lead and credit figures from static Global fields,
 * and lets the user claim credit, open the payment page or move to other profile pages. When
 * Global.UserRefreshNeededIndex is set, OnAppearing calls RefreshItems. It reads the user record
 * through Agent_azureManager, copies the first item into Global, fills the labels and gauges, and
 * clears the flag. Later appearances then fill the labels straight from the cached Global values.
 * Claiming credit saves a support request through tblsupportrequestManager.
 */
using galbero.Interface;
using galbero.Models;
using galbero.Services;
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Wibci.LogicCommand;
using Xamarin.Forms;
using Plugin.Connectivity;
using System.Collections.ObjectModel;

namespace galbero.Profile
{
	public partial class ProfilePage : ContentPage
	{
		/// <summary>
		/// Shared DefaultManager instances, assigned once in the constructor and used by
		/// RefreshItems and AddsupportRequest.
		/// </summary>
		Agent_azureManager manager;
		tblsupportrequestManager supportManager;

		public ProfilePage()
		{
			InitializeComponent();
			// Only the exact, case-sensitive string "yes" marks a business owner and disables
			// claiming. Any other value, including null, enables it.
			if (Global.IsBusiness == "yes")
			{
				this.ClaimCredit.IsEnabled = false;
			}
			else
			{
				this.ClaimCredit.IsEnabled = true;
			}
			manager = Agent_azureManager.DefaultManager;
			supportManager = tblsupportrequestManager.DefaultManager;
			var refreshButton = new Button { Text = "Refresh" 
			};
			refreshButton.HeightRequest = 30;
			refreshButton.Clicked += OnRefreshItems;

			int creditnum = 0;
			int outnum = 0;
			int innum = 0;

			// Text that is not a whole number, such as "12.50", or null leaves the gauge at 0.
			if (!int.TryParse(Global.Agent_credit_total, out creditnum))
			{
				creditnum = 0;
			}

			txtcredit.Value = creditnum;

			if (!int.TryParse(Global.LeadTotal, out outnum))
			{
				outnum = 0;
			}

			txtout.Value = outnum;

			if (!int.TryParse(Global.ReferTotal, out innum))
			{
				innum = 0;
			}

			txtin.Value = innum;

			// The gauge end widens only when a count exceeds 100, to twice the larger count. For
			// example, out 150 and in 80 gives 300, and out 90 and in 120 gives 240. Otherwise
			// Scale2 keeps its end value from the markup.
			if (outnum > 100 || innum > 100)
			{
				if (outnum >= innum)
				{
					Scale2.EndValue = outnum * 2;
				}
				else 
				{
					Scale2.EndValue = innum * 2;
				}
			}
		}
	
		#region miscellaneous



		/// <summary>
		/// Awaits the save, so the confirmation alert in performSupportRequest appears only after
		/// it finishes. Exceptions pass up to the caller.
		/// </summary>
		async Task AddsupportRequest(tblsupportrequest itemupdate)
		{
			await supportManager.SaveTaskAsync(itemupdate);


		}
 		/// <summary>
 		/// async void, so OnClaimCredit returns at once and does not await the request.
 		/// </summary>
 		async void performSupportRequest()
		{
			// The button state is set only in the constructor, while RefreshItems can change
			// Global.IsBusiness later, so the check is repeated here.
			if (Global.IsBusiness == "yes")
			{
				await DisplayAlert("Business Owners",
							   "You can't claim credit as a Business Owner!",
							   "Got it");
				return;
			}
			// Body carries the credit total string as it stands at the moment of the claim.
			tblsupportrequest newSupportRequest = new tblsupportrequest
			{
				Requester = Global.UserID,
				Heading = "Claim Credit",
				Body = Global.Agent_credit_total,
				Status = "New"

			};
			await AddsupportRequest(newSupportRequest);
			await DisplayAlert("Awesome",
							   "Your Claim Request is submitted, usually it takes 5 working days to process the claim. Please ensure your bank information is correct.",
							   "Got it");
			

		}

		void OnClaimCredit(object sender, EventArgs e)
		{
			performSupportRequest();
		}
		#endregion
		public void OnManageProfileClicked(object sender, EventArgs e)
		{
			DependencyService.Get<Toast>().Show("Taking you to the Secure Payment Gateway!");
			// CompanyTier must be non-null here. Any tier whose text contains "Pay" opens the
			// first gateway, and every other tier opens the second.
			if (Global.CompanyTier.IndexOf("Pay") >= 0)
			{
				Device.OpenUri(new Uri("https://payment-gateway.example/"));
			}
			else 
			{
                Device.OpenUri(new Uri("https://payg-gateway.example/"));
			}
		}
		public async void OnLogoutClicked(object sender,EventArgs e) 
		{
			// The login page is pushed modally first, and only then is this page hidden.
			await Navigation.PushModalAsync(new LogInPage());
			this.IsVisible = false;

		}

		public async void OnUpdatePrefrenceClick(object sender, EventArgs e)
		{
			await Navigation.PushModalAsync(new  ProfilePreference());

		}
		public async void OnUpdateDetails(object sender, EventArgs e)
		{
			await Navigation.PushModalAsync(new ProfilePageDetails());
		}
		protected override async void OnAppearing()
		{
			base.OnAppearing();
			// A user who is not logged in gets the quick tour instead of profile data.
			if (!App.IsUserLoggedIn)
			{
				await Navigation.PushModalAsync(new LogIn.quicktour());
				this.IsVisible = false;
			}
			else
			{
				IsVisible = true;
				// The body is hidden while labels are filled, including across the awaited
				// refresh, and shown again once they are set.
				WholeBody.IsVisible = false;
                if (Global.UserRefreshNeededIndex)
                {
                    DependencyService.Get<Toast>().Show("Fetching your profile data...");
                    await RefreshItems(true, true);
                }
				else
				{

					Ename.Text = Global.UserName;

					Ecity.Text = Global.UserCity;
					// A placeholder company name is blanked when it contains both "Business" and
					// "Name". RefreshItems blanks it only on an exact "Business Name".
					if (Global.CompanyName.IndexOf("Business") >=0 && Global.CompanyName.IndexOf("Name")>=0)
					{ Ecompanyname.Text = "";	}
					else
					{ Ecompanyname.Text = Global.CompanyName; }
					Eservicecat.Text = Global.Businesscat1;
					Erefertotal.Text = Global.ReferTotal;
					Eleadtotal.Text = Global.LeadTotal;
					Ecredittotal.Text = "$" + Global.Agent_credit_total;
					lblTier.Text = Global.CompanyTier;
					PendingCreditText.Text = "Pending Credit $" + Global.Agent_credit_pending;
				}
				WholeBody.IsVisible = true;
			}
		}

		#region Offline Sync

		/// <summary>
		/// Refreshes only while the flag is set, passing false for syncItems.
		/// </summary>
		public async void OnRefreshItems(object sender, System.EventArgs e)
		{
            if (Global.UserRefreshNeededIndex)
            {
                await RefreshItems(true, false);
            }
		}


		/// <summary>
		/// Loads the user record, copies it into Global and the labels, then clears the refresh
		/// flag. On every early return the flag stays set, so the next OnAppearing tries again.
		/// </summary>
		private async Task RefreshItems(bool showActivityIndicator, bool syncItems)
		{
      
			// The indicator scope is disposed on every return path, including the early ones.
			using (var scope = new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
			{
                // Checked again because the flag may have been cleared since the caller tested it.
                if (!Global.UserRefreshNeededIndex)
                {
                    return;
                }
                // Without a connection the page alerts and hides itself, and the cached Global
                // values stay untouched.
                var connected = CrossConnectivity.Current.IsConnected;
                if (connected == false)
                {
                    DependencyService.Get<Toast>().Show("One little but important thing missing!");
                    await DisplayAlert("Almost there!",
                                       "Can you please check your internet?",
                                       "Let me check");
                    IsVisible = false;
                    return;
                }
				// syncItems is passed straight through to the manager.
				ObservableCollection<Agent_azure> agent_items = await manager.GetTodoItemsAsync(syncItems);
				if (agent_items.Count > 0)
				{
					// Only the first returned record is used, and any further records are ignored.
					IEnumerable<Agent_azure> items = agent_items.ToList();
					

					Global.UserName = items.ElementAt(0).Agent_name;
					Global.UserReferBy = items.ElementAt(0).ReferBy;
					Global.UserID = items.ElementAt(0).Agent_email;
					Global.CompanyName = items.ElementAt(0).COMPANYName;
					Global.CompanyStatus = items.ElementAt(0).COMPANYStatus;
					Global.UserPostCode = items.ElementAt(0).Agent_postcode;
					Global.UserCity = items.ElementAt(0).Agent_city;
					Global.UserPassword = items.ElementAt(0).Passcode;
					Global.Agent_credit_total = items.ElementAt(0).Agent_credit_total;
					Global.Agent_credit_pending = items.ElementAt(0).Agent_credit_pending;
					Global.ReferTotal = items.ElementAt(0).REFERTotal;
					Global.UserContact = items.ElementAt(0).Agent_contact;
					Global.LeadTotal = items.ElementAt(0).LEADTotal;
					Global.CompanyTier = items.ElementAt(0).COMPANYTier;
					Global.IsBusiness = items.ElementAt(0).ISBusiness;
					Global.Businesscat1 = items.ElementAt(0).Businesscat1;
					Global.Businesscat2 = items.ElementAt(0).Businesscat2;
					Global.Businesscat3 = items.ElementAt(0).Businesscat3;
					Global.operatingArea = items.ElementAt(0).OperatingArea;
					Global.aboutYou = items.ElementAt(0).AboutYou;
					Global.isHiring = items.ElementAt(0).IsHiring;
					Global.isJobSeeking = items.ElementAt(0).IsJobSeeking;
					Global.jobSeekingOptions = items.ElementAt(0).JobSeekingOptions;
					Global.skillSet = items.ElementAt(0).SkillSet;
                    Global.accountBSB = items.ElementAt(0).Accountbsb;
                    Global.accountNumber = items.ElementAt(0).Accountno;
                    Global.accountName = items.ElementAt(0).Accountname;
					Global.MainID = items.ElementAt(0).Id;
			// tempbizcategory starts from the first business category.
			Global.tempbizcategory = Global.Businesscat1;
			Ename.Text = Global.UserName;

			Ecity.Text = Global.UserCity;
			if (Global.CompanyName == "Business Name")
			{ Ecompanyname.Text = ""; }
			else 
			{ Ecompanyname.Text = Global.CompanyName; }
			Eservicecat.Text = Global.Businesscat1;
			Erefertotal.Text = Global.ReferTotal;
			Eleadtotal.Text = Global.LeadTotal;
			Ecredittotal.Text = "$" + Global.Agent_credit_total;
			lblTier.Text = Global.CompanyTier;
			PendingCreditText.Text = "Pending Credit $" + Global.Agent_credit_pending;
			
			// Same parsing as the constructor, but Scale2's end value is not recalculated here.
			int creditnum = 0;
			int outnum = 0;
			int innum = 0;
			
			if (!int.TryParse(Global.Agent_credit_total, out creditnum))
			{ creditnum = 0; }

			txtcredit.Value = creditnum;
			if (!int.TryParse(Global.LeadTotal, out outnum))
			{	outnum = 0;}

			txtout.Value = outnum;
			if (!int.TryParse(Global.ReferTotal, out innum))
			{ innum = 0; }

			txtin.Value = innum;
                    // Cleared only after a record was loaded, so later appearances use the cached
                    // branch of OnAppearing.
                    Global.UserRefreshNeededIndex = false;
				}
				else
				{
					// With no records, the labels show a placeholder, lblTier keeps its old text,
					// and the flag stays set.
					Ename.Text = "No such user";
					Ecity.Text = string.Empty;
					Ecompanyname.Text = string.Empty;
					Eservicecat.Text = string.Empty;
					Erefertotal.Text = string.Empty;
					Eleadtotal.Text = string.Empty;
					Ecredittotal.Text = string.Empty;
					PendingCreditText.Text = string.Empty;
				}
			}
		}

		#endregion
	}
}
