/*
 * Loads the signed-in user's profile into the shared `Global` state and handles the landing page's
 * navigation taps. `calleverything` runs the map refreshes that `Global` flags mark as pending,
 * marks the lead lists for reload, and, when a user is logged in, calls `RefreshProfileItems`.
 * That method copies the first `Agent_azure` record into `Global` fields and hands them to
 * `ProfileSaveProperties`, which writes them into `Application.Current.Properties`. The connection
 * state decides whether `RefreshItems` runs and sets `Global.internetavailable`. The click and tap
 * handlers mostly push modal pages; some first check `App.IsUserLoggedIn` or `Global.IsBusiness`,
 * or reset the `Global` search fields before opening `LeadPage`.
 */
using Syncfusion.SfMaps.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using galbero.Dashboard;
using galbero.Services;
using galbero.Models;
using galbero.Leads;
using Microsoft.WindowsAzure.MobileServices;
using Plugin.Connectivity;
using galbero.Interface;
using galbero.Profile;
using galbero.LogIn;
using galbero.AgileKanban;
using galbero.Web;


namespace galbero.LogIn
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Garraren : ContentPage
    {

        #region CALLONCE

        /// <summary>
        /// Each step is guarded by a `Global` flag, so repeat calls skip work already done. The
        /// flag is set only after `RefreshMap` is awaited, so if that call throws, the flag stays
        /// false and the next call tries again. `ShowBubbleMap` can run up to three times in one
        /// pass, because this method never sets `Global.MapUpdated` itself.
        /// </summary>
        async Task calleverything()
        {
            if (Global.mapRefreshCount == false)
            {
                await RefreshMap(true, true);
                Global.mapRefreshCount = true;
            }

            if (Global.CountryMapUpdated == false)
            {
                // `CallCountryMap` is not awaited, and the flag is set straight after it, so the
                // flag does not show whether that work finished.
                CallCountryMap();

                Global.CountryMapUpdated = true;
            }
            if (Global.MapUpdated == false)
            {
                ShowBubbleMap();

            }
            Global.crazysearch = "notyet";

            // Marks the all, my and referred lead lists as stale, so each is reloaded the next
            // time it is shown.
            Global.allLeadRefreshNeededIndex = true;
            Global.myLeadRefreshNeededIndex = true;
            Global.refLeadRefreshNeededIndex = true;
            var userindex = Global.UserRefreshNeededIndex;

            if (App.IsUserLoggedIn)
            {
                LogIn.Text = "Use Case Board";
                LogIn.IsVisible = true;
                // `RefreshProfileItems` also returns early when this flag is false, so the profile
                // is fetched only once per pending refresh.
                if (Global.UserRefreshNeededIndex)
                {
                    await RefreshProfileItems(true, true);
                    Global.MasterSearchRequestBool = false;
                    Global.GlobalSearchRequestBool = false;
                    Global.GlobalSearchRequest = "";
                    Global.LeadSearchString = "";
                    // `Global.Businesscat1` must be non-null here, since `Trim` is called on it,
                    // and `RefreshProfileItems` has just loaded it from the server.
                    Global.searchBusinesscat1 = Global.Businesscat1.Trim();
                    // Joins city, postcode and operating area with single spaces: "Perth", "6000"
                    // and "North" give "Perth 6000 North".
                    Global.searchOperatingArea = Global.UserCity + ' ' + Global.UserPostCode + ' ' + Global.operatingArea;

                    if (Global.MapUpdated == false)
                    {
                        ShowBubbleMap();

                    }
                }
            }
            // `ProfileSaveProperties` does not clear `UserRefreshNeededIndex`, so after a profile
            // load this check normally still sees true and `RefreshItems` also runs.
            if (CrossConnectivity.Current.IsConnected == true)
            {
                Global.internetavailable = true;
                if (Global.UserRefreshNeededIndex)
                {
                    await RefreshItems(true, true);
                }
                // While online, the recent-items section is hidden and the `LogIn` button becomes
                // usable. When offline, neither is changed here.
                lblRecent.IsVisible = false;
                StackRecent.IsVisible = false;

                LogIn.IsEnabled = true;
            }
            else
            {
                Global.internetavailable = false;
            }
            // A last chance to draw the bubble map, for the case where none of the earlier checks
            // called it.
            if (Global.MapUpdated == false)
            {
                ShowBubbleMap();

            }

        }
  



        /// <summary>
        /// A logged-out user is sent to `MasterSearchSelection`. A logged-in user gets the search
        /// state reset to their own category and area, then `LeadPage` opens on that default
        /// search.
        /// </summary>
        public async void OnSelected(object sender, SelectedItemChangedEventArgs e)
        {

            if (App.IsUserLoggedIn == false)
            {
                await Navigation.PushModalAsync(new Leads.MasterSearchSelection());
                return;
            }

            Global.MasterSearchRequestBool = false;
            Global.GlobalSearchRequestBool = false;
            Global.GlobalSearchRequest = "";
            Global.LeadSearchString = "";
            Global.searchBusinesscat1 = Global.Businesscat1.Trim();
            Global.searchOperatingArea = Global.UserCity + ' ' + Global.UserPostCode + ' ' + Global.operatingArea;
            Global.MasterSearchRequestBool = false;
            Global.GlobalSearchRequestBool = false;
            Global.GlobalSearchRequest = "";
            Global.LeadSearchString = "";
            Global.searchBusinesscat1 = Global.Businesscat1.Trim();
            Global.searchOperatingArea = Global.UserCity + ' ' + Global.UserPostCode + ' ' + Global.operatingArea;

            await Navigation.PushModalAsync(new LeadPage());


        }


        #region 
        /// <summary>
        /// Resets `Global.NotificationEntryCount` to zero, inside an activity-indicator scope that
        /// is opened and disposed at once.
        /// </summary>
        async Task NotificationRefreshItems(bool showActivityIndicator, bool syncItems)
        {


            Global.NotificationEntryCount = 0;
            using (var scope = new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
            }
        }

        /// <summary>
        /// The `using` scope ties the activity indicator to this method, so it is disposed on every
        /// return path, including the two early returns.
        /// </summary>
        async Task RefreshProfileItems(bool showActivityIndicator, bool syncItems)
        {


            using (var scope = new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                // Nothing is fetched unless a user refresh is pending.
                if (Global.UserRefreshNeededIndex != true)
                {
                    return;
                }

                // Offline, the method shows a toast and an alert, then hides this page itself by
                // setting `IsVisible` to false. It leaves `Global` untouched.
                if (CrossConnectivity.Current.IsConnected == false)
                {
                    DependencyService.Get<Toast>().Show("One little but important thing missing!");
                    await DisplayAlert("Almost there!", "Can you please check your internet?", "Let me check");
                    this.IsVisible = false;

                    return;
                }

                // `syncItems` is passed straight to `Agentmanager.GetTodoItemsAsync`, which
                // returns the agent records used below.
                var userData = await Agentmanager.GetTodoItemsAsync(syncItems);



                // An empty result leaves every `Global` profile field as it was, and nothing is
                // saved.
                if (userData.Count > 0)

                {
                    // Only the first record is read; any other records are ignored.
                    List<Agent_azure> UserDataList = userData.ToList<Agent_azure>();

                    Global.UserName = UserDataList.ElementAt(0).Agent_name;
                    Global.UserReferBy = UserDataList.ElementAt(0).ReferBy;
                    Global.UserID = UserDataList.ElementAt(0).Agent_email;
                    Global.CompanyName = UserDataList.ElementAt(0).COMPANYName;

                    Global.CompanyStatus = UserDataList.ElementAt(0).COMPANYStatus;

                    Global.UserPostCode = UserDataList.ElementAt(0).Agent_postcode;
                    Global.UserCity = UserDataList.ElementAt(0).Agent_city;
                    Global.UserPassword = UserDataList.ElementAt(0).Passcode;

                    // The numeric credit, referral and contact values are stored in `Global` as
                    // strings through `ToString`.
                    Global.Agent_credit_total = UserDataList.ElementAt(0).Agent_credit_total.ToString();
                    Global.Agent_credit_pending = UserDataList.ElementAt(0).Agent_credit_pending.ToString();
                    Global.ReferTotal = UserDataList.ElementAt(0).REFERTotal.ToString();
                    Global.UserContact = UserDataList.ElementAt(0).Agent_contact.ToString();

                    Global.LeadTotal = UserDataList.ElementAt(0).LEADTotal;
                    Global.CompanyTier = UserDataList.ElementAt(0).COMPANYTier;
                    Global.IsBusiness = UserDataList.ElementAt(0).ISBusiness;
                    Global.Businesscat1 = UserDataList.ElementAt(0).Businesscat1;
                    Global.Businesscat2 = UserDataList.ElementAt(0).Businesscat2;
                    Global.Businesscat3 = UserDataList.ElementAt(0).Businesscat3;

                    Global.operatingArea = UserDataList.ElementAt(0).OperatingArea;
                    Global.aboutYou = UserDataList.ElementAt(0).AboutYou;

                    Global.isHiring = UserDataList.ElementAt(0).IsHiring;
                    Global.isJobSeeking = UserDataList.ElementAt(0).IsJobSeeking;
                    Global.jobSeekingOptions = UserDataList.ElementAt(0).JobSeekingOptions;
                    Global.skillSet = UserDataList.ElementAt(0).SkillSet;


                    Global.accountBSB = UserDataList.ElementAt(0).Accountbsb;
                    Global.accountNumber = UserDataList.ElementAt(0).Accountno;
                    Global.accountName = UserDataList.ElementAt(0).Accountname;


                    // `MainID` keeps the record's `Id`. `tempbizcategory` starts as a copy of the
                    // primary business category.
                    Global.MainID = UserDataList.ElementAt(0).Id;
                    Global.tempbizcategory = Global.Businesscat1;

                    // `ProfileSaveProperties` is async void and is not awaited, so this method
                    // carries on before the properties are written to storage.
                    ProfileSaveProperties();

                    if (Global.MapUpdated == false)
                    {
                        ShowBubbleMap();
                    }
                }



            }


        }


        #endregion
        /// <summary>
        /// Each key is removed before it is added, because `Add` on the properties dictionary
        /// throws when the key already exists. The empty catch discards any failure, including a
        /// failed save. The method is async void, so callers cannot wait for it or see its errors.
        /// </summary>
        public async void PriceSaveProperties()
        {
            try
            {
                Application.Current.Properties.Remove("leadpricegold");
                Application.Current.Properties.Remove("leadpricepayperlead");
                Application.Current.Properties.Remove("leadpriceplatinum");
                Application.Current.Properties.Remove("refervalue");
                Application.Current.Properties.Remove("maxassign");

                Application.Current.Properties.Add("leadpricegold", Global.leadpricegold);
                Application.Current.Properties.Add("leadpricepayperlead", Global.leadpricepayperlead);
                Application.Current.Properties.Add("leadpriceplatinum", Global.leadpriceplatinum);
                Application.Current.Properties.Add("refervalue", Global.refervalue);
                Application.Current.Properties.Add("maxassign", Global.maxassign);

                // The refresh flag is cleared before the save, so a failed save still leaves it
                // false. If an `Add` throws first, the flag keeps its old value.
                Global.UserRefreshNeededIndex = false;

                await Application.Current.SavePropertiesAsync();
                Global.UserRefreshNeededIndex = false;
            }
            catch
            {

            }
        }
        /// <summary>
        /// Uses the same remove-then-add pattern as `PriceSaveProperties`, so `Add` never meets an
        /// existing key. It covers the profile, credit, bank and lead price keys, but not
        /// `refervalue` or `maxassign`. It does not touch `UserRefreshNeededIndex`. Any exception
        /// is discarded.
        /// </summary>
        public async void ProfileSaveProperties()
        {
            try
            {
                Application.Current.Properties.Remove("UserID");
                Application.Current.Properties.Remove("UserPassword");
                Application.Current.Properties.Remove("operatingArea");
                Application.Current.Properties.Remove("businesscat1");
                Application.Current.Properties.Remove("businesscat2");
                Application.Current.Properties.Remove("businesscat3");
                Application.Current.Properties.Remove("isBusiness");
                Application.Current.Properties.Remove("UserCity");

                Application.Current.Properties.Remove("UserContact");
                Application.Current.Properties.Remove("UserPostCode");
                Application.Current.Properties.Remove("CompanyName");

                Application.Current.Properties.Remove("CompanyTier");
                Application.Current.Properties.Remove("Agent_credit_total");
                Application.Current.Properties.Remove("ReferTotal");
                Application.Current.Properties.Remove("LeadTotal");
                Application.Current.Properties.Remove("Agent_credit_pending");

                Application.Current.Properties.Remove("aboutYou");
                Application.Current.Properties.Remove("skillSet");

                Application.Current.Properties.Remove("accountname");
                Application.Current.Properties.Remove("accountno");
                Application.Current.Properties.Remove("accountbsb");

                Application.Current.Properties.Remove("leadpricegold");
                Application.Current.Properties.Remove("leadpricepayperlead");
                Application.Current.Properties.Remove("leadpriceplatinum");



                Application.Current.Properties.Add("UserID", Global.UserID);
                Application.Current.Properties.Add("UserPassword", Global.UserPassword);
                Application.Current.Properties.Add("UserCity", Global.UserCity);

                Application.Current.Properties.Add("UserContact", Global.UserContact);
                Application.Current.Properties.Add("UserPostCode", Global.UserPostCode);
                Application.Current.Properties.Add("CompanyName", Global.CompanyName);


                Application.Current.Properties.Add("CompanyTier", Global.CompanyTier);
                Application.Current.Properties.Add("Agent_credit_total", Global.Agent_credit_total);
                Application.Current.Properties.Add("ReferTotal", Global.ReferTotal);
                Application.Current.Properties.Add("LeadTotal", Global.LeadTotal);
                Application.Current.Properties.Add("operatingArea", Global.operatingArea);


                Application.Current.Properties.Add("businesscat1", Global.Businesscat1);
                Application.Current.Properties.Add("businesscat2", Global.Businesscat2);
                Application.Current.Properties.Add("businesscat3", Global.Businesscat3);
                Application.Current.Properties.Add("isBusiness", Global.IsBusiness);
                Application.Current.Properties.Add("Agent_credit_pending", Global.Agent_credit_pending);

                Application.Current.Properties.Add("aboutYou", Global.aboutYou);
                Application.Current.Properties.Add("skillSet", Global.skillSet);

                Application.Current.Properties.Add("leadpricegold", Global.leadpricegold);
                Application.Current.Properties.Add("leadpricepayperlead", Global.leadpricepayperlead);
                Application.Current.Properties.Add("leadpriceplatinum", Global.leadpriceplatinum);

                Application.Current.Properties.Add("accountname", Global.accountName);
                Application.Current.Properties.Add("accountno", Global.accountNumber);
                Application.Current.Properties.Add("accountbsb", Global.accountBSB);

                // Up to this point, the changes exist only in the in-memory dictionary. This call
                // writes them to the platform's storage.
                await Application.Current.SavePropertiesAsync();
            }
            catch
            {

            }

        }
        #endregion



        #region CONTACT AND PROMOTION
        //Contact and Promotion
        public async void OnMoreProjectClick(object sender, EventArgs e)
        {
            // Each handler below pushes a new modal page instance on every tap.
            await Navigation.PushModalAsync(new ProjectUpdateView());
        }


        public async void ButtonSupportRequestClick(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new SupportRequest());
        }
        public async void SignUpTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {

            await Navigation.PushModalAsync(new ProjectUpdateView());
        }

        /// <summary>
        /// Despite the handler's name, the quick tour opens `LogInPage`.
        /// </summary>
        public async void QuickTourClicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new LogInPage());

        }

        public async void oGridItem5_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new NOCSummary());
        }


        public async void BCallBrowserClicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new FAQ());
        }

        public async void oGridItem4_Click(object sender, EventArgs e) //New Lead/Quote
        {
            await Navigation.PushModalAsync(new NewLead());
        }

        public async void oGridItem3_Click(object sender, EventArgs e) //Profile management
        {
            await Navigation.PushModalAsync(new ProfilePage());
        }

        /// <summary>
        /// Every branch, logged in or not and business or not, opens `LogInPage`.
        /// </summary>
        public async void oGridItem1_Click(object sender, EventArgs e)
        {
            if (App.IsUserLoggedIn == false)
            {
                await Navigation.PushModalAsync(new LogInPage());
                return;
            }

            if (Global.IsBusiness == "yes")
            {


                await Navigation.PushModalAsync(new LogInPage());
                return;
            }


            await Navigation.PushModalAsync(new LogInPage());

        }


        /// <summary>
        /// A logged-out user goes to `LogInPage`. Every logged-in user, business or not, goes to
        /// `NewLead`.
        /// </summary>
        public async void BtnCall_Click(object sender, EventArgs e)
        {
            if (App.IsUserLoggedIn == false)
            {
                await Navigation.PushModalAsync(new LogInPage());
                return;
            }
            if (Global.IsBusiness == "yes")
            {

                await Navigation.PushModalAsync(new NewLead());
                return;
            }
            await Navigation.PushModalAsync(new NewLead());
        }


        public async void BusinessEssentialsClicked(object sender, EventArgs e)
        {

            await Navigation.PushModalAsync(new Welcome());

        }

        /// <summary>
        /// The business check is an exact, case-sensitive match on "yes". A business user gets the
        /// search request flags cleared and `NewLead` opened, but `LeadSearchString` is not reset.
        /// Other users get the full default search and `LeadPage`.
        /// </summary>
        public async void BtnBusiness_Click(object sender, EventArgs e) // Business View
        {


            if (App.IsUserLoggedIn == false)
            {
                await Navigation.PushModalAsync(new Leads.MasterSearchSelection());
                return;
            }

            if (Global.IsBusiness == "yes")
            {
                Global.MasterSearchRequestBool = false;
                Global.GlobalSearchRequestBool = false;
                Global.GlobalSearchRequest = "";
                await Navigation.PushModalAsync(new NewLead());
                return;
            }
            Global.MasterSearchRequestBool = false;
            Global.GlobalSearchRequestBool = false;
            Global.GlobalSearchRequest = "";
            Global.LeadSearchString = "";
            Global.searchBusinesscat1 = Global.Businesscat1.Trim();
            Global.searchOperatingArea = Global.UserCity + ' ' + Global.UserPostCode + ' ' + Global.operatingArea;
            await Navigation.PushModalAsync(new LeadPage());

        }

        /// <summary>
        /// All three branches open `Welcome`, whatever the login or business state.
        /// </summary>
        public async void BtnAgent_Click(object sender, EventArgs e) // Agent view
        {
            if (App.IsUserLoggedIn == false)
            {

                await Navigation.PushModalAsync(new Welcome());
                return;

            }

            if (Global.IsBusiness == "yes")
            {


                await Navigation.PushModalAsync(new Welcome());
                return;

            }
            await Navigation.PushModalAsync(new Welcome());




        }

        public async void BtnLogin_Click(object sender, EventArgs e)
        {


            await Navigation.PushModalAsync(new LogInPage());
        }

        public async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new CustomKanban());
        }

        private void Layer2_MarkerSelected(object sender, MarkerSelectedEventArgs e)
        {
        }

        /// <summary>
        /// A negative index is clamped to 0 before the caption is chosen. Indexes 0 to 3 each set
        /// their own caption; any other index leaves `lblCard` unchanged. The bubble map is retried
        /// here too while `Global.MapUpdated` is false.
        /// </summary>
        private void SfCardLayout_VisibleCardIndexChanging(object sender, EventArgs e)
        {
            if (MainCardLayout.VisibleCardIndex < 0)
            {
                MainCardLayout.VisibleCardIndex = 0;

            }
            if (Global.MapUpdated == false)
            {
                ShowBubbleMap();
            }
            if (MainCardLayout.VisibleCardIndex == 0)
            {
                lblCard.Text = "Customer View";

            }
            if (MainCardLayout.VisibleCardIndex == 1)
            {

                lblCard.Text = "Project Performance";

            }
            if (MainCardLayout.VisibleCardIndex == 2)
            {
                lblCard.Text = "Sales Performance";
            }



            if (MainCardLayout.VisibleCardIndex == 3)
            {
                lblCard.Text = "Sales Funnel";
            }

        }

        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            CallNoti();
        }

        /// <summary>
        /// When `App.NotiSeq` is 0, the notification button is hidden and a toast is shown instead
        /// of opening a page. Any other value shows the button and opens the notification page.
        /// </summary>
        async void CallNoti()
        {
            if (App.NotiSeq == 0)
            {
                btnNoti.IsVisible = false;
                DependencyService.Get<Toast>().Show("No new notification");
                return;
            }
            btnNoti.IsVisible = true;

            await Navigation.PushModalAsync(new notification());
        }


        #endregion







    }
}
