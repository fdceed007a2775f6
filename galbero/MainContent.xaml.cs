/*
 * Home page code-behind whose handlers open other pages as modals, choosing the target from
 * App.IsUserLoggedIn and setting Global.LeadSearchString before lead views are shown.
 */
using galbero.Leads;
using galbero.Profile;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainContent : ContentPage
    {
        public MainContent()
        {
            InitializeComponent();

            // Checked only in the constructor, so the label text stays as set if the login state
            // changes later.
            if (!App.IsUserLoggedIn)
            {
                ViewProfile.Text = "Log In";
            }
        }

        public async void ShowActiveLeads(object sender, EventArgs e)
        {
            if (App.IsUserLoggedIn) {
                // Clears the search string before LeadPage opens; when logged out, this handler
                // does nothing.
                Global.LeadSearchString = "";

                // we will make this a modal view!!
                await Navigation.PushModalAsync(new LeadPage());
                }
        }

        public async void OnFindAgent(object sender, EventArgs e)
        {
            // Only stores this marker value; no page is opened here.
            Global.LeadSearchString = "agentsearch";
        }

        public async void OnShowAccount(object sender, EventArgs e)
        {
            // Logged-out users get LogInPage, others ProfilePage; OnLogIn branches the same way.
            if (!App.IsUserLoggedIn) 
            {
                await Navigation.PushModalAsync(new LogInPage());
            }
            else
            {
                await Navigation.PushModalAsync(new ProfilePage());
            }
        }

        public async void OnLogIn(object sender, EventArgs e)
        {
            if (!App.IsUserLoggedIn)
            {
                await Navigation.PushModalAsync(new LogInPage());
            }
            else
            {
                await Navigation.PushModalAsync(new ProfilePage());
            }
        }

        public async void OnSubmitLeads(object sender, EventArgs e)
        {
            // Opens NewLead without checking the login state.
            await Navigation.PushModalAsync(new NewLead());
        }
    }
}
