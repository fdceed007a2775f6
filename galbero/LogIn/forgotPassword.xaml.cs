/*
 * Turns the entered email address into a "Password Reset" support ticket and saves it through the
 * support-request manager. The button handler checks the entry, awaits the save through
 * performSupportRequest and AddsupportRequest, then thanks the user and opens the Welcome page
 * modally. The nested scope class shows an activity indicator and hides it no sooner than two
 * seconds after it appeared.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using galbero.Interface;
using galbero.Services;
using galbero.Models;

namespace galbero.LogIn
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class forgotPassword : ContentPage
    {
        tblsupportrequestManager supportManager;
        public forgotPassword()
        {
            InitializeComponent();
            // The manager comes from the static DefaultManager property rather than being created
            // by this page.
            supportManager = tblsupportrequestManager.DefaultManager;
        }

        async Task performSupportRequest()
        {
            var tblsupportrequestview = new tblsupportrequest()
            {
                Requester = Eemail.Text.ToLower(), //property text of entry
                Heading = "Password Reset",
                Body = Eemail.Text.ToLower(),
                Status = "New"
            };

                await AddsupportRequest(tblsupportrequestview);
        }
        async Task AddsupportRequest(tblsupportrequest itemupdate)
        {
            await supportManager.SaveTaskAsync(itemupdate);
        }
        public async void OnUpdateRequest(object sender, EventArgs e)
        {
            // Empty or whitespace-only input stops here with a toast, so no ticket is created.
            if (string.IsNullOrWhiteSpace(Eemail.Text))
            {
                DependencyService.Get<Toast>().Show("No email address!");
                return;
            }

            // The save is awaited: the thank-you alert and navigation run only after the ticket
            // has been saved, and a failed save is reported to the user instead.
            try
            {
                await performSupportRequest();
            }
            catch (Exception)
            {
                DependencyService.Get<Toast>().Show("Request could not be sent. Please try again.");
                return;
            }
            await DisplayAlert("Password Reset Request", "Thanks for your request. Please check your mailbox", "Got it");
  
            await Navigation.PushModalAsync(new Welcome());

            // The page hides itself once the modal push has completed.
            this.IsVisible = false;
        }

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
                    // The delay starts when the indicator is shown, so it sets the minimum time
                    // the indicator stays visible.
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    // An already completed task keeps the field non-null when no indicator is
                    // shown.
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
                    // Hiding waits for the two-second delay. If Dispose runs later than that,
                    // hiding happens right away. The continuation runs on the synchronization
                    // context captured at Dispose, so the indicator properties are set there.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }
    }
}
