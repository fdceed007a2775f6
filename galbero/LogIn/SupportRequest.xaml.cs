/*
 * Collects a support request on a Xamarin.Forms page and saves it through the shared
 * support-request manager. The constructor shows the request-type picker and hides the name, email
 * and contact fields when a user is logged in. The picker handler copies the chosen type into a
 * hidden text field. The submit handler validates the input and builds a record with status "New".
 * It saves the record behind a minimum-duration activity indicator, then confirms and opens
 * Welcome modally. A validation failure or save error shows an alert and stops before navigation.
 */
using galbero.Models;
using galbero.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.LogIn
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SupportRequest : ContentPage
    {
        tblsupportrequestManager supportManager;//Create Support Request Instance

        public SupportRequest()//SupportRequest Constructor
        {
            InitializeComponent();


            supportManager = tblsupportrequestManager.DefaultManager;
            // Starting empty means the saved Body is an empty string when no request type was
            // picked.
            Services.Text = "";
            Services1.IsVisible = true;
            Services.IsVisible = false;

            if (App.IsUserLoggedIn)//Check if the user is logged in
            {
                LeadName.IsVisible = false;
                LeadEmail.IsVisible = false;
                LeadContactNo.IsVisible = false;
            }
            else
            {
                LeadName.IsVisible = true;
                LeadEmail.IsVisible = true;
                LeadContactNo.IsVisible = true;
            }
        }

        async void performSupportRequest()
        {
            //Create parameters for the table items
            string Requester1, Request, Description1;
             
            Requester1 = "";
            Description1 = "";
            Request = "";

            if (String.IsNullOrWhiteSpace(txtSupport.Text))//Check if a support request description was entered
            {

                await DisplayAlert("Missing something!", "We need your request description", "Got it!");
                return;
            }

            if (App.IsUserLoggedIn)//Check if User is logged in and provide their credentials
            {
                // The record fields are filled by position rather than name: Body2 receives the
                // name, Requester the ID or email, and Body3 the contact number.
                Description1 = Global.UserName;
                Requester1 = Global.UserID;
                Request =Global.UserContact;
            }
            else
            {
                // A single blank field among the three rejects the whole request.
                if (String.IsNullOrWhiteSpace(LeadName.Text)||String.IsNullOrWhiteSpace(LeadEmail.Text) || String.IsNullOrWhiteSpace(LeadContactNo.Text))
                {
                    await DisplayAlert("Missing something!", "We need your Name, Email and Contact Number ", "Got it!");
                    return;
                }
                Description1 = LeadName.Text;
                Requester1 = LeadEmail.Text;
                Request = LeadContactNo.Text;
            }

            // Body holds the picked request type and Body1 holds the typed description.
            tblsupportrequest itemupdate = new tblsupportrequest//Create new database entry
            {
                Requester = Requester1,
                Heading = "Support Request",
                Body = Services.Text,
                Body1 = txtSupport.Text,
                Body2 = Description1,
                Body3 = Request,
                Status = "New"
            };

            try
            {
                // The scope is disposed as soon as the save completes or throws, so the indicator
                // is scheduled to hide on either path.
                using (new ActivityIndicatorScope(syncIndicator, true))
                {
                    await AddsupportRequest(itemupdate);//Execute Database entry
                }
            }
            catch (Exception)
            {
                await DisplayAlert("Something went wrong", "We couldn't submit your support request. Please try again.", "Got it");
                return;
            }

            await DisplayAlert("Your Support Request Submitted", "Thanks for your support request. We'll get back to you as soon as possible", "Got it");
            await Navigation.PushModalAsync(new Welcome());
            // The page hides itself after the modal page has been pushed over it.
            IsVisible = false;

        }

        async Task AddsupportRequest(tblsupportrequest itemupdate)//Create Entry into the Database
        {
            await supportManager.SaveTaskAsync(itemupdate);
        }

        void OnPickerSelection(object sender, EventArgs e)//Add Selected request type to entry
        {
            // The item at the selected index is cast to string, so the picker's ItemsSource must
            // contain strings.
            Services.Text = (string)Services1.ItemsSource[Services1.SelectedIndex];
        }

        void txtSupportTapped(object sender, EventArgs e)//Remove placeholder text when description entry is picked
        {
            // Only the exact placeholder text is cleared, so anything the user already typed is
            // kept.
            if (txtSupport.Text == "How can we help you today?")
                txtSupport.Text = "";
        }

        public void OnUpdateRequest(object sender, EventArgs e)//Execute support request
        {
            // performSupportRequest is async void, so this handler returns as soon as its first
            // await yields.
            performSupportRequest();
        }

        //Create visual cue of something happening
        class ActivityIndicatorScope : IDisposable
        {
            bool showIndicator;
            ActivityIndicator indicator;
            /// <summary>
            /// The delay starts at construction, which keeps the indicator visible for at least two
            /// seconds. A 500 ms save hides it at about 2000 ms, while a 3 s save hides it right
            /// after Dispose.
            /// </summary>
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
                    // An already-completed task is used here, and Dispose ignores it anyway
                    // because showIndicator is false.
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
                    // The continuation is scheduled on the current synchronization context so the
                    // indicator is changed on the UI thread. Dispose therefore has to run where
                    // such a context exists.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }

    }
}
