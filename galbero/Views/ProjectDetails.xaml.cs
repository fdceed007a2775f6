/*
 * Shows one project's details, which it reads from static fields on Global, and lets the user rate
 * the project, post a status update and contact people. The parameterless constructor fills the
 * labels from Global. OnAppearing then loads the project history into the timeline list and resets
 * the update controls to their collapsed state. Rating taps and the second tap of the Update
 * button both build a full project record from Global and save it through projectUpdate. The
 * Update path also appends a history entry through projectHistory and reloads the timeline. The
 * call, message, email, quote and invoice handlers only act while Global.leadauthorised is true,
 * and both OnAppearing and the parameterless constructor set it to true.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProjectDetails : ContentPage

	{
        galbero.Services.tblReferralsManager manager;
        galbero.Services.Agent_azureManager deductionManager;
        galbero.Services.tblsupportrequestManager supportManager;
        galbero.Services.tblUpdateManager crmManager;
        /// <summary>
        /// Of the service managers, only these two are read by the shown handlers: projectUpdate
        /// saves whole project records and projectHistory loads and appends timeline entries. Both
        /// constructors assign them from their DefaultManager.
        /// </summary>
        galbero.Services.tblprojectupdateManager projectUpdate;
        galbero.Services.tblprojecthistoryManager projectHistory;
        ScrollView Mainbody;
        /// <summary>
        /// Named controls that the handlers below read and write; labels show Global project values
        /// and the pickers write back into Global.
        /// </summary>
        Label lead_name, lead_postcode, lblTop, lblRating, lead_contact, contact_message, lead_email, lead_postcode1, createdAt, credit_status, service_cat, agent_name, long_comment, alldetails, assignedto;
        Image iscrum, isprint, imom, icall, imessage, iemail, iquote, iinvoice, imgsearch22, r1star, r2star, r3star, r4star, r5star, img_credit_status, img_long_comment;
        StackLayout StackRating;
        Syncfusion.SfRadialMenu.XForms.SfRadialMenu radial_Menu;
        Button ButtonBuyCredit, ButtonJustUpdate, ButtonAcceptUpdate, ButtonEmail, ButtonInvoice;
        Picker status_picker, TG_picker, Completion_picker;
        Editor status_comment;
        ActivityIndicator syncIndicator;
        ListView timelineListView;
        /// <summary>
        /// This overload only builds the XAML and takes the history and update managers; the
        /// other service fields stay null.
        /// </summary>
        public ProjectDetails(galbero.Models.tblprojecthistory viewModel)
        {
            InitializeComponent();
            projectHistory = galbero.Services.tblprojecthistoryManager.DefaultManager;
            projectUpdate = galbero.Services.tblprojectupdateManager.DefaultManager;
        }

        public ProjectDetails()
		{
			InitializeComponent();
            // Every service field is taken from its manager's shared DefaultManager, so this page
            // uses the same manager instances as the rest of the app.
            manager = galbero.Services.tblReferralsManager.DefaultManager;
            deductionManager = galbero.Services.Agent_azureManager.DefaultManager;
            supportManager = galbero.Services.tblsupportrequestManager.DefaultManager;
            crmManager = galbero.Services.tblUpdateManager.DefaultManager;
            projectHistory = galbero.Services.tblprojecthistoryManager.DefaultManager;
            projectUpdate = galbero.Services.tblprojectupdateManager.DefaultManager;

            // The body stays disabled while the labels are filled from Global and is enabled again
            // at the end of the constructor.
            Mainbody.IsEnabled = false;

            Global.leadauthorised = true;
            // The timeline is shown and sized only while this count is above zero; see
            // CRMRefreshItems.
            Global.projectUpdateCount = 0;
            // The project status string doubles as an image source name here, so each status value
            // needs a matching image resource.
            imgsearch22.Source = Global.projectStatus;

            lead_name.Text = Global.projectName;
            lead_postcode.Text = Global.projectCustomer;
            service_cat.Text = Global.projectType;
            credit_status.Text = Global.projectStatus;
            long_comment.Text = Global.projectComment;
            assignedto.Text = Global.ProjectOwnerID;

            Global.messagebody = "Project Update " + Global.projectName;
            Global.mailbody = "";
            Global.mailsubject = "Project Update " + Global.projectName;

            // The call, SMS and email buttons target these two Global values, which are set from
            // the current user's own contact and ID.
            Global.callingnumber = Global.UserContact;
            Global.messagingemail = Global.UserID;

            // Builds one multi-line summary with a blank line between sections, e.g. "Operator:
            // X\n\nOwner: Y\n\n..." followed by SDP/TG, Scope and Latest.
            alldetails.Text = "";
            alldetails.Text = alldetails.Text + "Operator: " + Global.projectCustomer + "\n\n";
            alldetails.Text = alldetails.Text + "Owner: " + Global.ProjectOwner + "\n\n";
            alldetails.Text = alldetails.Text + "SDP/TG: " + Global.projectTG + "\n\n";
            alldetails.Text = alldetails.Text + "Scope:\n" + Global.projectScope + "\n\n";
            alldetails.Text = alldetails.Text + "Latest:\n" + Global.projectComment + "\n\n";

            Mainbody.IsEnabled = true;
        }

        protected override async void OnAppearing()
		{
			base.OnAppearing();
            Global.leadauthorised = true;
            // Awaiting the refresh first means the button and picker resets below run only after
            // the timeline has loaded.
            await CRMRefreshItems(true, true);
                // These lines put the Update flow back into its first-tap state: the button reads
                // "Update", the email button is shown, and the editor and pickers are hidden, so
                // OnUpdateRequest's next tap opens the fields.
                ButtonAcceptUpdate.IsEnabled = true;
                ButtonAcceptUpdate.Text = "Update";

                ButtonEmail.IsVisible = true;
                status_comment.IsVisible = false;
                status_picker.IsVisible = false;
                TG_picker.IsVisible = false;
                Completion_picker.IsVisible = false;
            lblRating.IsVisible = true;
            StackRating.IsVisible = true;
            // The top label shows the completion value, which CompletionPickStateChanged may have
            // changed.
            lblTop.Text = Global.projectCompletion;
        }


        /// <summary>
        /// Both radial menu size handlers set the same center text, so resizing in either direction
        /// leaves it reading "Go".
        /// </summary>
        void CallBiggerSize(object sender, EventArgs e)
        {
            radial_Menu.CenterButtonText = "Go";
        }

        void CallSmallerSize(object sender, EventArgs e)
        {
            radial_Menu.CenterButtonText = "Go";
        }


        /// <summary>
        /// Refresh the list of todoitems in the listview.
        /// Use <paramref name="syncItems"/> to tell the Azure Mobile Apps client SDK
        /// to sync items in the local table with the server
        /// </summary>
        private async System.Threading.Tasks.Task CRMRefreshItems(bool showActivityIndicator,
            bool syncItems)
        {
            lblRating.IsVisible = true;
            StackRating.IsVisible = true;
            ButtonJustUpdate.IsVisible = false;
            if (Global.projectRating == "0")
            {
                 lblRating.Text = "";
                lblRating.IsVisible = true;
            }
            else
            {
                lblRating.Text = "";
            }

            // Fills stars from the left according to Global.projectRating. For example, "3" sets
            // r1 to r3 to "starsel1" and r4 and r5 to "star". Any value other than "1" to "5",
            // including "0" or null, shows all five as "star".
            if (Global.projectRating == "5")
            {
                r1star.Source = "starsel1";
                r2star.Source = "starsel1";
                r3star.Source = "starsel1";
                r4star.Source = "starsel1";
                r5star.Source = "starsel1";
            }
            else if (Global.projectRating == "4")
            {
                r1star.Source = "starsel1";
                r2star.Source = "starsel1";
                r3star.Source = "starsel1";
                r4star.Source = "starsel1";
                r5star.Source = "star";
            }
            else if (Global.projectRating == "3")
            {
                r1star.Source = "starsel1";
                r2star.Source = "starsel1";
                r3star.Source = "starsel1";
                r4star.Source = "star";
                r5star.Source = "star";
            }
            else if (Global.projectRating == "2")
            {
                r1star.Source = "starsel1";
                r2star.Source = "starsel1";
                r3star.Source = "star";
                r4star.Source = "star";
                r5star.Source = "star";
            }
            else if (Global.projectRating == "1")
            {
                r1star.Source = "starsel1";
                r2star.Source = "star";
                r3star.Source = "star";
                r4star.Source = "star";
                r5star.Source = "star";
            }
            else
            {
                r1star.Source = "star";
                r2star.Source = "star";
                r3star.Source = "star";
                r4star.Source = "star";
                r5star.Source = "star";
            }
            timelineListView.IsVisible = true;
            // The indicator scope covers both the fetch and the sizing below;
            // showActivityIndicator is passed straight through to it.
            using (var scope = new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                // The sync flag is passed through to the manager, so OnAppearing and
                // ExistingDataUpdate both request a sync with the server before the list is
                // filled.
                timelineListView.ItemsSource = await projectHistory.GetTodoItemsAsync(syncItems);

                if (Global.projectUpdateCount > 0)
                {
                    timelineListView.IsVisible = true;
                    // Sizes the list to show every update plus two extra rows. For example, a
                    // count of 3 with a RowHeight of 60 gives (3 + 2) * 60 = 300.
                    timelineListView.HeightRequest = (Global.projectUpdateCount + 2 ) * timelineListView.RowHeight;
                }
                else
                {
                    timelineListView.IsVisible = false;
                }
            }
        }

        void timelineListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Clearing the selection after each tap keeps rows from staying highlighted, since the
            // timeline is display only.
            timelineListView.SelectedItem = null;
        }
		/// <summary>
		/// The invoice and quote handlers differ only in the IsInvoice value they set before
		/// pushing the same pdf.MainPage. The flag is set even when the request is refused.
		/// </summary>
		async void OnInvoiceRequest(object sender, EventArgs e)
		{
            Global.IsInvoice = true;
            if (!Global.leadauthorised)
            {
                await DisplayAlert("Almost there!", "Please accept the request to send a quote or invoice", "Got it!");
            }
            else
            {
                await Navigation.PushModalAsync(new pdf.MainPage());
            }
        }

        async void OnQuoteRequest(object sender, EventArgs e)
        {
            Global.IsInvoice = false;
            if (!Global.leadauthorised)
            {
                await DisplayAlert("Almost there!", "Please accept the property request to send a quote or invoice", "Got it!");
            }
            else
            {
                await Navigation.PushModalAsync(new pdf.MainPage());
            }
        }

        void btnPreviousClick(object sender, System.EventArgs e)
        {
            // The previous and next buttons do not navigate; they only show a toast.
            DependencyService.Get<galbero.Interface.Toast>().Show("Please tap any command button");
        }
        
        void btnNextClick(object sender, System.EventArgs e)
        {
            DependencyService.Get<galbero.Interface.Toast>().Show("Please tap any command button");
        }
        
        void EditorCommentFocused(object sender, System.EventArgs e)
        {
            // Every time the editor gains focus it clears its text, so any update the user typed
            // earlier is lost if they leave the editor and come back.
            status_comment.Text = "";
        }

        void BtnSend_Click(object sender, EventArgs e)
        {
            // Unlike the async handlers, this alert is not awaited, so the handler returns while
            // the alert is still showing.
            if (!Global.leadauthorised)
            {
                DisplayAlert("Almost there!", "Please accept the property to call or send message", "Got it!");
            }
            else
            {
                // The two platforms use different separators before the body: "&body=" on iOS and
                // "?body=" on Android. On any other platform the tap does nothing.
                if (Device.RuntimePlatform == "iOS")
                {
                    Device.OpenUri(new Uri(string.Format("sms:{0}&body={1}", Global.callingnumber, Global.messagebody)));
                }
                else if (Device.RuntimePlatform == "Android")
                {
                    Device.OpenUri(new Uri(string.Format("sms:{0}?body={1}", Global.callingnumber, Global.messagebody)));
                }
            }
        }

        async void BtnMap_Click(object sender, EventArgs e)
        {
            await DisplayAlert("Almost there!", "We are currently developing this feature, it will be live soon", "Got it!");
            // After the alert closes, the page is still pushed, so the map button opens its page
            // despite the message.
            await Navigation.PushModalAsync(new LogIn.Garraren());
        }

        async void BtnScrum_Click(object sender, EventArgs e)
        {
            await DisplayAlert("Almost there!", "We are currently developing this feature, it will be live soon", "Got it!");
            // Same pattern as the map button: the alert is followed by pushing the Kanban page.
            await Navigation.PushModalAsync(new AgileKanban.Kanban());
        }

        void BtnCall_Click(object sender, EventArgs e)
        {
            if (!Global.leadauthorised)
            {
                DisplayAlert("Almost there!", "Please accept the property to call or send message", "Got it!");
            }
            else
            {
                // An empty or null number is skipped silently, and no tel: URI is opened.
                if (!(string.IsNullOrEmpty(Global.callingnumber)))
                {
                    Device.OpenUri(new Uri(string.Format("tel:{0}", Global.callingnumber)));
                }
            }
        }

        void BtnEmail_Click(object sender, EventArgs e)
        {
            if (!Global.leadauthorised)
            {
                DisplayAlert("Almost there!", "Please accept the property to call or send message", "Got it!");
            }
            else
            {
                // Any exception thrown while building or opening the mailto URI is caught and
                // discarded, so a failed attempt ends with no message to the user.
                try
                {
                    Device.OpenUri(new Uri(String.Format("mailto:{0}?subject={1}&body={2}", Global.messagingemail, Global.mailsubject, Global.mailbody)));
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Each star handler sets the five images and Global.projectRating to its own value, then
        /// saves. UpdateRating reads the rating from Global, so the assignment must come before
        /// that call.
        /// </summary>
        void Btn5star_Click(object sender, EventArgs e)
        {
            r1star.Source = "starsel1";
            r2star.Source = "starsel1";
            r3star.Source = "starsel1";
            r4star.Source = "starsel1";
            r5star.Source = "starsel1";
            Global.projectRating = "5";
            UpdateRating();
        }

        void Btn4star_Click(object sender, EventArgs e)
        {
            r1star.Source = "starsel1";
            r2star.Source = "starsel1";
            r3star.Source = "starsel1";
            r4star.Source = "starsel1";
            r5star.Source = "star";
            Global.projectRating = "4";
            UpdateRating();
        }

        void Btn3star_Click(object sender, EventArgs e)
        {
            r1star.Source = "starsel1";
            r2star.Source = "starsel1";
            r3star.Source = "starsel1";
            r4star.Source = "star";
            r5star.Source = "star";
            Global.projectRating = "3";
            UpdateRating();
        }

        void Btn2star_Click(object sender, EventArgs e)
        {
            r1star.Source = "starsel1";
            r2star.Source = "starsel1";
            r3star.Source = "star";
            r4star.Source = "star";
            r5star.Source = "star";
            Global.projectRating = "2";
            UpdateRating();
        }

        void Btn1star_Click(object sender, EventArgs e)
        {
            r1star.Source = "starsel1";
            r2star.Source = "star";
            r3star.Source = "star";
            r4star.Source = "star";
            r5star.Source = "star";
            Global.projectRating = "1";
            UpdateRating();
        }
        /// <summary>
        /// Builds a full project record from the current Global values, not just the rating, so
        /// every other field is saved with whatever Global holds at that moment. The toast is shown
        /// before the save is awaited, so it appears even if the save later fails.
        /// </summary>
        public async void UpdateRating()
        {

            galbero.Models.tblprojectupdate leadUp = new galbero.Models.tblprojectupdate
            {
                Id = Global.GlobalProjectID,
                Projectid = Global.projectID,
                Customer = Global.projectCustomer,
                Customercode = Global.operatorCode,
                Type = Global.projectType,
                Tg = Global.projectTG,
                Rating = Global.projectRating,
                Projectname = Global.projectName,
                Status = Global.projectStatus,
                Comment = Global.projectComment,
                Owner = Global.ProjectOwner,
                Completion = Global.projectCompletion,
                Scope = Global.projectScope,
                Ownerid = Global.ProjectOwnerID
            };

            DependencyService.Get<galbero.Interface.Toast>().Show("Your rating updated");

            lblRating.Text = "";

            await AddItem(leadUp);
        }

        void StatusPickStateChanged(object sender, EventArgs e)
        {
            // A SelectedIndex of -1 means no selection, for example after the items are reset, and
            // is ignored.
            if (status_picker.SelectedIndex >= 0)
            { 
                var itemSourceCollection = status_picker.ItemsSource;
                var item = (string)itemSourceCollection[status_picker.SelectedIndex];

                // Maps the picker text to a stored status code. "Completed" and "Closed" both
                // store "Closed". Text that matches none of the five checks leaves
                // Global.projectStatus unchanged.
                if (item =="On Track")
                {
                    Global.projectStatus ="a2";
                }
                if (item == "Neutral")
                {
                    Global.projectStatus = "a1";
                }
                if (item == "Off Track")
                {
                    Global.projectStatus = "a0";
                }
                if (item == "Completed")
                {
                    Global.projectStatus = "Closed";
                }
                if (item == "Closed")
                {
                    Global.projectStatus = "Closed";
                }
            }
        }
        void TGPickStateChanged(object sender, EventArgs e)
        {
            if (TG_picker.SelectedIndex >= 0)
            {
                var itemSourceCollection = TG_picker.ItemsSource;
                var item = (string)itemSourceCollection[TG_picker.SelectedIndex];
                // The TG and completion pickers copy the chosen text straight into Global, and the
                // next save reads it from there.
                Global.projectTG = item;
            }
        }
        void CompletionPickStateChanged(object sender, EventArgs e)
        {
            if (Completion_picker.SelectedIndex >= 0)
            {
                var itemSourceCollection = Completion_picker.ItemsSource;
                var item = (string)itemSourceCollection[Completion_picker.SelectedIndex];
                Global.projectCompletion = item;
            }
        }
        void OnBuyRequest(object sender, EventArgs e)
        {
            DependencyService.Get<galbero.Interface.Toast>().Show("Taking you to the Secure Payment Gateway!");

            // The match on "Pay" is case-sensitive and can fall anywhere in CompanyTier; the tier
            // decides which of two payment pages opens.
            if (Global.CompanyTier.IndexOf("Pay") >= 0)
            {
                Device.OpenUri(new Uri("https://payment.example/"));
            }
            else
            {
                Device.OpenUri(new Uri("https://payasyougo.example/"));
            }

        }

        void OnEMailRequest(object sender, EventArgs e)
        {
            if (!Global.leadauthorised)
            {
                DisplayAlert("Almost there!", "Please accept the property request to send as Email", "Got it!");
            }
            else
            {
                // Builds the email body from the Global lead fields, with each field on its own
                // line after a blank line, and ends with a sign-off.
                string messageBody = "";
                messageBody = "Hi,\n\n";
                messageBody += "Please find below property details:\n";
                messageBody = messageBody + "\n\n\nName :  " + Global.lead_name;
                messageBody = messageBody + "\n\nEmail :   " + Global.lead_email;
                messageBody = messageBody + "\n\nPhone :  " + Global.lead_contact;
                messageBody = messageBody + "\n\nCity :  " + Global.city;
                messageBody = messageBody + "\n\nPost Code :  " + Global.postcode;
                messageBody = messageBody + "\n\nProperty Source Name :  " + Global.leadSourceName;
                messageBody = messageBody + "\n\nProperty Source Contact :  " + Global.agent_name;
                messageBody = messageBody + "\n\nDate Submitted :  " + Global.createdAt;
                messageBody = messageBody + "\n\nCurrent Status :  " + Global.credit_status;
                messageBody = messageBody + "\n\nComment :  " + Global.long_comment;
                messageBody += "\n\n\nThank you!";
                messageBody += "\n\nTeam DALRIVIK Playbook";
                try
                {
                    // The email goes to the current user's own ID. The subject is a fixed prefix
                    // followed by the lead name.
                    Device.OpenUri(new Uri(String.Format("mailto:{0}?subject={1}&body={2}", Global.UserID, "DALRIVIK Playbook new problem - " + Global.lead_name, messageBody)));
                }
                catch
                { }
            }
        }

        private async void performCRMRequest()
        {
            // A blank comment is replaced with "Status Updated by" plus the user name, so every
            // history entry has some text.
            if (string.IsNullOrWhiteSpace(status_comment.Text))
            {
                status_comment.Text = "Status Updated by " + Global.UserName;
            }

            // The history entry holds only the author, the comment text and the project ID.
            galbero.Models.tblprojecthistory leadalert = new galbero.Models.tblprojecthistory
            {
                Updateby = Global.UserName,
                Update = status_comment.Text,
                Projectid = Global.projectID
            };

            await AddCRMRequest(leadalert);
        }

        private async System.Threading.Tasks.Task AddCRMRequest(galbero.Models.tblprojecthistory itemupdate)
        {

            await projectHistory.SaveTaskAsync(itemupdate);
        }
        //REQUEST UPDATE - First tap opens the update fields, second tap saves the project data and its history entry
        public async void OnUpdateRequest(object sender, EventArgs e)
        {
            // Three states: a user who is not logged in is sent to the login page; the first tap
            // opens the update fields; the second tap saves. The editor's visibility tells the
            // first tap from the second.
            if (!App.IsUserLoggedIn)
            {
                DependencyService.Get<galbero.Interface.Toast>().Show("You need to login first to accept any lead");
                await Navigation.PushModalAsync(new LogInPage());
            }else if (!status_comment.IsVisible)
            {
                status_comment.IsVisible = true;
                // The pickers appear only when the owner ID contains the user ID, compared
                // case-insensitively. Other users can still add a comment but cannot change
                // status, TG or completion.
                if (Global.ProjectOwnerID.ToLower().IndexOf(Global.UserID.ToLower()) >= 0)
                {

                    status_picker.IsVisible = true;
                    TG_picker.IsVisible = true;
                    Completion_picker.IsVisible = true;
                }
                ButtonEmail.IsVisible = false;
                ButtonAcceptUpdate.Text = "Update Now";
            }
            else
            {
                ButtonEmail.IsVisible = true;
                DependencyService.Get<galbero.Interface.Toast>().Show("Updating your project data..");
                // Neither call is awaited. ExistingDataUpdate runs synchronously until its first
                // await, so it has already filled the comment text before performCRMRequest reads
                // it. The history entry therefore carries the same text as the project record.
                ExistingDataUpdate();
                performCRMRequest();
                // The contact labels are shown again and all the update fields are hidden, which
                // returns the page to its first-tap state.
                lead_email.IsVisible = true;
                lead_contact.IsVisible = true;
                contact_message.IsVisible = true;
                status_comment.IsVisible = false;
                status_picker.IsVisible = false;
                TG_picker.IsVisible = false;
                Completion_picker.IsVisible = false;
                // The status label is set from projectStatus, which is what the pickers change.
                credit_status.Text = Global.projectStatus;
                ButtonAcceptUpdate.Text = "Update";
            }
        }

        public async void ExistingDataUpdate()
        {
            // "Type your update here" is treated as blank; either case stores the comment "Project
            // Status Updated: " followed by the previous Global.projectComment.
            if (string.IsNullOrWhiteSpace(status_comment.Text) || status_comment.Text == "Type your update here")
            {
                status_comment.Text = "Project Status Updated: " + Global.projectComment;
            }
            galbero.Models.tblprojectupdate leadUp = new galbero.Models.tblprojectupdate
            {
                Id = Global.GlobalProjectID,
                Projectid = Global.projectID,
                Rating = Global.projectRating,

                Customer = Global.projectCustomer,
                Customercode = Global.operatorCode,
                Type = Global.projectType,
                Tg = Global.projectTG,
                Projectname = Global.projectName,
                Status = Global.projectStatus,
                Comment = status_comment.Text,
                Owner = Global.ProjectOwner,
                Completion=Global.projectCompletion,
                Scope=Global.projectScope,
                Ownerid = Global.ProjectOwnerID
            };
            // Global.projectComment is updated before the save, so later rating saves and the
            // "Latest" text use the new comment.
            Global.projectComment = status_comment.Text;
            status_comment.IsVisible = false;
            status_picker.IsVisible = false;
            // The timeline is reloaded only after the save finishes, so a newly saved record can
            // appear in the refreshed list.
            await AddItem(leadUp);
            await CRMRefreshItems(true, true);
        }

        private async System.Threading.Tasks.Task AddItem(galbero.Models.tblprojectupdate itemupdate)
        {

            // AddItem and AddCRMRequest each await one SaveTaskAsync call on their manager and add
            // no checks of their own.
            await projectUpdate.SaveTaskAsync(itemupdate);
        }
    }
}
