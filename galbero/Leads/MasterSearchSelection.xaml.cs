/*
 * Search entry page that takes a typed query, stores it in shared Global fields and opens LeadPage
 * modally. The constructor clears the Global search state and OnAppearing flags the lead lists for
 * refresh and shows the search controls. OnSearchTapped writes the query into Global before
 * pushing LeadPage, so the values are set by the time that page is created. Focus handlers swap
 * the placeholder and help label.
 */
using galbero.Interface;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.Leads
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterSearchSelection : ContentPage
    {
        public MasterSearchSelection()
        {
            // Clear the shared search state so a query left from an earlier visit is not carried
            // into LeadPage.
            Global.userserviceTypeselection = null;
            Global.crazysearch = "notyet";
            Global.GlobalSearchRequestBool = false;
            Global.GlobalSearchRequest = "";

            InitializeComponent();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Set on every appearance, so coming back to this page flags all three lead lists for
            // reload.
            Global.allLeadRefreshNeededIndex = true;
            Global.myLeadRefreshNeededIndex = true;
            Global.refLeadRefreshNeededIndex = true;
            Global.ServingCallTop = "Get requests to solve";
            Global.ServingCallMessage = "Select your main service";
            ServiceTypeRefer.IsVisible = false;
            lblTop.Text = Global.ServingCallTop;
            lblText.Text = Global.ServingCallMessage;
            lblTop.IsVisible = true;
            lblText.IsVisible = false;
            MainSearchBox.IsVisible = true;
            lblBigSpace1.IsVisible = true;
            lblBigSpace2.IsVisible = true;
            MasterSearch.IsVisible = true;
            lblSeperator.IsVisible = true;
        }

        public async void OnSearchTapped(object sender, EventArgs e)
        {
            // Null, empty or whitespace-only text shows a toast and returns before any Global
            // field changes.
            if (string.IsNullOrWhiteSpace(MainSearchBox.Text))
            {
                DependencyService.Get<Toast>().Show("Type something!");
                return;
            }

            Global.GlobalSearchRequestBool = true;

            Global.userserviceTypeselection = "";
            Global.crazysearch = "crazysearch";
            // MasterSearchRequest is trimmed and lowercased, while GlobalSearchRequest below is
            // only lowercased: " Pipes " gives "pipes" and " pipes ".
            Global.MasterSearchRequest = MainSearchBox.Text.Trim().ToLower();
            Global.MasterSearchRequestBool = true;
            Global.GlobalSearchRequest = MainSearchBox.Text.ToLower();
            await Navigation.PushModalAsync(new LeadPage());
            // Runs only after the modal push completes.
            IsVisible = false;
        }

        public void OnSearchFocus(object sender, EventArgs e)
        {
            // Focusing wipes any earlier query, so each search starts from an empty box.
            MainSearchBox.Placeholder = "";
            MainSearchBox.Text = "";
            lblhelp.IsVisible = true;
        }

        public void OnSearchUnFocus(object sender, EventArgs e)
        {

            MainSearchBox.Placeholder = "Search here";
            lblhelp.IsVisible = false;
        }
        public async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new LogIn.Garraren());
            IsVisible = false;
        }
    }
}
