/*
 * Collects benchmark figures on a page, checks that the mandatory fields are filled, strips the
 * numeric entries down to digits, stores every value in Global, and then opens SignupFinalPage as
 * a modal page. The constructor resets the Global serving-call text and takes the shared
 * DefaultManager. CheckUserDuplication uses that manager to query items and reports the outcome
 * only through Global.RequestDuplicationID. The static validators share RemoveNonNumeric and
 * differ only in the number of digits they need.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using Xamarin.Forms;
using galbero.Models;

namespace galbero.Benchmark
{
    public partial class SignUpPage : ContentPage
    {
        /// <summary>
        /// Shared manager instance set in the constructor; CheckUserDuplication queries items
        /// through it.
        /// </summary>
        Services.Agent_azureManager manager;
        /// <summary>
        /// Shows the indicator while the scope is alive; on Dispose it is hidden only once the
        /// 2-second delay has finished, so even a fast operation keeps the spinner up for about two
        /// seconds.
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
                    // The delay starts at construction, not at disposal, so work that takes 3
                    // seconds gets the indicator hidden as soon as the scope is disposed.
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    indicatorDelay = Task.FromResult(0);
                }
            }

            private void SetIndicatorActivity(bool isActive)
            {
                this.indicator.IsVisible = isActive;
                this.indicator.IsRunning = isActive;
            }

            public void Dispose()
            {
                if (showIndicator)
                {
                    // TaskScheduler.FromCurrentSynchronizationContext needs a current
                    // synchronization context, so Dispose must run on a thread that has one, such
                    // as the UI thread, and the hide then runs on that context.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }

        public SignUpPage()
        {
            // Reset custom service line in serving call
            Global.userserviceTypeselection = null;
            Global.ServingCallTop = "Benchmark on CDC Playbook";
            Global.ServingCallMessage = "Select your main service, you can add more services later";

            InitializeComponent();
            manager = Services.Agent_azureManager.DefaultManager;


        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
        }
        async Task AddItem(Agent_azure item)
        {
        }

        public void ShowSelectionNow(object sender, EventArgs e)
        {
        }

        public void OnCityPickerSelection(object sender, EventArgs e)
        {
        }

        public void OnPickerSelection(object sender, EventArgs e)
        {
        }

        public void OnIsBusinessPickerSelection(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lead Duplication
        /// </summary>
        async Task CheckUserDuplication()
        {
            // The search string is set before the query runs; any returned item counts as a
            // duplicate, so callers must await this method before they read RequestDuplicationID.
            Global.LeadSearchString = "duplicationsearch";
            List<Agent_azure> items = (await manager.GetTodoItemsAsync(true)).ToList();

            if (items.Count > 0)
            {
                Global.RequestDuplicationID = "UserFound";

            }
            else
            {
                Global.RequestDuplicationID = "UserNotFound";
            }
        }

        #region Validations
        /// <summary>
        /// Empty input passes only when not required. A non-empty value passes when it has at least
        /// 3 digits.
        /// </summary>
        public static bool ValidatePostCode(string phone, bool IsRequired)
        {
            if (string.IsNullOrEmpty(phone) && (!IsRequired))
                return true;

            if (string.IsNullOrEmpty(phone) && IsRequired)
                return false;

            string digitsOnly = RemoveNonNumeric(phone);

            if (IsRequired)
            {
                if (digitsOnly.Length >= 3)
                    return true;
                else
                    return false;
            }
            // Only non-empty input with IsRequired false gets here, and it uses the same 3-digit
            // rule, so IsRequired changes only how empty input is handled; "AB-12" keeps "12" and
            // fails.
            return digitsOnly.Length >= 3;
        }

        /// <summary>
        /// Same shape as ValidatePostCode but needs 8 digits: "+44 (0) 20 7946" keeps "440207946",
        /// which has 9 digits and passes.
        /// </summary>
        public static bool ValidatePhoneNumber(string phone, bool IsRequired)
        {
            if (string.IsNullOrEmpty(phone) && (!IsRequired))
                return true;

            if (string.IsNullOrEmpty(phone) && IsRequired)
                return false;

            string digitsOnly = RemoveNonNumeric(phone);

            if (IsRequired)
            {
                if (digitsOnly.Length >= 8)
                    return true;
                else
                    return false;
            }
            return digitsOnly.Length >= 8;
        }

        public static string RemoveNonNumeric(string phone)
        {
            // Null becomes the empty string, so the result is never null; "(555) 123" gives
            // "555123".
            return Regex.Replace(phone ?? string.Empty, @"[^0-9]+", "");
        }
        #endregion

        public async void OnUpdateRequest(object sender, EventArgs e)
        {
            // Whitespace-only input counts as missing, and only these five fields are mandatory;
            // the other numeric fields may be empty and are then stored as empty strings.
            if (string.IsNullOrWhiteSpace(physicalsite.Text)
                    || string.IsNullOrWhiteSpace(logicalsites.Text)
                    || string.IsNullOrWhiteSpace(technologies.Text)
                    || string.IsNullOrWhiteSpace(nochc.Text)
                    || string.IsNullOrWhiteSpace(fieldhc.Text))
            {
                await DisplayAlert("Type Something!", "Mandatory field missing, can't continue!!", "Got it!");

            }
            else
            {
                // Each numeric entry keeps its digits only, so "1,200" becomes "1200"; Opex also
                // keeps its decimal point, so a decimal such as "2.5" stays "2.5".
                Global.physicalsites = RemoveNonNumeric(physicalsite.Text);
                Global.logicalsites = RemoveNonNumeric(logicalsites.Text);
                Global.nochc = RemoveNonNumeric(nochc.Text);
                Global.fieldhc = RemoveNonNumeric(fieldhc.Text);
                Global.opex = Regex.Replace(opex.Text ?? string.Empty, @"[^0-9.]+", "");
                Global.ticketvolume = RemoveNonNumeric(ticketvolume.Text);
                // These two entries are stored exactly as typed, without stripping.
                Global.technologies = technologies.Text;
                Global.electromechanical = electromechanical.Text;
                Global.automationindex = RemoveNonNumeric(automationindex.Text);
                Global.npsindex = RemoveNonNumeric(npsindex.Text);

                // Navigation happens only on the valid branch, after every Global value has been
                // written.
                await Navigation.PushModalAsync(new SignupFinalPage());
            }
        }

        public void BtnPrivacy_Click(object sender, EventArgs e)
        {
            // Opens the external page through the platform's URI handler.
            Device.OpenUri(new System.Uri("https://www.vendor.example/en"));
        }
    }
}
