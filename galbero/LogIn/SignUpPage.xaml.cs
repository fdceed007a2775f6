/*
 * Runs the sign-up form: the user picks a main service, business status and city, fills in contact
 * fields, and submits. OnUpdateRequest validates the fields, asks the shared manager whether the
 * email already exists, then builds an Agent_azure record with default values and saves it through
 * AddItem, which opens the log-in page. The chosen service passes in and out through
 * Global.userserviceTypeselection, which the constructor clears and OnAppearing reads. The outcome
 * of the duplicate check is passed back through Global.RequestDuplicationID rather than returned.
 */
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Newtonsoft.Json;
using galbero.Models;
using System.Collections.Generic;
using System.Linq;
using galbero.Services;
using galbero.Interface;
using galbero.Benchmark;

namespace galbero.LogIn
{
    public partial class SignUpPage : ContentPage
    {
        Agent_azureManager manager;
        /// <summary>
        /// Shows the activity indicator for the life of a using block. When the block ends, the
        /// indicator is hidden only after at least two seconds have passed since it appeared, so a
        /// quick call does not make it flash.
        /// </summary>
        private class ActivityIndicatorScope : IDisposable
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
                    // The two-second timer starts here, not in Dispose. A block that runs longer
                    // than two seconds therefore hides the indicator right away when it ends.
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    // A completed task keeps indicatorDelay non-null, but Dispose checks
                    // showIndicator and never uses it in this case.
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
                    // The continuation runs on the synchronization context captured at Dispose
                    // time, so the hide touches the control on the UI thread. This requires
                    // Dispose to be called from the UI thread.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }
        public SignUpPage()
        {
            // Clearing the selection here means OnAppearing always opens SignupFinalPage the first
            // time this page is shown.
            Global.userserviceTypeselection = null;
            Global.ServingCallTop = "Sign Up to CDC Playbook";
            Global.ServingCallMessage = "Select your main service, you can add more services later";
          
            InitializeComponent();

            manager = Agent_azureManager.DefaultManager;

            // Copies the font from the visible entry to its paired picker, so the picker matches
            // the entry's look when it is shown.
            Eservicecat1.FontSize = Eservicecat.FontSize;
            Eservicecat1.FontAttributes = Eservicecat.FontAttributes;

            isBusiness.FontSize = isBusiness1.FontSize;
            isBusiness.FontAttributes = isBusiness1.FontAttributes;

            // Global.userserviceTypeselection was set to null above, so this clears the entry.
            Eservicecat.Text = Global.userserviceTypeselection;
          
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Once SignupFinalPage has set a selection, the next OnAppearing takes the else branch
            // and shows the chosen service.
            if (string.IsNullOrWhiteSpace(Global.userserviceTypeselection))
            {
                await Navigation.PushModalAsync(new SignupFinalPage());                
            }
            else
            {
                Eservicecat.Text = Global.userserviceTypeselection;
            }
        }

        async Task AddItem(Agent_azure item)
        {
            // This connectivity check comes before any field check, so no input is read while
            // offline.
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {

                DependencyService.Get<Toast>().Show("One little but important thing missing!");
                return;
            }
            using (new ActivityIndicatorScope(syncIndicator, true))
            {
                // Repeats the mandatory-field check from OnUpdateRequest. The item has already
                // been built from these same fields at that point.
                if (string.IsNullOrWhiteSpace(Ename.Text) || string.IsNullOrWhiteSpace(Eemail.Text) || string.IsNullOrWhiteSpace(Epassword.Text) || string.IsNullOrWhiteSpace(Epostcode.Text) || string.IsNullOrWhiteSpace(Eservicecat.Text) || string.IsNullOrWhiteSpace(Eoperatingarea.Text))
                {
                    await DisplayAlert("Type Something!", "Mandatory field missing, can't continue!!", "Got it!");
                    return;
                }
                DependencyService.Get<Toast>().Show("Signing you up.Please wait!");
                await manager.SaveTaskAsync(item);
                // The page is hidden before the log-in page is pushed modally, so the form does
                // not show behind it.
                this.IsVisible = false;
                await Navigation.PushModalAsync(new LogInPage());
                
            }

        }

        public void ShowSelectionNow(object sender, EventArgs e)
        {
            // Swaps the city text entry for the picker. OnCityPickerSelection swaps them back.
            EcitySelection.IsVisible = true;
            Ecity.IsVisible = false;
        }

        public void OnCityPickerSelection(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected. The guard leaves both controls as they
            // are in that case.
            if (EcitySelection.SelectedIndex >= 0)
            {
                Ecity.Text = (string)EcitySelection.ItemsSource[EcitySelection.SelectedIndex];
                EcitySelection.IsVisible = false;
                Ecity.IsVisible = true;
            }
        }

        public void OnPickerSelection(object sender, EventArgs e)
        {
            Eservicecat.Text = (string)Eservicecat1.ItemsSource[Eservicecat1.SelectedIndex];
        }

        public void OnIsBusinessPickerSelection(object sender, EventArgs e)
        {
            isBusiness1.Text = (string)isBusiness.ItemsSource[isBusiness.SelectedIndex];
            // The match is case-sensitive. Any picker entry containing "Yes" sets "yes", and every
            // other entry sets "no" and changes the service picker title.
            if (isBusiness1.Text.IndexOf("Yes") >= 0)
            {
                Global.IsBusiness = "yes";
            }
            else
            {               
                Global.IsBusiness = "no";
                Eservicecat1.Title = "Select your main skill area";
            }
        }

        async Task CheckUserDuplication()
        {
            Global.LeadSearchString = "duplicationsearch";

            Global.RequestDuplicationID = Eemail.Text.ToLower().Trim();

            List<Agent_azure> items = (await manager.GetTodoItemsAsync(true)).ToList();

            // Any returned row counts as a match. OnUpdateRequest compares the global against the
            // literal "UserFound".
            if (items.Count > 0)
            {
                Global.RequestDuplicationID = "UserFound";
            } else{
                Global.RequestDuplicationID = "UserNotFound";

            }
        }

        public static bool ValidatePostCode(string phone, bool IsRequired)
        {
            

                // Empty input passes only when the field is optional. Otherwise the code counts
                // digits after stripping everything else.
                if (String.IsNullOrEmpty(phone) & !IsRequired)
                {
                    return true;
                }

                if (String.IsNullOrEmpty(phone) & IsRequired)
                {
                    return false;
                }

                string clean_phone = RemoveNonNumeric(phone);

                if (IsRequired)
                {
                    // Needs at least three digits. For example, "NSW 2000" strips to "2000",
                    // length 4, and passes, while "ab12" strips to "12" and fails.
                    if (clean_phone.Length >= 3)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return clean_phone.Length >= 3;
                }

            
        }

        public static bool ValidatePhoneNumber(string phone, bool IsRequired)
        {
            if (String.IsNullOrEmpty(phone) & !IsRequired)
            {
                return true;
            }

            if (String.IsNullOrEmpty(phone) & IsRequired)
            {
                return false;
            }

            string clean_phone = RemoveNonNumeric(phone);

            if (IsRequired)
            {
                // Needs at least eight digits. For example, "(02) 9876-5432" strips to
                // "0298765432", ten digits, and passes. Both IsRequired branches apply the same
                // length test.
                if (clean_phone.Length >= 8)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return clean_phone.Length >= 8;
            }

        }

        public static string RemoveNonNumeric(string phone)
        {
            // Removes every run of characters outside 0–9. A string with no digits becomes empty.
            phone =
                System.Text.RegularExpressions.Regex.Replace(phone, "[^0-9]+", "");

            return phone;
        }

        public async void OnUpdateRequest(object sender, EventArgs e)
        {

            // Reloads the service from the global, overwriting anything picked in Eservicecat1
            // through OnPickerSelection.
            Eservicecat.Text = Global.userserviceTypeselection;

            if (string.IsNullOrWhiteSpace(Ename.Text) || string.IsNullOrWhiteSpace(Eemail.Text) || string.IsNullOrWhiteSpace(Epassword.Text) || string.IsNullOrWhiteSpace(Epostcode.Text) || string.IsNullOrWhiteSpace(Eservicecat.Text) || string.IsNullOrWhiteSpace(Eoperatingarea.Text))
            {
                await DisplayAlert("Type Something!", "Mandatory field missing, can't continue!!", "Got it!");
                return;
            }

            if (Eemail.Text.IndexOf("@") <= 0 || Eemail.Text.IndexOf(".") <= 0)
            {
                await DisplayAlert("Almost there!", "Looks like email address not correct, can't continue!!", "Got it!");
                return;
            }

            if (!ValidatePhoneNumber(Ephoneno.Text, true))
            {
                await DisplayAlert("Almost there!", "Looks like Phone Number is not valid, can't continue!!", "Got it!");
                return;
            }

            if (!ValidatePostCode(Epostcode.Text, true))
            {
                await DisplayAlert("Almost there!", "Looks like Post Code is not valid, can't continue!!", "Got it!");
                return;
            }

            // The button is disabled before the lookup, so a second tap cannot start another
            // check. Each early exit below restores the button's state.
            using (new ActivityIndicatorScope(syncIndicator, true))
            {
                this.ButtonSignUp.IsEnabled = false;
                this.lblText.Text = "Checking..Please wait";
                this.ButtonSignUp.Text = "Validating..";
                await CheckUserDuplication();
            }

            if (Global.RequestDuplicationID == "UserFound")
            {
                await DisplayAlert("User Exists", "Looks like you have signed up before, please log in instead!", "Got it");
                this.ButtonSignUp.IsEnabled = true;
                this.lblText.Text = "Please sign up";
                this.ButtonSignUp.Text = "Sign Up";
                return;

            }

            // An empty skill field falls back to the main service, so SkillSet is never blank when
            // saved.
            if (string.IsNullOrWhiteSpace(Eskill.Text))
            {
                Eskill.Text = Eservicecat.Text;
            }

            Global.MainID = "00001100011";
            // Only name, email, password, phone, postcode, city, business flag, service, operating
            // area and skill come from the form. Every other field gets a fixed starting value.
            Agent_azure item = new Agent_azure { Agent_name = Ename.Text, Agent_email = Eemail.Text, Passcode = Epassword.Text, Agent_contact = Ephoneno.Text, Agent_postcode= Epostcode.Text, Agent_city = Ecity.Text, ISBusiness =  Global.IsBusiness, COMPANYName = "Business Name", Businesscat1 = Eservicecat.Text, OperatingArea = Eoperatingarea.Text, Agent_credit_total = "0", Agent_credit_pending = "0", REFERTotal = "0", COMPANYStatus = "Active", COMPANYTier = "Pay As You Go", Businesscat2 ="Business Category",Businesscat3 = "Business Category", LEADTotal = "0", AboutYou = "Your website or social profile", IsHiring = "yes", IsJobSeeking = "yes", JobSeekingOptions = "What kind of jobs", SkillSet = Eskill.Text, Accountbsb = "", Accountname = "", Accountno = ""};

            // Globals are filled before the connectivity check, so they keep these values even if
            // the save is abandoned offline.
            Global.UserName = Ename.Text;
            Global.UserID = Eemail.Text;
            Global.UserContact = Ephoneno.Text;
            Global.UserPostCode = Epostcode.Text;
            Global.UserCity = Ecity.Text;
            Global.Businesscat1 = Eservicecat.Text;
            Global.Agent_credit_total = "0";
            Global.Agent_credit_pending = "0";
            Global.LeadTotal = "0";
            Global.aboutYou = "Your website or social profile";
            Global.skillSet = Eskill.Text;
            Global.operatingArea = Eoperatingarea.Text;
            Global.CompanyTier = "Pay As You Go";

            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                DependencyService.Get<Toast>().Show("One little but important thing missing!");
                this.ButtonSignUp.IsEnabled = true;
                this.lblText.Text = "Please sign up";
                this.ButtonSignUp.Text = "Sign Up";
                return;
            }

            lblText.FontSize = 20;
            DependencyService.Get<Toast>().Show("Saving your profile on CDC Playbook");
            lblText.IsVisible = false;

            // AddItem opens its own indicator scope inside this one. Each scope hides the
            // indicator on its own timer.
            using (new ActivityIndicatorScope(syncIndicator, true))
            {
            await AddItem(item);

            }

            // Cleared after the save so the next visit to this page asks for a service again.
            Global.userserviceTypeselection = null;
            DependencyService.Get<Toast>().Show("Congratulations! Your sign up is successful. Now log in");
        }
        public void BtnPrivacy_Click(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://www.calvalin.com/en"));
        }
    }
}
