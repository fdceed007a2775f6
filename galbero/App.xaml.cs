/*
 * A login page that checks credentials through the shared Agent_azureManager and, on success,
 * copies the first returned Agent_azure record into Global fields and
 * Application.Current.Properties before opening the next page modally. Building the page wipes
 * every stored profile key and marks the user as logged out. LogInClicked checks connectivity and
 * input, then calls RefreshItems, which also starts push-notification registration from the skill
 * list. ActivityIndicatorScope shows the spinner while the lookup runs.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using galbero.Services;
using galbero.Models;
using System.Collections.Generic;
using System.Linq;
using Plugin.Connectivity;

namespace galbero
{
    public partial class LogInPage : ContentPage
    {
        /// <summary>
        /// Set once in the constructor from the shared DefaultManager, so every refresh on this
        /// page uses the same manager instance.
        /// </summary>
        Services.Agent_azureManager manager;

        public LogInPage()
        {
            manager = Services.Agent_azureManager.DefaultManager;

            Button button = new Button { Text = "Refresh" };
            button.HeightRequest = 30;
            button.Clicked += OnRefreshItems;


            InitializeComponent();

            // Opening this page logs the user out: each profile key that RefreshItems writes is
            // removed, so no values from a previous session stay in persisted storage.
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

            Application.Current.Properties["IsLoggedIn"] = false;
            // A constructor cannot await, so the save starts here without waiting for it to
            // finish.
            Application.Current.SavePropertiesAsync();
            App.IsUserLoggedIn = false;
            Global.UserLoggedIn = "no";
        }

        /// <summary>
        /// Runs the same lookup as a login, with the indicator shown and syncItems false.
        /// </summary>
        public async void OnRefreshItems(object sender, EventArgs e)
        {
            DependencyService.Get<galbero.Interface.Toast>().Show("Working to get you in..please wait");
            await RefreshItems(true, false);
        }

        public async void QuickTourClicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new LogIn.quicktour());
        }

        /// <summary>
        /// An empty result counts as a failed login. Otherwise the first record becomes the
        /// session: it is copied into Global, saved, and followed by navigation. Apart from the
        /// manager call, all of this happens inside the indicator scope.
        /// </summary>
        async Task RefreshItems(bool showActivityIndicator, bool syncItems)
        {
            using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                var todoItems = await manager.GetTodoItemsAsync(syncItems);

                // Any count of zero takes this branch. Only the password box is cleared, so the
                // user name stays in place for another try.
                if (todoItems.Count <= 0)
                {
                    lblMessage.Text = $"Invalid user name or password. Please contact your line manager for activation";
                    lblMessage2.Text = $"Your User Name or Password did not go well together!!!";
                    entryPassword.Text = string.Empty;
                    DependencyService.Get<galbero.Interface.Toast>().Show("Invalid user name or password. Please contact your line manager for activation");
                    return;
                }

                // Only element 0 is read below, so any records after the first are ignored.
                List<Agent_azure> todoitems = todoItems.ToList();

                Global.UserName = todoitems.ElementAt(0).Agent_name;
                Global.UserReferBy = todoitems.ElementAt(0).ReferBy;
                Global.UserID = todoitems.ElementAt(0).Agent_email;
                Global.UserCity = todoitems.ElementAt(0).Agent_city;
                // Looks up the country by exact city match in Global.cityList. If no entry
                // matches, FirstOrDefault gives null.
                Global.UserCountry = Global.cityList.Where(c => c.City == Global.UserCity).Select(c => c.Country).FirstOrDefault();
                Global.UserPostCode = todoitems.ElementAt(0).Agent_postcode;
                Global.CompanyName = todoitems.ElementAt(0).COMPANYName;
                Global.CompanyStatus = todoitems.ElementAt(0).COMPANYStatus;
                Global.CompanyTier = todoitems.ElementAt(0).COMPANYTier;
                Global.Agent_credit_total = todoitems.ElementAt(0).Agent_credit_total.ToString();
                Global.Agent_credit_pending = todoitems.ElementAt(0).Agent_credit_pending.ToString();
                Global.ReferTotal = todoitems.ElementAt(0).REFERTotal.ToString();
                Global.UserContact = todoitems.ElementAt(0).Agent_contact.ToString();
                Global.LeadTotal = todoitems.ElementAt(0).LEADTotal;

                Global.IsBusiness = todoitems.ElementAt(0).ISBusiness;
                Global.Businesscat1 = todoitems.ElementAt(0).Businesscat1;
                Global.Businesscat2 = todoitems.ElementAt(0).Businesscat2;
                Global.Businesscat3 = todoitems.ElementAt(0).Businesscat3;
                Global.operatingArea = todoitems.ElementAt(0).OperatingArea;

                Global.aboutYou = todoitems.ElementAt(0).AboutYou;
                Global.isHiring = todoitems.ElementAt(0).IsHiring;
                Global.isJobSeeking = todoitems.ElementAt(0).IsJobSeeking;
                Global.jobSeekingOptions = todoitems.ElementAt(0).JobSeekingOptions;
                Global.skillSet = todoitems.ElementAt(0).SkillSet;
                Global.UserPassword = todoitems.ElementAt(0).Passcode;
                Global.MainID = todoitems.ElementAt(0).Id;
                Global.accountBSB = todoitems.ElementAt(0).Accountbsb;
                Global.accountNumber = todoitems.ElementAt(0).Accountno;
                Global.accountName = todoitems.ElementAt(0).Accountname;

                // The logged-in flags are set before the saved keys are written, so they match the
                // Global values copied above.
                App.IsUserLoggedIn = true;
                Global.UserLoggedIn = "yes";
                Application.Current.Properties["IsLoggedIn"] = true;
                Application.Current.Properties["UserID"] = Global.UserID;
                Application.Current.Properties["UserPassword"] = Global.UserPassword;
                Application.Current.Properties["UserCity"] = Global.UserCity;
                Application.Current.Properties["UserContact"] = Global.UserContact;
                Application.Current.Properties["UserPostCode"] = Global.UserPostCode;
                Application.Current.Properties["CompanyName"] = Global.CompanyName;
                Application.Current.Properties["CompanyTier"] = Global.CompanyTier;
                Application.Current.Properties["Agent_credit_total"] = Global.Agent_credit_total;
                Application.Current.Properties["ReferTotal"] = Global.ReferTotal;
                Application.Current.Properties["LeadTotal"] = Global.LeadTotal;

                Application.Current.Properties["operatingArea"] = Global.operatingArea;
                Application.Current.Properties["businesscat1"] = Global.Businesscat1;
                Application.Current.Properties["businesscat2"] = Global.Businesscat2;
                Application.Current.Properties["businesscat3"] = Global.Businesscat3;
                Application.Current.Properties["isBusiness"] = Global.IsBusiness;
                Application.Current.Properties["Agent_credit_pending"] = Global.Agent_credit_pending;

                Application.Current.Properties["aboutYou"] = Global.aboutYou;
                Application.Current.Properties["skillSet"] = Global.skillSet;

                Application.Current.Properties["accountname"] = Global.accountName;
                Application.Current.Properties["accountno"] = Global.accountNumber;
                Application.Current.Properties["accountbsb"] = Global.accountBSB;

                //Save application level settings
                await Application.Current.SavePropertiesAsync();

                // Hides this page before the modal push, and registration is started without being
                // awaited. The next page therefore opens while registration may still be running.
                this.IsVisible = false;

                LoginAndRegisterClick();

                await Navigation.PushModalAsync(new LogIn.Garraren());
            }
        }

        /// <summary>
        /// Registers for notifications under a fixed tag string, using the user's skills as values.
        /// Because it is async void and its exceptions are caught and ignored, a failed
        /// registration never stops the login flow.
        /// </summary>
        async void LoginAndRegisterClick()
        {
            string tags = "my_notification_channel";
            try
            {
                // All spaces are removed before splitting on commas. For example, "C#, Java ,
                // Project Lead" becomes ["C#","Java","ProjectLead"], and an empty skillSet gives
                // one empty entry. A null skillSet throws here and lands in the catch below.
                string[] values = Global.skillSet.Replace(" ", "").Split(',');
                var client = new LogIn.RegisterClient();

                await client.RegisterAsync(tags, values);
            }
            catch (Exception)
            {
            }

        }

        async void SetAuthenticationTokenInLocalStorage()
        {

        }

        /// <summary>
        /// Hides the login page and opens the business signup flow modally.
        /// </summary>
        async void Handle_Clicked(object sender, EventArgs e)
        {
            this.IsVisible = false;
            await Navigation.PushModalAsync(new LogIn.SingupIsBusiness());
        }

        /// <summary>
        /// Hides the login page and opens the password recovery page modally.
        /// </summary>
        async void ForgotPassword_Clicked(object sender, EventArgs e)
        {
            this.IsVisible = false;
            await Navigation.PushModalAsync(new LogIn.forgotPassword());
        }

        /// <summary>
        /// Connectivity is checked first, so an offline device never reaches the manager call.
        /// Global.LeadSearchString is set on every click, whatever the outcome.
        /// </summary>
        async void LogInClicked(object sender, EventArgs e)
        {
            Global.LeadSearchString = "credentialscheck";

            if (CrossConnectivity.Current.IsConnected == false)
            {
                DependencyService.Get<galbero.Interface.Toast>().Show("One little but important thing missing!");
                await DisplayAlert("Almost there!", "Can you please check your internet?", "Let me check");
                return;
            }
            else
            {
                // Both fields must hold at least one non-whitespace character. Otherwise an alert
                // is shown and no lookup runs.
                if(!(string.IsNullOrWhiteSpace(entryUser.Text)) && !(string.IsNullOrWhiteSpace(entryPassword.Text)))
                {
                    Global.RequestUserID = entryUser.Text.ToLower();
                    Global.RequestUserPassword = entryPassword.Text;
                    Global.UserID = Global.RequestUserID;
                    Global.UserPassword = Global.RequestUserPassword;
                    await RefreshItems(true, false);
                }
                else
                {
                    await DisplayAlert("User Name or Password Error!", "Please type something mate!!", "Got it!");
                }

                
            }
        }

        /// <summary>
        /// Disposable helper that shows an ActivityIndicator and keeps it visible for at least two
        /// seconds, counted from when the scope was created.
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
                    // The delay starts here, not at Dispose. If the lookup takes 500 ms, the
                    // spinner stays up for about 1.5 s more. If it takes 5 s, the delay has
                    // already finished and the spinner hides straight after Dispose.
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    // With no indicator, an already completed task stands in for the delay, and
                    // Dispose never reads it.
                    indicatorDelay = Task.FromResult(0);
                }
            }

            private void SetIndicatorActivity(bool isActive)
            {
                indicator.IsVisible = isActive;
                indicator.IsRunning = isActive;
            }

            /// <summary>
            /// When the indicator was shown, hiding it is queued after the delay rather than done
            /// at once. When it was not shown, nothing needs undoing.
            /// </summary>
            public void Dispose()
            {
                if (showIndicator)
                {
                    // The continuation is scheduled on the synchronization context that is current
                    // when Dispose runs, so the indicator's properties are changed back on that
                    // context. Disposing on a thread with no context would make
                    // FromCurrentSynchronizationContext throw.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }
    }
}
