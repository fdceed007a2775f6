/*
 * Shows one property or support request whose data comes from static Global fields. The page lets
 * the user accept or update the request, rate it, reach the lead by SMS, phone or email, and open
 * the quote or invoice page. The parameterless constructor copies the Global lead fields into
 * labels and chooses which controls are visible from Global.leadauthorised and
 * Global.LeadSearchString. OnAppearing then loads the timeline through CRMRefreshItems and
 * reapplies the myreferrals layout, so that layout wins over what the refresh set. Rating taps
 * send a rebuilt tblReferrals record through UpdateRating, and CreditDeduct charges the agent's
 * credit by tier before the agent record is rebuilt.
 */
using System;
using System.Threading.Tasks;
using galbero.Models;
using galbero.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace galbero.Views
{
    public partial class ItemDetailPage : ContentPage
    {
        /// <summary>
        /// Each manager is taken from its type's DefaultManager. Only the parameterless constructor
        /// sets all four; the tblReferrals constructor sets only crmManager, so the other three
        /// stay null on that path.
        /// </summary>
        tblReferralsManager manager;
        Agent_azureManager deductionManager;
        tblsupportrequestManager supportManager;
        tblUpdateManager crmManager;

        /// <summary>
        /// The tblReferrals argument is not read. Only crmManager is set here, and none of the
        /// Global-to-label copying in the other constructor runs.
        /// </summary>
        public ItemDetailPage(tblReferrals viewModel)
        {
            InitializeComponent();
            crmManager = tblUpdateManager.DefaultManager;
        }

        public ItemDetailPage()
        {
            InitializeComponent();
            manager = tblReferralsManager.DefaultManager;
            deductionManager = Agent_azureManager.DefaultManager;
            supportManager = tblsupportrequestManager.DefaultManager;
            crmManager = tblUpdateManager.DefaultManager;

            // Mainbody stays disabled while the controls are being configured and is enabled again
            // as the constructor's last step.
            Mainbody.IsEnabled = false;
            ButtonBuyCredit.IsVisible = false;
            // In myreferrals mode this hides the accept button, the status inputs and the
            // timeline. The block after the leadauthorised branch then shows the button and the
            // comment box again, so for that mode the later block decides the final state.
            if (Global.LeadSearchString == "myreferrals")
            {
                ButtonAcceptUpdate.IsEnabled = false;
                ButtonAcceptUpdate.Text = "OK";
                ButtonAcceptUpdate.IsVisible = false;
                status_picker.IsVisible = false;
                status_comment.IsVisible = false;
                timelineListView.IsVisible = false;
            }
            else
            {
                ButtonAcceptUpdate.IsEnabled = true;
                ButtonAcceptUpdate.IsVisible = true;
            }
            agent_name.Text = Global.agent_name;
            lead_name.Text = Global.lead_name;
            lead_email.Text = Global.lead_email;
            lead_contact.Text = Global.lead_contact;
            // contact_message shows the lead's contact number, the same value as lead_contact.
            contact_message.Text = Global.lead_contact;
            lead_postcode.Text = Global.postcode;
            lead_postcode1.Text = Global.postcode;
            service_cat.Text = Global.service_category;
            credit_status.Text = Global.credit_status;
            long_comment.Text = Global.long_comment;
            assignedto.Text = Global.assignedto;
            createdAt.Text = Global.createdAt;
            // These are the default SMS and email texts and targets that BtnSend_Click,
            // BtnCall_Click and BtnEmail_Click read later. The mail body starts empty.
            Global.messagebody = "Hello from " + Global.UserName;
            Global.mailbody = "";
            Global.mailsubject = "Hello from " + Global.UserName;
            Global.callingnumber = Global.lead_contact;
            Global.messagingemail = Global.lead_email;
            alldetails.Text = "";
            // The "Operator" line shows Global.postcode, not a separate operator field.
            alldetails.Text += "Operator: " + Global.postcode + "\n";
            alldetails.Text += "City: " + Global.city + "\n";
            alldetails.Text += "Support Request :\n" + Global.long_comment + "\n\n";
            // An accepted request shows the lead's contact details. Otherwise the name becomes a
            // prompt and the contact fields are set to a single space, so the labels stay visible
            // but show nothing.
            if (Global.leadauthorised)
            {
                ButtonAcceptUpdate.Text = "Update";
                ButtonEmail.IsVisible = true;
                lead_name.Text = Global.lead_name;
                lead_email.IsVisible = true;
                lead_contact.IsVisible = true;
                contact_message.IsVisible = true;
            }
            else
            {
                ButtonAcceptUpdate.Text = "Accept Support Request";
                ButtonEmail.IsVisible = false;
                lead_name.Text = "Accept request to view details";
                lead_contact.Text = " ";
                contact_message.Text = " ";
                lead_email.Text = " ";
                status_picker.IsVisible = false;
                status_comment.IsVisible = false;
                lead_email.IsVisible = true;
                lead_contact.IsVisible = true;
                contact_message.IsVisible = true;
            }
            // This runs after the leadauthorised branch, so in myreferrals mode it overrides the
            // button text, the email button and the comment box whatever the authorisation state.
            // The status picker stays hidden until OnAppearing shows it.
            if (Global.LeadSearchString == "myreferrals")
            {
                ButtonAcceptUpdate.IsEnabled = true;
                ButtonAcceptUpdate.IsVisible = true;
                ButtonAcceptUpdate.Text = "Update";
                ButtonEmail.IsVisible = true;
                status_comment.IsVisible = true;
                status_picker.IsVisible = false;
            }
            Mainbody.IsEnabled = true;
        }

        /// <summary>
        /// This runs on every appearance, so the timeline is fetched again each time the page comes
        /// back into view. The myreferrals settings are applied after the awaited refresh, so they
        /// override the rating controls the refresh made visible.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await CRMRefreshItems(true, true);

            if (Global.LeadSearchString == "myreferrals")
            {
                ButtonAcceptUpdate.IsEnabled = true;
                ButtonAcceptUpdate.Text = "Update";
                ButtonEmail.IsVisible = true;
                status_comment.IsVisible = true;
                status_picker.IsVisible = true;
                lblRating.IsVisible = false;
                StackRating.IsVisible = false;
            }
        }

        /// <summary>
        /// First the rating controls and the detail fields are arranged according to the
        /// authorisation state, then the timeline is loaded. Example: Global.Rating "3" gives
        /// "starsel1" on the first three stars and "star" on the last two. Any value other than "1"
        /// to "5", including "0" or null, leaves all five as "star". Only "0" shows the "Rate this
        /// request" prompt.
        /// </summary>
        async Task CRMRefreshItems(bool showActivityIndicator, bool syncItems)
        {
            if (!Global.leadauthorised)
            {
                lblRating.IsVisible = false;
                StackRating.IsVisible = false;
                ButtonJustUpdate.IsVisible = true;
                credit_status.IsVisible = true;
                long_comment.IsVisible = true;
                img_credit_status.IsVisible = true;
                img_long_comment.IsVisible = true;
                // The two writes leave the timeline visible, and the load below then settles its
                // visibility from Global.CRMEntryCount.
                timelineListView.IsVisible = false;
                timelineListView.IsVisible = true;
            }
            else
            {
                lblRating.IsVisible = true;
                StackRating.IsVisible = true;
                ButtonJustUpdate.IsVisible = false;
                if (Global.Rating == "0")
                {
                    lblRating.Text = "Rate this request";
                    lblRating.IsVisible = true;
                }
                else
                {
                    lblRating.Text = "";
                }
                if (Global.Rating == "5")
                {
                    r1star.Source = "starsel1";
                    r2star.Source = "starsel1";
                    r3star.Source = "starsel1";
                    r4star.Source = "starsel1";
                    r5star.Source = "starsel1";
                }
                else if (Global.Rating == "4")
                {
                    r1star.Source = "starsel1";
                    r2star.Source = "starsel1";
                    r3star.Source = "starsel1";
                    r4star.Source = "starsel1";
                    r5star.Source = "star";
                }
                else if (Global.Rating == "3")
                {
                    r1star.Source = "starsel1";
                    r2star.Source = "starsel1";
                    r3star.Source = "starsel1";
                    r4star.Source = "star";
                    r5star.Source = "star";
                }
                else if (Global.Rating == "2")
                {
                    r1star.Source = "starsel1";
                    r2star.Source = "starsel1";
                    r3star.Source = "star";
                    r4star.Source = "star";
                    r5star.Source = "star";
                }
                else if (Global.Rating == "1")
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
            }
            // The load runs inside an ActivityIndicatorScope over syncIndicator, passing
            // showActivityIndicator, and the scope is disposed when the block ends, even if the
            // fetch throws.
            using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                timelineListView.ItemsSource = await crmManager.GetTodoItemsAsync(syncItems);
                // After the load, these four controls are hidden in both branches, including the
                // ones the unauthorised branch just made visible.
                credit_status.IsVisible = false;
                long_comment.IsVisible = false;
                img_credit_status.IsVisible = false;
                img_long_comment.IsVisible = false;
                // Global.CRMEntryCount is read here, not computed from the fetched list. The
                // height leaves two extra rows; for example, 3 entries with RowHeight 60 gives (3
                // + 2) * 60 = 300.
                if (Global.CRMEntryCount > 0)
                {
                    timelineListView.IsVisible = true;
                    timelineListView.HeightRequest = (Global.CRMEntryCount + 2) * timelineListView.RowHeight;
                }
                else
                {
                    timelineListView.IsVisible = false;
                }
            }
        }

        void timelineListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Clearing the selection removes the highlight and lets the same row raise ItemTapped
            // again.
            timelineListView.SelectedItem = null;
        }

        async void OnInvoiceRequest(object sender, EventArgs e)
        {
            // Global.IsInvoice is set before the authorisation check, so it keeps the new value
            // even when the alert stops navigation. The modal page opens only for an accepted
            // request.
            Global.IsInvoice = true;
            if (!Global.leadauthorised)
            {
                await DisplayAlert("Almost there!", "Please accept the property request to send a quote or invoice", "Got it!");
                return;
            }
            await Navigation.PushModalAsync(new pdf.MainPage());
        }

        async void OnQuoteRequest(object sender, EventArgs e)
        {
            // This is the same flow as OnInvoiceRequest, with Global.IsInvoice set to false to
            // select a quote.
            Global.IsInvoice = false;
            if (!Global.leadauthorised)
            {
                await DisplayAlert("Almost there!", "Please accept the property request to send a quote or invoice", "Got it!");
                return;
            }
            await Navigation.PushModalAsync(new pdf.MainPage());
        }


        void btnPreviousClick(System.Object sender, System.EventArgs e)
        {
            // The previous and next buttons only show a toast; they do not move between requests.
            DependencyService.Get<galbero.Interface.Toast>().Show("Please tap any command button");
        }
        void btnNextClick(System.Object sender, System.EventArgs e)
        {
            DependencyService.Get<galbero.Interface.Toast>().Show("Please tap any command button");
        }
        void EditorCommentFocused(System.Object sender, System.EventArgs e)
        {
            // Focusing the editor clears its text, which drops anything typed before the focus
            // moved away.
            status_comment.Text = "";
        }
        void BtnSend_Click(object sender, EventArgs e)
        {
            // DisplayAlert is not awaited here, so the method returns while the alert is still
            // open.
            if (!Global.leadauthorised)
            {
                DisplayAlert("Almost there!", "Please accept the property to call or send message", "Got it!");
                return;
            }
            // iOS joins the body with "&" and Android with "?". On any other platform nothing is
            // opened.
            if (Device.RuntimePlatform == Device.iOS)
            {
                Device.OpenUri(
                     new Uri(String.Format("sms:{0}&body={1}", Global.callingnumber, Global.messagebody)));
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                Device.OpenUri(
                     new Uri(String.Format("sms:{0}?body={1}", Global.callingnumber, Global.messagebody)));
            }
        }
        void BtnCall_Click(object sender, EventArgs e)
        {
            if (!Global.leadauthorised)
            {
                DisplayAlert("Almost there!", "Please accept the property to call or send message", "Got it!");
                return;
            }
            // An empty or null number ends the tap silently, with no message.
            if (String.IsNullOrEmpty(Global.callingnumber))
            {
                return;
            }
            Device.OpenUri(
                 new Uri(String.Format("tel:{0}", Global.callingnumber)));
        }
        void BtnEmail_Click(object sender, EventArgs e)
        {
            if (!Global.leadauthorised)
            {
                DisplayAlert("Almost there!", "Please accept the property to call or send message", "Got it!");
                return;
            }
            // Any exception from building the Uri or opening it is swallowed, so a failure leaves
            // the user with no feedback.
            try
            {
                Device.OpenUri(
                     new Uri(String.Format("mailto:{0}?subject={1}&body={2}", Global.messagingemail, Global.mailsubject, Global.mailbody)));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Each star button sets the five images in the same pattern CRMRefreshItems uses, stores
        /// the rating as a string in Global.Rating, and calls UpdateRating.
        /// </summary>
        void Btn5star_Click(object sender, EventArgs e)
        {
            r1star.Source = "starsel1";
            r2star.Source = "starsel1";
            r3star.Source = "starsel1";
            r4star.Source = "starsel1";
            r5star.Source = "starsel1";
            Global.Rating = "5";
            UpdateRating();
        }
        void Btn4star_Click(object sender, EventArgs e)
        {
            r1star.Source = "starsel1";
            r2star.Source = "starsel1";
            r3star.Source = "starsel1";
            r4star.Source = "starsel1";
            r5star.Source = "star";
            Global.Rating = "4";
            UpdateRating();
        }
        void Btn3star_Click(object sender, EventArgs e)
        {
            r1star.Source = "starsel1";
            r2star.Source = "starsel1";
            r3star.Source = "starsel1";
            r4star.Source = "star";
            r5star.Source = "star";
            Global.Rating = "3";
            UpdateRating();
        }
        void Btn2star_Click(object sender, EventArgs e)
        {
            r1star.Source = "starsel1";
            r2star.Source = "starsel1";
            r3star.Source = "star";
            r4star.Source = "star";
            r5star.Source = "star";
            Global.Rating = "2";
            UpdateRating();
        }
        void Btn1star_Click(object sender, EventArgs e)
        {
            r1star.Source = "starsel1";
            r2star.Source = "star";
            r3star.Source = "star";
            r4star.Source = "star";
            r5star.Source = "star";
            Global.Rating = "1";
            UpdateRating();
        }
        /// <summary>
        /// Builds a complete tblReferrals from Global values and the current labels, then passes it
        /// to AddItem. Long_comment falls back to Global.long_comment when the comment editor is
        /// blank or whitespace, and IsDuplicate is always "yes". The toast and label change happen
        /// before the awaited save, so they appear whatever the save's outcome. Because the method
        /// is async void, callers cannot await it or see its exceptions.
        /// </summary>
        public async void UpdateRating()
        {
            var itemupdate = new tblReferrals
            {
                Id = Global.GlobalLeadID,
                Agent_name = agent_name.Text,
                Sourcename = Global.leadSourceName,
                UserCountry = Global.leadCountry,
                Rating = Global.Rating,
                Lead_name = Global.lead_name,
                Lead_email = Global.lead_email,
                Lead_contact = Global.lead_contact,
                Postcode = Global.postcode,
                City = Global.city,
                Service_category = Global.service_category,
                Service_subcategory = Global.service_subcategory,
                Credit_status = credit_status.Text,
                Long_comment = String.IsNullOrWhiteSpace(status_comment.Text) ? Global.long_comment : status_comment.Text,
                Heading = Global.heading,
                Assignedto = assignedto.Text,
                IsDuplicate = "yes",
                Totalassign = Global.totalassign
            };
            DependencyService.Get<galbero.Interface.Toast>().Show("Your rating updated");
            lblRating.Text = "Your rating";
            await AddItem(itemupdate);
        }
        void StatusPickStateChanged(object sender, EventArgs e)
        {

        }

        void OnBuyRequest(System.Object sender, System.EventArgs e)
        {
            DependencyService.Get<galbero.Interface.Toast>().Show("Taking you to the Secure Payment Gateway!");
            // The case-sensitive substring test sends any tier containing "Pay" to the first
            // payment page; every other tier goes to the second.
            if (Global.CompanyTier.IndexOf("Pay") >= 0)
            {
                Device.OpenUri(new Uri("https://payment.example/"));
            }
            else
            {
                Device.OpenUri(new Uri("https://payasyougo-payment.example/"));
            }
        }
        /// <summary>
        /// Builds a plain-text summary of the lead from Global fields and opens a mail draft
        /// addressed to Global.UserID, the same value used as the agent email elsewhere. The
        /// subject is "Helpdesk new problem - " followed by the lead name. Failures are swallowed,
        /// as in BtnEmail_Click.
        /// </summary>
        void OnEMailRequest(object sender, EventArgs e)
        {
            if (!Global.leadauthorised)
            {
                DisplayAlert("Almost there!", "Please accept the property request to send as Email", "Got it!");
                return;
            }
            string emailbody = "";
            emailbody = "Hi,\n\n";
            emailbody = emailbody + "Please find below property details:\n";

            emailbody = emailbody + "\n\n\nName :  " + Global.lead_name;
            emailbody = emailbody + "\n\nEmail :   " + Global.lead_email;
            emailbody = emailbody + "\n\nPhone :  " + Global.lead_contact;
            emailbody = emailbody + "\n\nCity :  " + Global.city;
            emailbody = emailbody + "\n\nPost Code :  " + Global.postcode;
            emailbody = emailbody + "\n\nProperty Source Name :  " + Global.leadSourceName;
            emailbody = emailbody + "\n\nProperty Source Contact :  " + Global.agent_name;
            emailbody = emailbody + "\n\nDate Submitted :  " + Global.createdAt;
            emailbody = emailbody + "\n\nCurrent Status :  " + Global.credit_status;
            emailbody = emailbody + "\n\nComment :  " + Global.long_comment;
            emailbody = emailbody + "\n\n\nThank you!";
            emailbody = emailbody + "\n\nTeam Helpdesk";

            try
            {
                Device.OpenUri(
               new Uri(String.Format("mailto:{0}?subject={1}&body={2}", Global.UserID, "Helpdesk new problem - " + Global.lead_name, emailbody)));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Picks the price from the tier: a tier containing "Gold" is checked first, then
        /// "Platinum", and any other tier uses the pay-per-lead price. An unparsable price falls
        /// back to 5, because TryParse leaves 0 on failure. Example: tier "Gold", leadpricegold
        /// "12" and credit "30" give a credit of "18", LeadTotal one higher, a success flag of true
        /// and a call to performDeductAction. With credit "3" and a price of 5, only the flag
        /// changes, to false.
        /// </summary>
        public void CreditDeduct()
        {
            int deductAmount = 5;
            if (String.IsNullOrWhiteSpace(Global.CompanyTier))
            {
                // A blank tier is written back to Global as "none". That tier falls through to the
                // pay-per-lead price.
                Global.CompanyTier = "none";
            }
            if (Global.CompanyTier.IndexOf("Gold") >= 0)
            {
                if (!Int32.TryParse(Global.leadpricegold, out deductAmount))
                {
                    deductAmount = 5;
                }
            }
            else
            if (Global.CompanyTier.IndexOf("Platinum") >= 0)
            {
                if (!Int32.TryParse(Global.leadpriceplatinum, out deductAmount))
                {
                    deductAmount = 5;
                }
            }
            else
            if (!Int32.TryParse(Global.leadpricepayperlead, out deductAmount))
            {
                deductAmount = 5;
            }

            int Agent_credit_total;
            // Unparsable credit counts as 0, so any positive price fails the check below.
            if (!int.TryParse(Global.Agent_credit_total, out Agent_credit_total))
            {
                Agent_credit_total = 0;
            }
            int iLeadTotal;
            if (!int.TryParse(Global.LeadTotal, out iLeadTotal))
            {
                iLeadTotal = 0;
            }

            // Spending the credit down to exactly zero is allowed.
            if (((Agent_credit_total - deductAmount) >= 0))
            {
                Global.Agent_credit_total = (Agent_credit_total - deductAmount).ToString();
                Global.LeadTotal = (iLeadTotal + 1).ToString();
                Global.creditcehcksuccess = true;
                // performDeductAction is async void and is not awaited, so CreditDeduct returns
                // before the agent record is sent.
                performDeductAction();
            }
            else
            {
                Global.creditcehcksuccess = false;
            }
        }
        async void performSupportRequest()
        {
            // Body carries the lead ID and Body1 the agent name. The heading includes
            // Global.refervalue, and every new request starts with status "New".
            var supportitemnote = new tblsupportrequest
            {
                Requester = Global.UserID,
                Heading = "Add Credit to Referral " + Global.refervalue,
                Body = Global.GlobalLeadID,
                Body1 = agent_name.Text,
                Status = "New"

            };
            await AddsupportRequest(supportitemnote);
        }
        async Task AddsupportRequest(tblsupportrequest itemupdate)
        {
            await supportManager.SaveTaskAsync(itemupdate);
        }
        async void performFirstCRMRequest()
        {
            // The description is DateTime.Today formatted with the current culture, so it includes
            // a midnight time part.
            var itemcrm = new tblCRM
            {
                LEADID = Global.GlobalLeadID,
                ActionType = "Property Request Accepted",
                Description = "Property accepted on " + DateTime.Today,
                Status = Global.credit_status
            };
            await AddCRMRequest(itemcrm);
        }
        async void performCRMRequest()
        {
            // A blank comment becomes an empty string. The next check clears any comment that
            // contains "comment" in any letter case, so text like that is never stored.
            if (String.IsNullOrWhiteSpace(status_comment.Text))
            {
                status_comment.Text = "";
            }
            if (status_comment.Text.ToLower().IndexOf("comment") >= 0)
            {
                status_comment.Text = "";
            }
            // ActionType comes from the credit_status label, and the Status field holds the user
            // name rather than a status.
            var itemcrm = new tblCRM
            {
                LEADID = Global.GlobalLeadID,
                ActionType = credit_status.Text,
                Description = status_comment.Text,
                Status = Global.UserName
            };
            await AddCRMRequest(itemcrm);
        }
        async Task AddCRMRequest(tblCRM itemupdate)
        {
            await crmManager.SaveTaskAsync(itemupdate);
        }
        /// <summary>
        /// Rebuilds the whole agent record from Global profile fields, using the Agent_credit_total
        /// and LeadTotal values that CreditDeduct has just updated, and passes it to DeductCredit.
        /// </summary>
        async void performDeductAction()
        {
            var itemcrm = new Agent_azure
            {
                Id = Global.MainID,
                Agent_credit_total = Global.Agent_credit_total,
                Agent_name = Global.UserName,
                ReferBy = Global.UserReferBy,
                Agent_email = Global.UserID,
                Passcode = Global.UserPassword,
                Agent_contact = Global.UserContact,
                Agent_postcode = Global.UserPostCode,
                Agent_city = Global.UserCity,
                ISBusiness = Global.IsBusiness,
                COMPANYName = Global.CompanyName,
                Businesscat1 = Global.Businesscat1,
                OperatingArea = Global.operatingArea,
                Agent_credit_pending = Global.Agent_credit_pending,
                REFERTotal = Global.ReferTotal,
                COMPANYStatus = Global.CompanyStatus,
                COMPANYTier = Global.CompanyTier,
                Businesscat2 = Global.Businesscat2,
                Businesscat3 = Global.Businesscat3,
                LEADTotal = Global.LeadTotal,
                AboutYou = Global.aboutYou,
                IsHiring = Global.isHiring,
                IsJobSeeking = Global.isJobSeeking,
                JobSeekingOptions = Global.jobSeekingOptions,
                SkillSet = Global.skillSet,
                Accountname = Global.accountName,
                Accountno = Global.accountNumber,
                Accountbsb = Global.accountBSB
            };
            await DeductCredit(itemcrm);
        }
    }
}
