/*
 * A welcome page with a drawer list and a radial menu, each item opening another page modally; the
 * target depends on whether a user is logged in and on Global.IsBusiness. On each appearance
 * OnAppearing disables its buttons. For a logged-in user it awaits RefreshItems, which copies
 * property records into Global price values and persists them with PriceSaveProperties in
 * Application.Current.Properties. RefreshProfileItems copies the first agent record into Global
 * fields and persists them with ProfileSaveProperties. Global.UserRefreshNeededIndex gates both
 * refreshes: each returns at once when it is false, and a price save sets it false.
 * ActivityIndicatorScope wraps the refreshes and shows the sync indicator for at least two
 * seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using galbero.Interface;
using galbero.Leads;
using galbero.Models;
using galbero.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Connectivity;
using System.Threading.Tasks;
using galbero.Profile;


namespace galbero.LogIn
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class Welcome : ContentPage
    {
        /// <summary>
        /// Data managers, each taken from its type's DefaultManager in the constructor and
        /// read-only after that.
        /// </summary>
        readonly tblPropertiesManager manager;  
        readonly Agent_azureManager Agentmanager;
        readonly tblsupportrequestManager supportManager;
        readonly tblCityManager cityManager;
        readonly tblbusinesssupportManager businessSupportManager;
        /// <summary>
        /// sunManager is read only by SunRefreshItems.
        /// </summary>
        readonly tbloaspecialverManager sunManager;

        /// <summary>
        /// Resets two search globals before the XAML loads, then fills the drawer list with seven
        /// labels. listView_ItemSelected rebuilds the same list and matches on these exact strings,
        /// so a label changed here must also change in both places there.
        /// </summary>
        public Welcome()
        {
            sunManager = tbloaspecialverManager.DefaultManager;
            manager = tblPropertiesManager.DefaultManager;
            Agentmanager = Agent_azureManager.DefaultManager;
            supportManager = tblsupportrequestManager.DefaultManager;
            cityManager = tblCityManager.DefaultManager;
            businessSupportManager = tblbusinesssupportManager.DefaultManager;

            Global.MasterSearchRequestBool = false;
            Global.userserviceTypeselection = null;


            InitializeComponent();
            // KanbanSearch is a string flag, set to the text "true" rather than a bool.
            Global.KanbanSearch = "true";

            List<string> Data = new List<string>();
            Data.Add("NOC Dahsboard");
            Data.Add("NOC Overall Progress");
            Data.Add("Use Case Board");
            Data.Add("Reports");
            Data.Add("Create New Project");
            Data.Add("Create Request");
            Data.Add("Profile");
            listView.ItemsSource = Data;
        }

        private void hamburgerButton_Clicked(object sender, EventArgs e)
        {
            navigationDrawer.ToggleDrawer();
        }

        /// <summary>
        /// Opens the page whose label equals the selected string, then rebuilds the list so no row
        /// stays selected, then toggles the drawer. A null or non-string selection returns at once
        /// and leaves the list and drawer alone.
        /// </summary>
        private async void listView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (!(e.SelectedItem is string)) return;
            // Comparisons are exact and case-sensitive, down to the spelling "NOC Dahsboard", so
            // they must match the labels built in the constructor and rebuilt below.
            if (e.SelectedItem.ToString() == "Create New Project")
            {
                await Navigation.PushModalAsync(new NewProject());
            }

            else if (e.SelectedItem.ToString() == "NOC Dahsboard")
            {
                await Navigation.PushModalAsync(new Dashboard.NOCSummary());
            }

            else if (e.SelectedItem.ToString() == "NOC Overall Progress")
            {
                await Navigation.PushModalAsync(new Circle.MultipleCircle());
            }

            else if (e.SelectedItem.ToString() == "Use Case Board")
            {
                await Navigation.PushModalAsync(new AgileKanban.CustomKanban());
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
            
            else if (e.SelectedItem.ToString() == "Create Request")
            {
                await Navigation.PushModalAsync(new NewLead());
            }
            
            else if (e.SelectedItem.ToString() == "Profile")
            {
                await Navigation.PushModalAsync(new ProfilePage());
            }

            // PushModalAsync completes once the new page has been pushed, so this reset runs while
            // that page is on top. Dropping and rebuilding ItemsSource clears the highlighted row,
            // so the same label can be chosen again later.
            listView.ItemsSource = null;
            listView.SelectedItem = -1;

            List<string> Data = new List<string>();
            Data.Add("NOC Dahsboard");
            Data.Add("NOC Overall Progress");
            Data.Add("Use Case Board");
            Data.Add("Reports");
            Data.Add("Create New Project");
            Data.Add("Create Request");
            Data.Add("Profile");
            listView.ItemsSource = Data;

            // The drawer was open for the selection to be made, so toggling it here closes it.
            navigationDrawer.ToggleDrawer();
        }

        /// <summary>
        /// Shrinks the centre button to radius 32 with the text "Go" and keeps the rim at 140;
        /// CallSmallerSize1 sets radius 64 and "My Business". Both set GridItem5r's image to
        /// "tollgate" when NotificationEntryCount is zero or negative, and otherwise leave it as it
        /// is.
        /// </summary>
        void CallBiggerSize1(object sender, EventArgs e)
        {
            radial_Menu1.RimRadius = 140;
            radial_Menu1.CenterButtonRadius = 32;
            radial_Menu1.CenterButtonFontSize = 15;
            radial_Menu1.CenterButtonText = "Go";
            if (Global.NotificationEntryCount <= 0)
            {
                GridItem5r.Image = "tollgate";
            }
        }

        /// <summary>
        /// Counterpart of CallBiggerSize1. The two differ only in centre radius and text, so any
        /// other radial setting added to one must be added to the other.
        /// </summary>
        void CallSmallerSize1(object sender, EventArgs e)
        {
            radial_Menu1.RimRadius = 140;
            radial_Menu1.CenterButtonRadius = 64;
            radial_Menu1.CenterButtonFontSize = 15;
            radial_Menu1.CenterButtonText = "My Business";

            if (Global.NotificationEntryCount <= 0)
            {
                GridItem5r.Image = "tollgate";
            }

        }

        void CallBiggerSize2(object sender, EventArgs e)
        {
        }

        void CallSmallerSize2(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This method is async void, so callers cannot await it or see its errors. A failed city
        /// load is swallowed and leaves Global.cityList as it was. The login check runs either way:
        /// with no user logged in, it pushes the sign-up page and hides this page.
        /// </summary>
        private async void GetCities()
        {
            try
            {
                Global.cityList = (await cityManager.GetTodoItemsAsync(syncItems: true)).ToList();
            }
            catch
            {
            }

            if (!App.IsUserLoggedIn)
            {
                await Navigation.PushModalAsync(new SingupIsBusiness());
                IsVisible = false;
            }
        }

        /// <summary>
        /// Loads business support records into Global.businessSupportList. On failure the list
        /// keeps its previous value and nothing is reported.
        /// </summary>
        private async void GetBusinessSupport()
        {
            try
            {
                Global.businessSupportList = (await businessSupportManager.GetTodoItemsAsync(syncItems: true)).ToList();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads pricing values into Global. Offline, it shows a toast and an alert, hides the page
        /// and returns without touching the price globals. Once a successful PriceSaveProperties
        /// clears UserRefreshNeededIndex, later appearances skip the fetch until something sets the
        /// flag again.
        /// </summary>
        async Task RefreshItems(bool showActivityIndicator, bool syncItems)
        {
            // The scope is entered before the gating checks, so even an early return shows the
            // indicator for its two-second minimum.
            using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                if (!Global.UserRefreshNeededIndex)
                {
                    return;
                }

                if (!CrossConnectivity.Current.IsConnected)
                {
                    DependencyService.Get<Toast>().Show("One little but important thing missing!");
                    await DisplayAlert("Almost there!", "Can you please check your internet?", "Let me check");
                    IsVisible = false;
                    return;
                }

                // syncItems is passed straight to the manager; OnAppearing passes true.
                var results = await manager.GetTodoItemsAsync(syncItems);

                // Records are read by position, not by name. Indexes 0–4 fill gold, pay-per-lead,
                // platinum, refervalue and maxassign, index 5 is skipped, and indexes 6 and 7 fill
                // problemin and problemout.
                if (results.Count > 0)
                {
                    List<tblProperties> Resultsx = results.ToList<tblProperties>();

               
                
                
                // ElementAt throws when the list is too short for the index, and the empty catch
                // stops the copying there. With 5 records, indexes 0–4 are assigned and
                // ElementAt(6) throws. The three prices then keep the values from indexes 0–2
                // instead of being replaced by problemout.
                try
                {
                    Global.leadpricegold = Resultsx.ElementAt(0).Paravalue;
                    Global.leadpricepayperlead = Resultsx.ElementAt(1).Paravalue;
                    Global.leadpriceplatinum = Resultsx.ElementAt(2).Paravalue;
                    Global.refervalue = Resultsx.ElementAt(3).Paravalue;
                    Global.maxassign = Resultsx.ElementAt(4).Paravalue;

                        Global.problemin = Resultsx.ElementAt(6).Paravalue;
                        Global.problemout = Resultsx.ElementAt(7).Paravalue;

                        // With 8 or more records, all three prices end up equal to problemout and
                        // refervalue to problemin, replacing what indexes 0–3 gave; maxassign
                        // keeps index 4.
                        Global.leadpricegold = Global.problemout;
                        Global.leadpricepayperlead = Global.problemout;
                        Global.leadpriceplatinum =Global.problemout;
                        Global.refervalue = Global.problemin;

                    }
                    catch
                {
                }

                // Runs whether or not the catch above cut the copying short, so partial values are
                // persisted too. PriceSaveProperties is async void and not awaited. It clears
                // UserRefreshNeededIndex before its first await, so the flag is already false when
                // this method returns, unless an Add threw first.
                PriceSaveProperties();

            }
                else
              {

                // No records: fixed string defaults are used and nothing is persisted.
                // UserRefreshNeededIndex stays true, so the next appearance fetches again.
                Global.leadpricegold = "5";
                Global.leadpricepayperlead = "5";
                Global.leadpriceplatinum = "5";
                Global.refervalue = "3";
                Global.maxassign = "10";

            }
        }
    }

    /// <summary>
    /// Runs on every appearance, including each return from the modal pages this page pushes, and
    /// marks the allLead, myLead and refLead refresh flags true each time.
    /// </summary>
    protected override async void OnAppearing()
        {
            base.OnAppearing();
            Global.crazysearch = "notyet";
            Global.allLeadRefreshNeededIndex = true;
            Global.myLeadRefreshNeededIndex = true;
            Global.refLeadRefreshNeededIndex = true;

            // The five buttons are disabled before the awaited refresh so they cannot be tapped
            // while it runs.
            LogIn.IsEnabled = false;
            SignUp.IsEnabled = false;
            NewProject.IsEnabled = false;
            BusinessEssentials.IsEnabled = false;
            QuickTour.IsEnabled = false;

            bool x =Global.UserRefreshNeededIndex;

            if (App.IsUserLoggedIn)
            {
                QuickTour.IsVisible = false;
                SignUp.IsVisible = false;
                // RefreshItems does not set IsBusiness, so the layout choice below uses whatever
                // value Global already holds.
                await RefreshItems(true, true);

                // Exact match on "yes". Any other value, null included, keeps the current radial
                // layout and button text.
                if (Global.IsBusiness =="yes")
            {
                Business_Setup();
                LogIn.Text = "Kanban Board";
            }


                if(Global.UserRefreshNeededIndex)
                {
                    SignUp.IsEnabled = true;
                }
                
            }
            else
            {
                QuickTour.IsVisible = true;
                SignUp.IsVisible = true;

                SignUp.IsEnabled = true;
               

                // Not logged in: the radial menu gets the layout whose third item uses the "tadd"
                // image.
                No_logInsetup();
            }


            // Records in Global.internetavailable whether the device was connected when the page
            // appeared.
            if (CrossConnectivity.Current.IsConnected)
            {
                Global.internetavailable = true;
                if (Global.UserRefreshNeededIndex)
                {
                    LogIn.IsEnabled = true;
                }
            }
            else
            {
                Global.internetavailable = false;
            
            }

            // All five buttons are re-enabled here, regardless of login state, connectivity or
            // refresh outcome.
            LogIn.IsEnabled = true;
            SignUp.IsEnabled = true;
            NewProject.IsEnabled = true;
            BusinessEssentials.IsEnabled = true;
            QuickTour.IsEnabled = true;

        }

        /// <summary>
        /// Runs sunManager's fetch inside an indicator scope, passing syncItems through. Unlike the
        /// other refreshes, it has no UserRefreshNeededIndex or connectivity check.
        /// </summary>
        async Task SunRefreshItems(bool showActivityIndicator, bool syncItems)
        {
            using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                var results = await sunManager.GetTodoItemsAsync(syncItems);


            }
        }

        /// <summary>
        /// Same gating as RefreshItems: it returns when UserRefreshNeededIndex is false, and warns
        /// and hides the page when offline. Only the first agent record is used; its fields are
        /// copied into Global and then persisted by ProfileSaveProperties. Unlike
        /// PriceSaveProperties, that save does not clear UserRefreshNeededIndex.
        /// </summary>
        async Task RefreshProfileItems(bool showActivityIndicator, bool syncItems)
        {
            using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                if (!Global.UserRefreshNeededIndex)
                {
                    return;
                }

                if (!CrossConnectivity.Current.IsConnected)
                {
                    DependencyService.Get<Toast>().Show("One little but important thing missing!");
                    await DisplayAlert("Almost there!", "Can you please check your internet?", "Let me check");
                    IsVisible = false;
                    return;
                }

                var results = await Agentmanager.GetTodoItemsAsync(syncItems);
                if (results.Count > 0)
                {

                    var newLis = results.ToList<Agent_azure>();


                    // The credit totals, refer total and contact are converted with ToString, so
                    // Global holds them as strings; the other fields are copied as they are.
                    Global.UserName = newLis.ElementAt(0).Agent_name;
                    Global.UserReferBy = newLis.ElementAt(0).ReferBy;
                    Global.UserID = newLis.ElementAt(0).Agent_email;
                    Global.CompanyName = newLis.ElementAt(0).COMPANYName;
                    Global.CompanyStatus = newLis.ElementAt(0).COMPANYStatus;
                    Global.UserPostCode = newLis.ElementAt(0).Agent_postcode;
                    Global.UserCity = newLis.ElementAt(0).Agent_city;
                    Global.UserPassword = newLis.ElementAt(0).Passcode;
                    Global.Agent_credit_total = newLis.ElementAt(0).Agent_credit_total.ToString();
                    Global.Agent_credit_pending = newLis.ElementAt(0).Agent_credit_pending.ToString();
                    Global.ReferTotal = newLis.ElementAt(0).REFERTotal.ToString();
                    Global.UserContact = newLis.ElementAt(0).Agent_contact.ToString();
                    Global.LeadTotal = newLis.ElementAt(0).LEADTotal;
                    Global.CompanyTier = newLis.ElementAt(0).COMPANYTier;
                    Global.IsBusiness = newLis.ElementAt(0).ISBusiness;
                    Global.Businesscat1 = newLis.ElementAt(0).Businesscat1;
                    Global.Businesscat2 = newLis.ElementAt(0).Businesscat2;
                    Global.Businesscat3 = newLis.ElementAt(0).Businesscat3;
                    Global.operatingArea = newLis.ElementAt(0).OperatingArea;
                    Global.aboutYou = newLis.ElementAt(0).AboutYou;
                    Global.isHiring = newLis.ElementAt(0).IsHiring;
                    Global.isJobSeeking = newLis.ElementAt(0).IsJobSeeking;
                    Global.jobSeekingOptions = newLis.ElementAt(0).JobSeekingOptions;
                    Global.skillSet = newLis.ElementAt(0).SkillSet;
                    Global.accountBSB = newLis.ElementAt(0).Accountbsb;
                    Global.accountNumber = newLis.ElementAt(0).Accountno;
                    Global.accountName = newLis.ElementAt(0).Accountname;
                    Global.MainID = newLis.ElementAt(0).Id;
                    // tempbizcategory starts as a copy of Businesscat1.
                    Global.tempbizcategory = Global.Businesscat1;

                    
                    // async void and not awaited, so this method can return before the values
                    // reach storage.
                    ProfileSaveProperties();
                    }
            }
        }

        void CallSmallerSize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Application.Current.Properties is a dictionary whose Add throws on an existing key, so
        /// each key is removed first; Remove on an absent key just returns false. Any exception is
        /// swallowed. If it comes before the flag line, UserRefreshNeededIndex stays true and the
        /// next appearance fetches again.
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

                // Cleared before the first await, so a caller that does not await this method
                // already sees false when it continues.
                Global.UserRefreshNeededIndex = false;
                await Application.Current.SavePropertiesAsync();

                Global.UserRefreshNeededIndex = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces 24 profile and price keys in Application.Current.Properties with the current
        /// Global values and saves them. Every key added below is removed first, so repeated saves
        /// avoid a duplicate-key error; a new key needs both a Remove and an Add. Keys are
        /// case-sensitive and sometimes differ from the Global names ("isBusiness", "accountbsb"),
        /// so readers must use these exact strings.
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

                // The three lead price keys are also written by PriceSaveProperties, and the
                // in-memory value is whichever of the two methods ran last.
                Application.Current.Properties.Remove("leadpricegold");
                Application.Current.Properties.Remove("leadpricepayperlead");
                Application.Current.Properties.Remove("leadpriceplatinum");

                Application.Current.Properties.Remove("accountname");
                Application.Current.Properties.Remove("accountno");
                Application.Current.Properties.Remove("accountbsb");

                // If an Add throws, the catch skips the remaining Adds and the save. The keys
                // removed above then stay missing from the in-memory dictionary.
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

  
                await Application.Current.SavePropertiesAsync();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the first three radial items. It differs from Business_Setup only in the third
        /// item's image: "tadd" instead of "automation".
        /// </summary>
        public void No_logInsetup()
        {

            GridItem1r.Image = "talllead";
            GridItem1r.Text = "Project View";
            GridItem2r.Image = "tsearch";
            GridItem2r.Text = "Search";
            GridItem3r.Image = "tadd";
            GridItem3r.Text = "Report View";
        }

        public void Business_Setup()
        {

            GridItem1r.Image = "talllead";
            GridItem1r.Text = "Project View";
            GridItem2r.Image = "tsearch";
            GridItem2r.Text = "Search";
            GridItem3r.Image = "automation";
            GridItem3r.Text = "Report View";
        }



        /// <summary>
        /// Sets exactly the same items, texts and images as Business_Setup.
        /// </summary>
        public void Agent_Setup()

        {
            GridItem1r.Image = "talllead";
            GridItem1r.Text = "Project View";
            GridItem2r.Image = "tsearch";
            GridItem2r.Text = "Search";
            GridItem3r.Image = "automation";
            GridItem3r.Text = "Report View";
        }

        #region Page Content
        public async void ButtonSupportRequestClick(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new SupportRequest());
        }


        public async void NewProjectClicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new NewProject());
        }


        public async void SignUpTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new SingupIsBusiness());
        }

        public async void QuickTourClicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new quicktour());
        }


        #endregion


        #region Radial Menu


        /// <summary>
        /// A logged-out user gets the login page and this page is hidden; a logged-in user goes to
        /// Garraren.
        /// </summary>
        public async void oGridItem5_Click(object sender, EventArgs e)
        {
            if (!App.IsUserLoggedIn)
            {
                await Navigation.PushModalAsync(new LogInPage());
                // IsVisible stays false until something sets it again; OnAppearing does not reset
                // it.
                IsVisible = false;

            }
            else
            {
                await Navigation.PushModalAsync(new Garraren());
            }

        }


        public async void BCallBrowserClicked(object sender, EventArgs e)
        {
                await Navigation.PushModalAsync(new Web.FAQ());
        }


        /// <summary>
        /// Same login split as oGridItem5_Click, opening NewLead for a logged-in user.
        /// </summary>
        public async void oGridItem4_Click(object sender, EventArgs e)
        {
            if (!App.IsUserLoggedIn)
            {
                await Navigation.PushModalAsync(new LogInPage());
                IsVisible = false;

            }
            else
            {
                await Navigation.PushModalAsync(new NewLead());
            }
        }

        public async void oGridItem3_Click(object sender, EventArgs e)
        {

            await Navigation.PushModalAsync(new ProfilePage());


        }


        public async void oGridItem2_Click(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Every branch opens quicktour, whatever the login or business state.
        /// </summary>
        public async void oGridItem1_Click(object sender, EventArgs e)
        {

            if (!App.IsUserLoggedIn)
            {
                await Navigation.PushModalAsync(new quicktour());
            }
            else
            {
                if (Global.IsBusiness == "yes")
                {
                    await Navigation.PushModalAsync(new quicktour());
                }
                else
                {
                    await Navigation.PushModalAsync(new quicktour());
                }
            }
        }

        /// <summary>
        /// A logged-in user opens the sunburst dashboard whether the account is business or not. A
        /// logged-out user gets the login page, and unlike oGridItem5_Click this page stays
        /// visible.
        /// </summary>
        public async void BtnCall_Click(object sender, EventArgs e)
        {


            if (!App.IsUserLoggedIn)
            {
                await Navigation.PushModalAsync(new LogInPage());
            }
            else
            {

                if (Global.IsBusiness == "yes")
                {
                    await Navigation.PushModalAsync(new Dashboard.sunburst());
                }
                else
                {
                    await Navigation.PushModalAsync(new Dashboard.sunburst());
                    
                }
                 
                

            }

        }

        /// <summary>
        /// Reacts only when Global.cityCount is zero or less, by showing a wait toast; otherwise
        /// the tap does nothing.
        /// </summary>
        public async void BusinessEssentialsClicked(object sender, EventArgs e)
        {

            if (Global.cityCount <= 0)
            {
                DependencyService.Get<Toast>().Show("Setting up, please wait!");
            }
        }


        /// <summary>
        /// Both account types open ProjectUpdateView with master and global search cleared. Only a
        /// non-business account also seeds the search from the profile. The category is the trimmed
        /// Businesscat1, which must not be null. The area is city, postcode and operating area
        /// joined by spaces: "Town", "1234", "North" give "Town 1234 North", and a null postcode
        /// gives "Town  North".
        /// </summary>
        public async void BtnBusiness_Click(object sender, EventArgs e)
        {


            if (!App.IsUserLoggedIn)
            {

                await Navigation.PushModalAsync(new LogInPage());
            }
            else
            {

                if (Global.IsBusiness == "yes")
                {
                    Global.MasterSearchRequestBool = false;
                    Global.GlobalSearchRequestBool = false;
                    Global.GlobalSearchRequest = "";
                    await Navigation.PushModalAsync(new ProjectUpdateView());
                }
                else
                {
                    Global.MasterSearchRequestBool = false;
                    Global.GlobalSearchRequestBool = false;
                    Global.GlobalSearchRequest = "";
                    Global.LeadSearchString = "";
                    Global.searchBusinesscat1 = Global.Businesscat1.Trim();
                    Global.searchOperatingArea = Global.UserCity + " " + Global.UserPostCode + " " +Global.operatingArea;
                    await Navigation.PushModalAsync(new ProjectUpdateView());
                }

            }
        }

        /// <summary>
        /// A logged-in user opens MasterSearchSelection for either account type; a logged-out user
        /// gets the login page.
        /// </summary>
        public async void BtnAgent_Click(object sender, EventArgs e)
        {

            if (!App.IsUserLoggedIn)
            {

                await Navigation.PushModalAsync(new LogInPage());
            }
            else
            {
                if (Global.IsBusiness == "yes")
                {
                    await Navigation.PushModalAsync(new Leads.MasterSearchSelection());
                }
                else
                {
                    await Navigation.PushModalAsync(new Leads.MasterSearchSelection());
                }

            }
        }

        public async void BtnLogin_Click(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new LogInPage());
        }

        /// <summary>
        /// The login button is relabelled "Kanban Board" on every tap, logged in or not.
        /// </summary>
        public async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {

            LogIn.Text = "Kanban Board";
            Random rand = new Random();
            // Random.Next excludes its upper bound, so x is 1 to 4 and exactly one branch below
            // runs; all four set the same text.
            int x = rand.Next(1, 5);
            if (x == 1)
            {
                lblText.Text = "Experience CDC Playbook Excellence";
            }
            if (x == 2)
            {
                lblText.Text = "Experience CDC Playbook Excellence";
            }

            if (x == 3)
            {
                lblText.Text = "Experience CDC Playbook Excellence";
            }

            if (x == 4)
            {
                lblText.Text = "Experience CDC Playbook Excellence";
            }


            // A logged-out user opens MasterSearchSelection. A logged-in user gets the kanban
            // board, with the search seeded as in BtnBusiness_Click's non-business branch, except
            // that GlobalSearchRequest is not cleared here.
            if (!App.IsUserLoggedIn)
            {
                await Navigation.PushModalAsync(new MasterSearchSelection());
            }
            else
            {
              
                Global.MasterSearchRequestBool = false;
                Global.GlobalSearchRequestBool = false;
                Global.LeadSearchString = "";
                Global.searchBusinesscat1 = Global.Businesscat1.Trim();
                Global.searchOperatingArea = Global.UserCity + " " + Global.UserPostCode + " " + Global.operatingArea;
                await Navigation.PushModalAsync(new AgileKanban.CustomKanban());
            }
        }

        #endregion

        /// <summary>
        /// Shows the indicator for the length of a using block and keeps it up at least two
        /// seconds. The constructor starts a 2000 ms delay and shows the indicator, and Dispose
        /// hides it only after that delay ends. A 500 ms refresh leaves the indicator up about 1.5
        /// s longer; a 3 s refresh hides it right away.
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
                    // With no indicator, indicatorDelay is an already completed task and Dispose
                    // schedules nothing.
                    indicatorDelay = Task.FromResult(0);
                }
            }

            void SetIndicatorActivity(bool isActive)
            {
                indicator.IsVisible = isActive;
                indicator.IsRunning = isActive;
            }

            public void Dispose()
            {
                if (showIndicator)
                {
                    // Dispose returns at once; the hide runs later on the synchronization context
                    // current at Dispose, so the indicator is changed on the UI thread.
                    // TaskScheduler.FromCurrentSynchronizationContext throws
                    // InvalidOperationException if Dispose runs where no context is current.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }

    }
}
