/*
 * Code-behind for the new sprint card page. Category chips choose a service category and show that
 * category's row of sub-category chips, and the city combo box sets the operator name and code.
 * OnAdd then builds a referral record from these choices, the editor text and the user details
 * held on Global. The handlers share choices only through static Global fields, so a chip or combo
 * handler must run before OnAdd for its value to count. After the save, a push message goes to the
 * user's skill set and the form returns to the category chips. A separate path raises the stored
 * referral total and pending credit and saves the agent record, and static helpers check post
 * codes and phone numbers by digit count.
 */
using System;
using Xamarin.Forms;
using galbero.Models;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Plugin.Connectivity;
using galbero.Interface;
using System.Linq;

namespace galbero.Leads
{
    public partial class NewSprint : ContentPage
    {

        /// <summary>
        /// Handles a tap on mchip1. It stores the chip's text as the chosen category, colours it
        /// DeepPink and the other listed category chips CadetBlue, and leaves chip10–chip14 as the
        /// only visible sub-category group. Each chip of the other groups is hidden here by name,
        /// so a sub-category chip added to the page must also be hidden in every handler for the
        /// other categories.
        /// </summary>
        public void mchip1c(object sender, EventArgs e)
        {
            SubCategoryChip.IsVisible = false;

            SubCategoryChip.IsVisible = true;
            lblSubCategory.Text = "Awesome! Select a service type now";
            // OnAdd copies this value into serviceNeeded.Text and the referral's Service_category,
            // and OnNameFocused reads it to decide whether to hide the chip panels.
            Global.service_category = mchip1.Text;
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.DeepPink;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;
            mchip8.BackgroundColor = Color.CadetBlue;
            mchip9.BackgroundColor = Color.CadetBlue;
            mchip10.BackgroundColor = Color.CadetBlue;
            mchip11.BackgroundColor = Color.CadetBlue;
            mchip12.BackgroundColor = Color.CadetBlue;





            chip00.IsVisible = false;
            chip01.IsVisible = false;
            chip02.IsVisible = false;

            chip10.IsVisible = true;
            chip11.IsVisible = true;
            chip12.IsVisible = true;
            chip13.IsVisible = true;
            chip14.IsVisible = true;

            chip20.IsVisible = false;
            chip21.IsVisible = false;
            chip22.IsVisible = false;

            chip30.IsVisible = false;
            chip31.IsVisible = false;
            chip32.IsVisible = false;
            chip33.IsVisible = false;
            chip34.IsVisible = false;
            chip35.IsVisible = false;
            chip36.IsVisible = false;
            chip37.IsVisible = false;
            chip38.IsVisible = false;
            chip39.IsVisible = false;
            chip310.IsVisible = false;

            chip40.IsVisible = false;
            chip41.IsVisible = false;
            chip42.IsVisible = false;

            chip50.IsVisible = false;
            chip51.IsVisible = false;
            chip52.IsVisible = false;
            chip53.IsVisible = false;
            chip54.IsVisible = false;

            chip60.IsVisible = false;
            chip61.IsVisible = false;
            chip62.IsVisible = false;

            chip70.IsVisible = false;
            chip71.IsVisible = false;
            chip72.IsVisible = false;

            chip80.IsVisible = false;
            chip81.IsVisible = false;
            chip82.IsVisible = false;
            chip83.IsVisible = false;
            chip84.IsVisible = false;
            chip85.IsVisible = false;
            chip86.IsVisible = false;

            chip90.IsVisible = false;
            chip91.IsVisible = false;

            chip100.IsVisible = false;
            chip101.IsVisible = false;
            chip102.IsVisible = false;
            chip103.IsVisible = false;

            chip110.IsVisible = false;
            chip111.IsVisible = false;
            chip112.IsVisible = false;
            chip113.IsVisible = false;

            chip120.IsVisible = false;





        }


        /// <summary>
        /// Works like mchip1c, but for mchip0: it highlights that chip and shows only the
        /// chip00–chip02 group.
        /// </summary>
        public void mchip0c(object sender, EventArgs e)
        {
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            lblSubCategory.Text = "Awesome! Select a service type now";
            Global.service_category = mchip0.Text;
            mchip0.BackgroundColor = Color.DeepPink;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;
            mchip8.BackgroundColor = Color.CadetBlue;
            mchip9.BackgroundColor = Color.CadetBlue;
            mchip10.BackgroundColor = Color.CadetBlue;
            mchip11.BackgroundColor = Color.CadetBlue;
            mchip12.BackgroundColor = Color.CadetBlue;



            chip00.IsVisible = true;
            chip01.IsVisible = true;
            chip02.IsVisible = true;

            chip10.IsVisible = false;
            chip11.IsVisible = false;
            chip12.IsVisible = false;
            chip13.IsVisible = false;
            chip14.IsVisible = false;

            chip20.IsVisible = false;
            chip21.IsVisible = false;
            chip22.IsVisible = false;

            chip30.IsVisible = false;
            chip31.IsVisible = false;
            chip32.IsVisible = false;
            chip33.IsVisible = false;
            chip34.IsVisible = false;
            chip35.IsVisible = false;
            chip36.IsVisible = false;
            chip37.IsVisible = false;
            chip38.IsVisible = false;
            chip39.IsVisible = false;
            chip310.IsVisible = false;

            chip40.IsVisible = false;
            chip41.IsVisible = false;
            chip42.IsVisible = false;

            chip50.IsVisible = false;
            chip51.IsVisible = false;
            chip52.IsVisible = false;
            chip53.IsVisible = false;
            chip54.IsVisible = false;

            chip60.IsVisible = false;
            chip61.IsVisible = false;
            chip62.IsVisible = false;

            chip70.IsVisible = false;
            chip71.IsVisible = false;
            chip72.IsVisible = false;

            chip80.IsVisible = false;
            chip81.IsVisible = false;
            chip82.IsVisible = false;
            chip83.IsVisible = false;
            chip84.IsVisible = false;
            chip85.IsVisible = false;
            chip86.IsVisible = false;

            chip90.IsVisible = false;
            chip91.IsVisible = false;

            chip100.IsVisible = false;
            chip101.IsVisible = false;
            chip102.IsVisible = false;
            chip103.IsVisible = false;

            chip110.IsVisible = false;
            chip111.IsVisible = false;
            chip112.IsVisible = false;
            chip113.IsVisible = false;

            chip120.IsVisible = false;

        }


        public void OnComboFocused(object sender, EventArgs e)
        {
            // Empties the combo box text on each focus, so the field starts blank for a new
            // choice.
            comboBox.Text = "";
        }
        public void ShowCombo(object sender, EventArgs e)
        {

        }

        public void CityComboValue(object sender, EventArgs e)
        {

            // The selected index is also used to look up Global.cityList, so the combo items and
            // cityList must be in the same order; otherwise the name and code come from different
            // cities.
            if (comboBox.SelectedIndex >= 0)
            {
                Global.operatorName = comboBox.SelectedValue.ToString();
                Global.operatorCode = Global.cityList.ElementAt(comboBox.SelectedIndex).Code.ToString();
            }
            else
            {
                // When nothing is selected, a fallback pair is stored. This keeps operatorCode
                // non-blank, so OnAdd's mandatory-field check passes after the combo is cleared.
                Global.operatorName = "Overall";
                Global.operatorCode = "global";
            }

        }



        void OnServiceTextChanged(object sender, EventArgs e)
        {

        }

        void ReadTextChanged(object sender, EventArgs e)
        {

        }

        public void EditorButtonClicked(object sender, EventArgs e)
        {
            leaddetails.Text = "";
        }

        public void OnPickerSelection(object sender, EventArgs e)
        {
            // Copies the picked item's text into serviceNeeded and into Global for later use.
            serviceNeeded.Text = (string)serviceNeeded1.ItemsSource[serviceNeeded1.SelectedIndex];
            Global.userserviceTypeselection = serviceNeeded.Text;
        }

        /// <summary>
        /// An empty value passes only when IsRequired is false. A non-empty value passes when it has
        /// at least 3 digits, counted after non-digits are stripped.
        /// </summary>
        public static bool ValidatePostCode(string phone, bool IsRequired)
        {
            if (String.IsNullOrEmpty(phone) && (!IsRequired))
                return true;
            else if (String.IsNullOrEmpty(phone) && IsRequired)
                return false;
            // Example: " 2 000" strips to "2000", which has 4 digits and passes; "A1" strips to
            // "1" and fails. For a non-empty value both branches below give the same result, so
            // IsRequired only matters for empty input.
            var justNumbers = RemoveNonNumeric(phone);
            if (IsRequired)
            {
                if (justNumbers.Length >= 3)
                {
                    return true;
                }
                else
                {


                    return false;
                }


            }

            return justNumbers.Length >= 3;
        }

        /// <summary>
        /// Has the same shape as ValidatePostCode with a threshold of 8 digits. Empty input passes
        /// only when not required. Example: "(02) 1234-567" strips to "021234567", which has 9
        /// digits and passes.
        /// </summary>
        public static bool ValidatePhoneNumber(string phone, bool IsRequired)
        {
            if (String.IsNullOrEmpty(phone) && (!IsRequired))
                return true;
            else if (String.IsNullOrEmpty(phone) && IsRequired)
                return false;

            var justNumbers = RemoveNonNumeric(phone);

            if (IsRequired)
            {
                if (justNumbers.Length >= 8)
                {
                    return true;
                }
                else
                {
                    

                    return false;
                }


            }

            return justNumbers.Length >= 8;
        }

        public static string RemoveNonNumeric(string phone)
        {
           // Removes every character outside 0–9. Regex.Replace throws on a null input, which is
           // why both validators test for null or empty before calling this.
           return Regex.Replace(phone, @"[^0-9]+", "");
        }

        public async void OnAdd(object sender, EventArgs e)
        {

            // The category always comes from Global, so any text typed or picked into
            // serviceNeeded is replaced here.
            serviceNeeded.Text = Global.service_category;

            // If either the category or the sub-category is blank, both are reset to the general
            // request pair. This way the record never carries a category with no sub-category, or
            // the reverse.
            if (String.IsNullOrWhiteSpace(Global.service_subcategory) || (String.IsNullOrWhiteSpace(serviceNeeded.Text)))
            
            {
                Global.service_category = "General Request";
                Global.service_subcategory = "General NOC Management";
                serviceNeeded.Text = Global.service_category;


            }



            // The operator code is set only by CityComboValue. If that handler never ran, the user
            // sees a toast and nothing is saved.
            if (string.IsNullOrWhiteSpace(Global.operatorCode))
            {
                DependencyService.Get<Toast>().Show("Mandatory field missing");
            }
            else
            {
                string tmpStr;
                // Details longer than 100 characters are cut to their first 99 for the heading;
                // text of 100 characters or fewer is used whole. The full text still goes into
                // Long_comment.
                if (leaddetails.Text.Length > 100)
                {
                    tmpStr = leaddetails.Text.Substring(0, 99);
                }
                else
                    tmpStr = leaddetails.Text;


                // Postcode is the operator name with its spaces removed. For example, "North Side"
                // becomes "NorthSide", and the fallback name becomes "Overall".
                var item = new tblReferrals
                {
                    Agent_name = Global.UserID,
                    Sourcename = "sprintsprint",
                    Lead_name = Global.UserID,
                    Lead_email = Global.UserID,
                    Lead_contact = Global.UserContact,
                    Postcode = Global.operatorName.Replace(" ",""),
                    City = Global.UserCity,
                    UserCountry = Global.UserCountry,
                    Service_category = serviceNeeded.Text,
                    Service_subcategory = Global.service_subcategory,
                    IsDuplicate = "no",
                    Credit_status = "LightSalmon",
                    Long_comment = leaddetails.Text,
                    Heading = tmpStr,
                    Totalassign = 0,
                    Confirmationdate = "Back Log",
                    Rating = "0",
                    Assignedto = Global.UserID,
                   

                };
                lblStat.FontSize = 20;
                lblStat.Text = "Working..";
                // Show loader
                using (new ActivityIndicatorScope(syncIndicator, true))
                {
                    // The using block ends the indicator scope once the save completes, and also
                    // if it throws. In that case the lines below do not run and the form keeps its
                    // content.
                    await AddItem(item);
                }
                // PushNow is not awaited, but its message string, including leaddetails.Text, is
                // built before its first await. The details are therefore captured before the
                // editor is cleared a few lines below.
                PushNow();

                Global.showAction = "adlead";
                lblStat.FontSize = 15;
                lblStat.Text = "Awesome! Submit another sprint card or go back!";
                Global.showCommand = "Add another referral";
                Global.showDisplay = "Awesome job! Submit another sprint card or go back! ";


                // Marks the referral list as needing a reload now that a new record exists.
                Global.refLeadRefreshNeededIndex = true;

                // Resets the form for another card: the editor is emptied, the category chips are
                // shown again, and the sub-category chips are hidden.
                leaddetails.Text = string.Empty;

                 lblSubCategory.Text = "Select a service";
                CategoryChip.IsVisible = true;
                SubCategoryChip.IsVisible = false;

            }

        }

        async void PushNow()
        {
            SendPush to = new SendPush();
            // The skill set becomes the push target. Spaces are removed first, then each
            // "super,approver," is cut out. For example, "super, approver, plumbing" becomes
            // "super,approver,plumbing" and then "plumbing".
            string tmpAuth = Global.skillSet.Replace(" ", "");
            tmpAuth = tmpAuth.Replace("super,approver,", "");
            await to.Push("fcm", tmpAuth, "New task from " + Global.UserID + " - " + leaddetails.Text);


        }


        /// <summary>
        /// Awaiting the manager's save lets OnAdd's indicator scope cover the whole save.
        /// </summary>
        async Task AddItem(tblReferrals item)
        {
            await manager.SaveTaskAsync(item);
        }





        void OnNameFocused(object sender, EventArgs e)
        {

            // Once a category has been chosen, both chip panels are hidden when this field gets
            // focus. Before a category is chosen, the panels stay as they are.
            if (!String.IsNullOrWhiteSpace(Global.service_category))
            {
                CategoryChip.IsVisible = false;
                SubCategoryChip.IsVisible = false;
            }

        }

        /// <summary>
        /// Adds one to the referral total and adds the work value to pending credit, then writes
        /// the whole agent record back. Blank totals are first treated as "0".
        /// </summary>
        async void performDeductAction()
        {

            if (string.IsNullOrWhiteSpace(Global.ReferTotal))
            {
                Global.ReferTotal = "0";

            }

            if (string.IsNullOrWhiteSpace(Global.Agent_credit_pending))
            {
                Global.Agent_credit_pending = "0";

            }

            int refertotal = 0;
            int agentPending = 0;

            // The default credit of 8 applies when Global.refervalue does not parse as an integer.
            var workdone = 8;


            if (int.TryParse(Global.ReferTotal, out refertotal) == false)
            {
                refertotal = 0;
            }

            // Example: a ReferTotal of "4" becomes "5"; a value that does not parse is treated as
            // 0 and becomes "1".
            Global.ReferTotal = (refertotal + 1).ToString();





            if (int.TryParse(Global.Agent_credit_pending, out agentPending) == false)
            {
                agentPending = 0;
            }



            int.TryParse(Global.refervalue, out workdone);

            // Only this second parse decides workdone. When it fails, TryParse sets workdone to 0,
            // and the branch restores 8.
            if (int.TryParse(Global.refervalue, out workdone) == false)
            {
                workdone = 8;
            }


            // Example: a pending value of "10" with refervalue "5" gives "15"; with refervalue
            // blank or not a number it gives "18".
            Global.Agent_credit_pending = (agentPending + workdone).ToString();


            // Every field is copied from Global, including the updated pending credit and referral
            // total, so the save sends the full agent record rather than only the changed values.
            var item = new Agent_azure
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


            using (new ActivityIndicatorScope(syncIndicator, true))
            {
                await DeductCredit(item);
            }



        }



        /// <summary>
        /// Saves the agent record through deductionManager. The call runs inside its own indicator
        /// scope, which is nested in the one opened by performDeductAction.
        /// </summary>
        async Task DeductCredit(Agent_azure itemupdate)
        {
            using (new ActivityIndicatorScope(syncIndicator, true))
            {

                await deductionManager.SaveTaskAsync(itemupdate);

            }

        }



        /// <summary>
        /// Clears the editor each time it gets focus, so any earlier text is dropped when the user
        /// taps back into it.
        /// </summary>
        public void OnEditorFocus(object sender, EventArgs e)
        {
            leaddetails.Text = "";
           
        }



        async void OnClose(object sender, EventArgs e)
        {

            // Hides this page by setting its own IsVisible; navigation is not used.
            this.IsVisible = false;

        }
    }
}
