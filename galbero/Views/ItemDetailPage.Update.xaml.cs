/*
 * Runs the lead detail page's accept and update buttons. Both handlers first send logged-out users
 * to LogInPage. OnUpdateRequest accepts an unaccepted lead through CreditDeduct and NewAssignment;
 * once the lead is accepted, it and OnJustUpdateRequest save an edited status and comment through
 * ExistingDataUpdate. Button texts and the visibility of status_comment act as the page's mode:
 * the first press reveals the editors and the second press submits. Lead data and outcome flags
 * are shared through static Global fields, and the Global refresh flags tell other pages to reload
 * after a change.
 */
using System;
using Xamarin.Forms;

using galbero.Services;
using System.Net.Http;
using System.Net.NetworkInformation;
using galbero.Interface;
using System.Threading.Tasks;
using Plugin.Connectivity;
using Newtonsoft.Json;
using galbero.Models;

namespace galbero.Views
{
    public partial class ItemDetailPage : ContentPage
    {
        public async void OnUpdateRequest(Object sender, EventArgs e)
        {
            if (!App.IsUserLoggedIn)
            {
                DependencyService.Get<Interface.Toast>().Show("You need to login first to accept any lead");

                await Navigation.PushModalAsync(new LogInPage());
                return;
            }

            // NewAssignment sets this exact text after a successful accept, so from then on the
            // same button dials Global.callingnumber instead of updating.
            if (ButtonAcceptUpdate.Text == "Call Now")
            {
                try
                {
                    // Any exception from opening the tel: URI is swallowed, and the method returns
                    // either way.
                    Device.OpenUri(new Uri(String.Format("tel:{0}", Global.callingnumber)));
                }
                catch
                {

                }

                return;
            }


            // Global.leadauthorised stays false until NewAssignment finishes; it is set true on
            // its last lines.
            if (!Global.leadauthorised)
            {
                lead_email.IsVisible = false;
                lead_contact.IsVisible = false;
                contact_message.IsVisible = false;

                // The contact fields were hidden just above, and the branch below decides from
                // Global.creditcehcksuccess whether accepting may go on.
                CreditDeduct();

                ButtonAcceptUpdate.BackgroundColor = Color.BlueViolet;
                ButtonEmail.BackgroundColor = Color.BlueViolet;

                // On a failed credit check the buy-credit button is shown and both buttons turn
                // red, while the contact details stay hidden.
                if (!Global.creditcehcksuccess) //if credit check fail
                {
                    await DisplayAlert("Almost there!", "We're sorry, you don't have enough credit to accept this lead.", "Got it");
                    ButtonBuyCredit.IsVisible = true;

                    ButtonAcceptUpdate.BackgroundColor = Color.Red;
                    ButtonEmail.BackgroundColor = Color.Red;

                    lead_email.IsVisible = false;
                    lead_contact.IsVisible = false;
                    contact_message.IsVisible = false;

                    return;
                }

                ButtonAcceptUpdate.BackgroundColor = Color.BlueViolet;
                ButtonEmail.BackgroundColor = Color.BlueViolet;

                ButtonBuyCredit.IsVisible = false;

                // If NewAssignment throws, for example from a failed AddItem save, the method
                // returns here, so the refresh flags are not set and the contact fields stay
                // hidden.
                try
                {
                    await NewAssignment();
                }
                catch (Exception)
                {
                    await DisplayAlert("Error", "We couldn't accept this lead. Please try again.", "OK");
                    return;
                }

                Global.allLeadRefreshNeededIndex = true;
                Global.myLeadRefreshNeededIndex = true;
                Global.UserRefreshNeededIndex = true;

                lead_email.IsVisible = true;
                lead_contact.IsVisible = true;
                contact_message.IsVisible = true;
                lblTop.Text = "Awesome! Press Back Button to accept more or go to My Leads";

                credit_status.Text = Global.credit_status;

            }
            else
            {
                // This is the two-press flow. The first press only reveals the picker and comment
                // box and relabels the button. The second press submits, and ExistingDataUpdate
                // hides the editors again, so a later press starts over.
                if (!status_comment.IsVisible)
                {
                    status_comment.IsVisible = true;
                    status_picker.IsVisible = true;

                    ButtonEmail.IsVisible = false;

                    ButtonAcceptUpdate.Text = "Update Now";

                    return;
                }

                ButtonEmail.IsVisible = true;
                DependencyService.Get<Interface.Toast>().Show("Updating your lead..");
                // ExistingDataUpdate is async void, so the lines below run as soon as it reaches
                // its first incomplete await, while its save may still be running.
                ExistingDataUpdate();
                performCRMRequest();

                Global.allLeadRefreshNeededIndex = true;
                Global.myLeadRefreshNeededIndex = true;
                Global.UserRefreshNeededIndex = true;


                lead_email.IsVisible = true;
                lead_contact.IsVisible = true;
                contact_message.IsVisible = true;
                credit_status.Text = Global.credit_status;

                ButtonAcceptUpdate.Text = "Update";
            }

        }


        /// <summary>
        /// Uses the same reveal-then-submit flow on ButtonJustUpdate. The first press hides
        /// ButtonAcceptUpdate so that only one submit button is shown.
        /// </summary>
        public async void OnJustUpdateRequest(Object sender, EventArgs e)
        {
            if (!App.IsUserLoggedIn)
            {
                DependencyService.Get<Interface.Toast>().Show("You need to login first to accept any lead");

                await Navigation.PushModalAsync(new LogInPage());
                return;
            }

            if (!status_comment.IsVisible)
            {
                status_comment.IsVisible = true;
                status_picker.IsVisible = true;

                ButtonEmail.IsVisible = false;

                ButtonJustUpdate.Text = "Update Now";

                ButtonAcceptUpdate.IsVisible = false;

                return;
            }

            ButtonAcceptUpdate.IsVisible = true;

            // Sets the labels after a submit. An accepted lead keeps only ButtonAcceptUpdate, as
            // "Update Now". Otherwise both buttons are shown and labelled "Update".
            if (Global.leadauthorised)
            {
                ButtonAcceptUpdate.Text = "Update Now";

                ButtonJustUpdate.IsVisible = false;
                ButtonAcceptUpdate.IsVisible = true;
            }
            else
            {
                ButtonAcceptUpdate.Text = "Update";
                ButtonJustUpdate.Text = "Update";

                ButtonJustUpdate.IsVisible = true;
                ButtonAcceptUpdate.IsVisible = true;
            }

            DependencyService.Get<Interface.Toast>().Show("Updating your data..");

            ExistingDataUpdate();
            performCRMRequest();

            Global.allLeadRefreshNeededIndex = true;
            Global.myLeadRefreshNeededIndex = true;
            Global.UserRefreshNeededIndex = true;

        }
        public async void ExistingDataUpdate()
        {
            // SelectedIndex is -1 when nothing is picked, and the status then stays at
            // Global.credit_status. With index 2, ItemsSource[2] becomes the status in both the
            // label and Global. The cast throws if that item is not a string.
            if (status_picker.SelectedIndex >= 0)
            {
                credit_status.Text = (string)status_picker.ItemsSource[status_picker.SelectedIndex];
                Global.credit_status = credit_status.Text;
            }
            else
            {
                credit_status.Text = Global.credit_status;
            }

            // A blank comment, or the literal placeholder "Comment", counts as no edit, and the
            // stored Global.long_comment is kept.
            if (String.IsNullOrWhiteSpace(status_comment.Text) || status_comment.Text == "Comment")
            {
                status_comment.Text = Global.long_comment;
            }

            // Id is set to Global.GlobalLeadID so the save addresses the current lead. Totalassign
            // is sent as 0 here, unlike in NewAssignment.
            var newItem = new tblReferrals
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
                Long_comment = status_comment.Text,

                Heading = Global.heading,
                Assignedto = Global.assignedto,
                IsDuplicate = Global.isDuplicate,
                Totalassign = 0


            };

            // Hiding the editors before saving returns both handlers to their reveal stage on the
            // next press.
            status_comment.IsVisible = false;
            status_picker.IsVisible = false;

            await AddItem(newItem);
            // Runs only after AddItem has completed, so the refresh follows the save.
            await CRMRefreshItems(true, true);
        }

        /// <summary>
        /// Saves two records in order. The first is the current lead, with the user appended to
        /// Assignedto, Totalassign raised and status "Confirmed". The second leaves Id unset, is
        /// assigned only to this user and is marked IsDuplicate "yes". The page is switched to
        /// accepted mode only after both saves succeed.
        /// </summary>
        public async Task NewAssignment()
        {
            // Raised before the record is built, so a count of 2 is sent as Totalassign 3.
            Global.totalassign = Global.totalassign + 1;

            // Assignedto gains "; " plus the user's id, so "u1" with UserID "u2" becomes "u1; u2".
            var newitem = new tblReferrals
            {
                Id = Global.GlobalLeadID,
                Agent_name = agent_name.Text,
                Rating = Global.Rating,
                Sourcename = Global.leadSourceName,
                UserCountry = Global.leadCountry,

                Lead_name = Global.lead_name,
                Lead_email = Global.lead_email,
                Lead_contact = Global.lead_contact,

                Postcode = Global.postcode,
                City = Global.city,

                Service_category = Global.service_category,
                Service_subcategory = Global.service_subcategory,

                Credit_status = "Confirmed",
                Long_comment = Global.long_comment,

                Heading = Global.heading,
                Assignedto = Global.assignedto + "; " + Global.UserID,
                IsDuplicate = "no",
                Totalassign = Global.totalassign
            };

            await AddItem(newitem);


            ButtonEmail.IsVisible = true;

            // The status comes from the picker if something is chosen, else "New Fresh Lead".
            // Unlike in ExistingDataUpdate, this value is not written back to
            // Global.credit_status.
            if (status_picker.SelectedIndex >= 0)
            {
                credit_status.Text = (string)status_picker.ItemsSource[status_picker.SelectedIndex];
            }
            else
            {
                credit_status.Text = "New Fresh Lead";
            }



            var newitem2 = new tblReferrals
            {
                Agent_name = agent_name.Text,
                Rating = Global.Rating,
                Sourcename = Global.leadSourceName,
                UserCountry = Global.leadCountry,

                Lead_name = Global.lead_name,
                Lead_email = Global.lead_email,
                Lead_contact = Global.lead_contact,

                Postcode = Global.postcode,
                City = Global.city,

                Service_category = Global.service_category,
                Service_subcategory = Global.service_subcategory,

                Credit_status = credit_status.Text,
                Long_comment = Global.long_comment,

                Heading = Global.heading,
                Assignedto = Global.UserID,
                IsDuplicate = "yes",
                Totalassign = 0
            };
            DependencyService.Get<Interface.Toast>().Show("Updating your new property...");
            await AddItem(newitem2);

            // Tests Global.credit_status, not the status just chosen above. Lowercasing makes the
            // substring match ignore case, so "Payment Pending" matches.
            if (Global.credit_status.ToLower().IndexOf("pending") >= 0)
            {
                performSupportRequest();
            }

            // With leadauthorised true and the text set to "Call Now", the next OnUpdateRequest
            // press dials instead of accepting again. contact_message is given the contact number
            // as well.
            Global.leadauthorised = true;
            lead_name.Text = Global.lead_name;
            lead_email.Text = Global.lead_email;
            lead_contact.Text = Global.lead_contact;
            contact_message.Text = Global.lead_contact;
            ButtonJustUpdate.IsVisible = false;
            ButtonAcceptUpdate.Text = "Call Now";

            DependencyService.Get<Interface.Toast>().Show("Awesome! Press Back Button to accept more");
        }

        /// <summary>
        /// Exceptions from manager.SaveTaskAsync pass through unchanged to the awaiting caller,
        /// which is how OnUpdateRequest's catch learns of a failed save.
        /// </summary>
        async Task AddItem(tblReferrals itemupdate)
        {
            await manager.SaveTaskAsync(itemupdate);
        }
        /// <summary>
        /// Follows the same pattern as AddItem, but saves an Agent_azure record through
        /// deductionManager.
        /// </summary>
        async Task DeductCredit(Agent_azure itemupdate)
        {
            await deductionManager.SaveTaskAsync(itemupdate);
        }

    }
}
