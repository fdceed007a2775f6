/*
 * Drives a lead-entry page. Category chips pick a service category and show only that category's
 * subcategory chips. The combo box picks an operator whose name, code and country are kept in
 * Global. OnAdd scores the collected values, saves them as a tblReferrals record through AddItem,
 * sends a push, then resets the form. Handlers share state only through Global fields and page
 * controls, so CityComboValue must store a real operator code before OnAdd will continue.
 * performDeductAction updates the user's referral counters in Global and saves a full agent record
 * through deductionManager.
 */
using galbero.Models;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Text.RegularExpressions;

namespace galbero.Leads
{
	public partial class NewLead : ContentPage
	{

        /// <summary>
        /// Handles a tap on mchip1. Its text becomes Global.service_category, and it alone turns
        /// DeepPink while the other twelve category chips return to CadetBlue. Only chip10 to
        /// chip14 stay visible among the subcategory chips. The subcategory panel ends visible
        /// whatever its state before.
        /// </summary>
        public void mchip1c(object sender, EventArgs e)
        {
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            lblSubCategory.Text = "Awesome! Select a Use Case type now";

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
        /// Same pattern as mchip1c, but for mchip0, showing only chip00 to chip02. Each category
        /// handler sets every colour and every subcategory chip, so a new handler must repeat the
        /// full lists or chips from an earlier choice stay visible.
        /// </summary>
        public void mchip0c(object sender, EventArgs e)
        {
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            lblSubCategory.Text = "Awesome! Select a Use Case type now";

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
        /// <summary>
        /// Clears the combo box text on focus so the search starts empty.
        /// </summary>
        public void OnComboFocused(object sender, EventArgs e)
        {
            comboBox.Text = "";
        }
        public void ShowCombo(object sender, EventArgs e)
        {

        }

        public void CityComboValue(object sender, EventArgs e)
        {
            // The combo box index is used to read the same position in Global.cityList, so the
            // combo box items must keep cityList's order. Name, code and country all come from
            // that one entry.
            if (comboBox.SelectedIndex >= 0)
            { 
                Global.operatorName = comboBox.SelectedValue.ToString();
                Global.operatorCode = Global.cityList.ElementAt(comboBox.SelectedIndex).Code.ToString();
                Global.UserCountry = Global.cityList.ElementAt(comboBox.SelectedIndex).Country.ToString();
            }
            else
            {
                // With no selection the "nothing" marker is stored, which OnAdd rejects like a
                // blank code. Global.UserCountry keeps its earlier value.
                Global.operatorName = "nothing";
                Global.operatorCode = "nothing";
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
            // Copies the picked service type into the serviceNeeded field and into
            // Global.userserviceTypeselection.
            serviceNeeded.Text = (string)serviceNeeded1.ItemsSource[serviceNeeded1.SelectedIndex];
            Global.userserviceTypeselection = serviceNeeded.Text;
        }
        /// <summary>
        /// An empty value is accepted only when it is not required. A non-empty value passes when it
        /// holds at least 3 digits.
        /// </summary>
        public static bool ValidatePostCode(string phone, bool IsRequired)
        {
            if (String.IsNullOrEmpty(phone) && (IsRequired == false))
                return true;

            if (String.IsNullOrEmpty(phone) && IsRequired == true)
                return false;
            // Only digits count: "AB-12" becomes "12", length 2, and fails, while "3000" passes.
            // Both branches apply the same minimum.
            var cleanPhoneNumber = RemoveNonNumeric(phone);
            if (IsRequired)
            {
                if (cleanPhoneNumber.Length >= 3)
                    return true;
                else
                    return false;
            }
            else
                return cleanPhoneNumber.Length >= 3;
        }
        /// <summary>
        /// Same rules as ValidatePostCode with a minimum of 8 digits: "(02) 1234 567" leaves
        /// "021234567", nine digits, and passes.
        /// </summary>
        public static bool ValidatePhoneNumber(string phone, bool IsRequired)
        {
            if (String.IsNullOrEmpty(phone) && (IsRequired == false))
                return true;

            if (String.IsNullOrEmpty(phone) && IsRequired == true)
                return false;
            var cleanPhoneNumber = RemoveNonNumeric(phone);
            if (IsRequired)
            {
                if (cleanPhoneNumber.Length >= 8)
                    return true;
                else
                    return false;
            }
            else
                return cleanPhoneNumber.Length >= 8;
        }

        public static string RemoveNonNumeric(string phone)
        {
            // Every run of characters other than 0 to 9 is removed, so "+61 400-1" becomes
            // "614001". Regex.Replace throws on null input, so callers check for empty text first.
            var rgx = new Regex("[^0-9]+");
            return rgx.Replace(phone, "");
        }

        public async void OnAdd(object sender, EventArgs e)
        {
            serviceNeeded.Text = Global.service_category;
            // The operator is required. The alert ends the handler before anything is fetched,
            // scored or saved.
            if (Global.operatorCode == "nothing" || string.IsNullOrWhiteSpace(Global.operatorCode))
            {
                await DisplayAlert("Operator name needed", "Select operator name, can't continue", "OK");
                return;
            }

            // Global.PredictionCall is set before manager.GetTodoItemsAsync runs, and the scoring
            // below reads Global.PredictionData only after that call completes.
            Global.PredictionCall = "yes";
            await manager.GetTodoItemsAsync(false);
            Global.PredictionValue = 30;
            // Defaults used when no row matches: operator score 30, category score 50 and two base
            // values of 3. The 30 stored just above is always replaced by the final calculation.
            int oprCount = 30; int catCount = 50;
            int gett = 0;
            int optZeroBase = 3; int optOneBase = 3;
            if (Global.PredictionData != null)
                gett = Global.PredictionData.Count();         
            try
            {
                // Details naming any of these keywords raise the category default to 80. The empty
                // catch covers null editor text, which leaves catCount at 50.
                if ((leaddetails.Text.ToLower().IndexOf("ai/ml") >= 0)
                    || (leaddetails.Text.ToLower().IndexOf("automat") >= 0)
                    || (leaddetails.Text.ToLower().IndexOf("robot") >= 0)
                    || (leaddetails.Text.ToLower().IndexOf("predict") >= 0)
                    || (leaddetails.Text.ToLower().IndexOf("machine") >= 0)
                    || (leaddetails.Text.ToLower().IndexOf("automat") >= 0))
                    catCount = 80;
            }
            catch { }
            // Rows are scanned in order and later matches overwrite earlier ones. oprCount takes
            // Totalassign from the last OPCO row whose Postcode equals the operator code. catCount
            // takes it from the last row whose lowercased Heading contains the details text,
            // category or subcategory, so a row match replaces the keyword value of 80.
            for (int i = 0; Global.PredictionData != null && i < Global.PredictionData.Count; i++)
            {
                if ((Global.PredictionData.ElementAt(i).Postcode == Global.operatorCode)
                    && (Global.PredictionData.ElementAt(i).Sourcename == "OPCO"))
                    oprCount = Global.PredictionData.ElementAt(i).Totalassign;

                if (!string.IsNullOrEmpty(leaddetails.Text) && Global.PredictionData.ElementAt(i).Heading.ToLower().IndexOf(leaddetails.Text.ToLower()) >= 0)
                  catCount = Global.PredictionData.ElementAt(i).Totalassign;

                // Heading, category and subcategory are all lowercased before matching. An empty
                // category or subcategory matches no row.
                if((!string.IsNullOrEmpty(Global.service_category) && Global.PredictionData.ElementAt(i).Heading.ToLower().IndexOf(Global.service_category.ToLower()) >=0) ||
                    (!string.IsNullOrEmpty(Global.service_subcategory) && Global.PredictionData.ElementAt(i).Heading.ToLower().IndexOf(Global.service_subcategory.ToLower()) >= 0))
                    catCount = Global.PredictionData.ElementAt(i).Totalassign;

            }
            // Integer arithmetic: with defaults 30 and 50 and four rows, 30*50/100 = 15, plus 4,
            // plus 6 gives 25. With the keyword value 80, 24 + 4 + 6 gives 34.
            Global.PredictionValue =(oprCount * catCount / 100) + gett + optZeroBase + optOneBase;
            // A blank post code is stored as "50".
            if (string.IsNullOrWhiteSpace(postCode.Text))
                postCode.Text = "50";

            // A missing subcategory or service text falls back to the CDC category and the CDC
            // Basepack subcategory.
            if (string.IsNullOrWhiteSpace(Global.service_subcategory) || (string.IsNullOrWhiteSpace(serviceNeeded.Text)))
            {
                Global.service_category = "CDC";
                Global.service_subcategory = "CDC Basepack";
                serviceNeeded.Text = Global.service_category;
            }
            // Null details become empty, so the length check and the stored comment never see
            // null.
            leaddetails.Text = leaddetails.Text ?? string.Empty;
            string _lineOne;
            // Details longer than 100 characters are cut to 99 for the heading, so 150 characters
            // give a 99-character heading. A text of exactly 100 is kept whole.
            if (leaddetails.Text.Length > 100)
                _lineOne = leaddetails.Text.Substring(0, 99);
            else
                _lineOne = leaddetails.Text;
            // The post code digits go into Lead_email, the skill set into both Lead_contact and
            // City, and the operator code without spaces into Postcode. Totalassign carries the
            // computed score, and CreatedAt is local time formatted with the current culture.
            tblReferrals item = new tblReferrals
            {
                Agent_name = Global.UserID,
                Sourcename= "KANBAN",
                Lead_name = Global.operatorName,
                Lead_email = NewLead.RemoveNonNumeric(postCode.Text),
                Lead_contact = Global.skillSet,
                Postcode = Global.operatorCode.Replace(" ", ""),
                City = Global.skillSet,
                UserCountry = Global.UserCountry,
                Service_category = Global.service_category,
                Service_subcategory = Global.service_subcategory,
                IsDuplicate = "no",
                Credit_status = "New Fresh Lead",
                Long_comment = leaddetails.Text,
                Heading = _lineOne,
                Totalassign = Global.PredictionValue,
                Confirmationdate = "Fresh",
                CreatedAt = DateTime.Now.ToString(),
                Rating = "0",
                Actioncdc = "",
                Descriptioncdc = "",
                Bebefitcdc = "",
                Assignedto = Global.UserID
            };
            lblStat.FontSize = 20;
            lblStat.Text = "Working..";
            // The indicator scope is disposed once AddItem finishes. AddItem must complete before
            // the details editor is cleared below, because its push message reads
            // leaddetails.Text.
            using (new ActivityIndicatorScope(syncIndicator, true))
                await AddItem(item);
            // Resets for the next entry: Global display fields and the refresh flag are set, and
            // the details are cleared. Subcategory defaults are restored, and the category chips
            // show again with the subcategory chips hidden.
            Global.showAction = "adlead";
            lblStat.FontSize = 15;
            lblStat.Text = "Awesome! Submit another prospect or go back!";
            Global.showCommand = "Add another referral";
            Global.showDisplay = "Awesome job! Submit another prospect or go back! ";
            Global.refLeadRefreshNeededIndex = true;
            serviceNeeded.Text = "CDC";
            leaddetails.Text = string.Empty;
            Global.service_subcategory = "CDC";
            Global.userserviceTypeselection = "CDC Base Pack";
            lblSubCategory.Text = "Select a service";
            CategoryChip.IsVisible = true;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Saves the record first and sends the notification only after the save completes, so a
        /// failing save sends nothing. Spaces are removed from the skill set, then the
        /// "super,approver," text, so "super, approver, sales" gives "sales" as the target passed
        /// to Push.
        /// </summary>
        private async Task AddItem(tblReferrals item)
        {
            await manager.SaveTaskAsync(item);

            SendPush sendpush = new SendPush();
            string skillsetsplit = Global.skillSet.Replace(" ", "").Replace("super,approver,", "");
            await sendpush.Push("fcm", skillsetsplit, "New prospect added by " + Global.UserID + " - "+leaddetails.Text);
        }

      
        /// <summary>
        /// Once a category is set, focusing the name field hides both chip panels.
        /// </summary>
        void OnNameFocused(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(Global.service_category))
            {
                CategoryChip.IsVisible = false;
                SubCategoryChip.IsVisible = false;
            }
        }

        /// <summary>
        /// Counts one more referral and adds the referral credit to the pending balance, both kept
        /// as strings in Global. It then saves a full agent record built from Global through
        /// DeductCredit.
        /// </summary>
        private async void performDeductAction()
        {
            if (string.IsNullOrWhiteSpace(Global.ReferTotal))
                Global.ReferTotal = "0";

            if (string.IsNullOrWhiteSpace(Global.Agent_credit_pending))
                Global.Agent_credit_pending = "0";

            int _referTOtal, _agentpendingcredit, _getReferredValue = 8;
            Boolean _isOff1 = int.TryParse(Global.ReferTotal, out _referTOtal);
            if (!(_isOff1))
                _referTOtal = 0;
            // An unparsable total counts from 0, so "x" becomes "1".
            Global.ReferTotal = (_referTOtal+1).ToString();

            Boolean _isOff2 = int.TryParse(Global.Agent_credit_pending, out _agentpendingcredit);
            if (!(_isOff2))
                _agentpendingcredit = 0;
            // int.TryParse sets its out value to 0 on failure, so the starting 8 is lost and must
            // be assigned again below. Pending "12" with refervalue "abc" gives "20".
            Boolean _isOff3 = int.TryParse(Global.refervalue, out _getReferredValue);
            if (!(_isOff3))
                _getReferredValue = 8;
            Global.Agent_credit_pending = (_agentpendingcredit + _getReferredValue).ToString();
            
            // Every field comes from Global, so the record sent carries whatever those fields hold
            // now, including the two updated counters.
            Models.Agent_azure itemupdate = new Models.Agent_azure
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

                //user promo
                AboutYou = Global.aboutYou,

                IsHiring = Global.isHiring,

                IsJobSeeking = Global.isJobSeeking,

                JobSeekingOptions = Global.jobSeekingOptions,
                SkillSet = Global.skillSet,

                //Term and condition
                Accountname = Global.accountName,
                Accountno = Global.accountNumber,
                Accountbsb = Global.accountBSB
            };

            using (new ActivityIndicatorScope(syncIndicator, true))
                await DeductCredit(itemupdate);
        }


       

        /// <summary>
        /// Wraps the save in its own indicator scope on the same indicator the caller already
        /// holds.
        /// </summary>
        private async Task DeductCredit(Models.Agent_azure itemupdate)
        {
            using (new ActivityIndicatorScope(syncIndicator, true))
                await deductionManager.SaveTaskAsync(itemupdate);  
        }


        /// <summary>
        /// Focusing the details editor discards any text already typed in it.
        /// </summary>
        public void OnEditorFocus(object sender, EventArgs e)
        {
            leaddetails.Text = "";
        }

        async void OnClose(object sender, EventArgs e)
        {
            // Hides the page without navigating anywhere.
            this.IsVisible = false;
        }


        /// <summary>
        /// Same clearing as OnComboFocused, for the Focused event signature with FocusEventArgs.
        /// </summary>
        void ComboBox_Focused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            comboBox.Text = "";
        }
    }
}
