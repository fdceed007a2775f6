/*
 * Code-behind handlers for a page that records a new sales opportunity. Category chip taps store
 * the chosen category in the shared Global state, highlight the tapped chip and show only its
 * subcategory chips, and the city combo and service picker also write their choices into Global.
 * OnAdd then reads that Global state together with the form fields and saves a project record.
 * After the save it sends a push notification and resets the form. Last, it saves one linked
 * record for each entry in Global.salesdata, all tied together by Global.projectID.
 */
using galbero.Helpers;
using galbero.Interface;
using galbero.Models;
using galbero.Services;
using galbero.Views;
using Plugin.Connectivity;
using Syncfusion.ListView.XForms;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.TextInputLayout;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.Leads
{
    public partial class NewSales : ContentPage
    {
        /// <summary>
        /// Selects the second main category and shows only its subcategory group (chip10 to
        /// chip14), hiding every other subcategory chip so that one group is visible at a time.
        /// Adding a subcategory chip means updating every category handler, since each one sets
        /// every chip explicitly.
        /// </summary>
        public void mchip1c(object sender, EventArgs e)
        {
            // The subcategory panel ends visible whatever its earlier state, and the label prompts
            // for the next step.
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            lblSubCategory.Text = "Awesome! Select a service type now";
            // The chip's text becomes the chosen category; OnNameFocused later checks this value
            // to decide whether to collapse the chip panels.
            Global.service_category = mchip1.Text;

            // Only the tapped main chip is DeepPink and all others go back to CadetBlue, which
            // clears the highlight left by any earlier choice.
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
        /// Same pattern as mchip1c for the first category, except that chip00 to chip02 become
        /// visible.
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

        /// <summary>
        /// The typed text is emptied on focus, so the search starts from blank each time.
        /// </summary>
        public void OnComboFocused(object sender, System.EventArgs e)
        {
            comboBox.Text = "";
        }
        public void ShowCombo(object sender, System.EventArgs e)
        {
        }
        public void CityComboValue(object sender, System.EventArgs e)
        {
            // A negative SelectedIndex means nothing in the list is chosen, so the operator falls
            // back to "Overall" with code "global". Otherwise the code is read from
            // Global.cityList at the same index, which requires that list to be in the same order
            // as the combo's items.
            if (comboBox.SelectedIndex >= 0)
            {
                Global.operatorName = comboBox.SelectedValue.ToString();
                Global.operatorCode = Global.cityList.ElementAt(comboBox.SelectedIndex).Code.ToString();
            }
            else
            {
                Global.operatorName = "Overall";
                Global.operatorCode = "global";
            }

        }
        void OnServiceTextChanged(object sender, System.EventArgs e)
        {
        }
        void ReadTextChanged(object sender, System.EventArgs e)
        {
        }
        public void EditorButtonClicked(object sender, System.EventArgs e)
        {
            leaddetails.Text = "";
        }

        public void OnPickerSelection(object sender, EventArgs e)
        {
            // The picked entry is cast to string and copied both to the visible field and to
            // Global for use elsewhere.
            serviceNeeded.Text = (string)this.serviceNeeded1.ItemsSource[this.serviceNeeded1.SelectedIndex];
            Global.userserviceTypeselection = serviceNeeded.Text;
        }
        public static bool ValidatePostCode(string phone, bool IsRequired)
        {
            if (string.IsNullOrEmpty(phone))
            {
                return true;
            }


            return true;
        }
        /// <summary>
        /// Empty input is accepted only when not required. Required input must keep at least 8
        /// digits once non-digits are removed: "02 1234 56" keeps 8 digits and passes, while
        /// "1234-567" keeps 7 and fails. Non-empty optional input always passes.
        /// </summary>
        public static bool ValidatePhoneNumber(string phone, bool IsRequired)
        {
            if (string.IsNullOrEmpty(phone) && (IsRequired == false))
            {
                return true;
            }
            else if (string.IsNullOrEmpty(phone) && (IsRequired == true))
            {
                return false;
            }
            string sNumber = RemoveNonNumeric(phone);

            if (IsRequired)
            {
              if (sNumber.Length >= 8)
              {
                    return true;

              }
              return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Each run of characters other than 0 to 9 is dropped, so "+61 (0)4" becomes "6104".
        /// </summary>
        public static string RemoveNonNumeric(string phone)
        {
            return System.Text.RegularExpressions.Regex.Replace(phone, "[^0-9]+", "");
        }
        public async void OnAdd(object sender, System.EventArgs e)
        {
            // Submission is blocked until the user is logged in, because the record's owner fields
            // come from the signed-in user's Global values.
            if (App.IsUserLoggedIn == false)
            {
                await DisplayAlert("Almost there!", "Please log in first", "Got it!");
                return;
            }
            // The post code field is filled from the selected operator, so the mandatory check
            // below really tests that a city selection has set Global.operatorName.
            postCode.Text = Global.operatorName;
            if (string.IsNullOrWhiteSpace(leaddetails.Text) || (string.IsNullOrWhiteSpace(postCode.Text)))
            {
                await DisplayAlert("Almost there!", "Mandatory field missing, can't continue!!", "Got it!");
                return;
            }

            // The project ID is the current time (day, full month name, four-digit year, 12-hour
            // time to the second, AM/PM designator) followed by a random number from 1 to 499. The
            // suffix is not padded, so it adds one to three digits and separates submissions made
            // within the same second.
            string compositeKey = DateTime.Now.ToString("ddMMMMyyyyhhmmsstt");
            Random generator = new Random();
            int chkExist = generator.Next(1, 500);
            string strchkExist = chkExist.ToString();
            // Kept in Global so that the follow-up records in the loop at the end carry this same
            // ID.
            Global.projectID = compositeKey + strchkExist;
            string heading = leaddetails.Text;
            // Long details are cut for the Scope field: a 150-character text becomes its first 99
            // characters.
            if (heading.Length > 100)
            {
                heading = heading.Substring(0, 99);
            }

            lblStat.Text = "Working..";
            // Customer is the operator name with spaces removed, and Rating starts at "0". Type,
            // TG, status and completion come from Global values set outside this method.
            var newProject = new Models.tblprojectupdate()
            {
                Projectid = Global.projectID,
                Customer = Global.operatorName.Replace(" ", ""),
                Customercode = Global.operatorCode,
                Type = Global.projectType,
                Tg = Global.projectTG,
                Projectname = LeadName.Text,
                Status = Global.projectStatus,
                Comment = "New Opportunity Created",
                Owner = Global.UserName,
                Rating = "0",
                Completion = Global.projectCompletion,
                Scope = heading,
                Ownerid = Global.UserID.ToString() + ", " + "sales.owner@company.example"
            };

            // The activity indicator is scoped to the project save by the using block; the push
            // and follow-up saves run after it ends.
            using (new NewSales.ActivityIndicatorScope(syncIndicator, showIndicator: true))
            {

                await AddItem(newProject);
            }

            SendPush send = new SendPush();
            // The push target is the skill set with spaces and the "super,approver," prefix
            // removed, so "super, approver, abc" becomes "abc".
            string firstName = Global.skillSet.Replace(" ", "").Replace("super,approver,", "");
            await send.Push("fcm", firstName, "New sales opportunity by " + Global.UserID + " - " + heading);
            // The form and the subcategory selection are cleared for the next entry, and the chip
            // panel returns to category selection.
            LeadName.Text = string.Empty;

            LeadEmail.Text = string.Empty;
            postCode.Text = string.Empty;
            leaddetails.Text = string.Empty;
            Global.service_subcategory = "";
            Global.userserviceTypeselection = "";
            lblSubCategory.Text = "Select a type";

            // The status text is replaced and the label is then hidden, so the visible
            // confirmation comes from the toast.
            lblStat.Text = "Awesome job! Submit another opportunity or go back!";
            lblStat.IsVisible = false;
            CategoryChip.IsVisible = true;
            SubCategoryChip.IsVisible = false;

            DependencyService.Get<Toast>().Show("Project successfully created. ");

            // Each Global.salesdata entry is saved in turn as a separate record whose Requester is
            // the new project ID, linking it to the project. Each save is awaited before the next
            // one starts.
            for (int i = 0; i < Global.salesdata.Count; i++)
            {
                var newchkItems = new tblsupportrequest()
                {
                    Id = null,
                    Requester = Global.projectID,
                    Heading = Global.salesdata.ElementAt(i).Heading,
                    Body = Global.salesdata.ElementAt(i).Body,
                    Body1 = Global.salesdata.ElementAt(i).Body1,
                    Body2 = Global.UserID
                };

                await AddAllChk(newchkItems);
            }
        }

        /// <summary>
        /// Thin wrappers so that each record type is saved through its own manager.
        /// </summary>
        async Task AddAllChk(tblsupportrequest item)
        {
            await manager.SaveTaskAsync(item);
        }
        async Task AddItem(tblprojectupdate item)
        {
            await projectManager.SaveTaskAsync(item);
        }


        /// <summary>
        /// Once a category has been chosen, focusing the name field collapses both chip panels to
        /// give room to the form.
        /// </summary>
        private void OnNameFocused(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(Global.service_category))
            {
                CategoryChip.IsVisible = false;
                SubCategoryChip.IsVisible = false;
            }
        }

        /// <summary>
        /// Saves the agent record through the deduction manager while the activity indicator is
        /// shown.
        /// </summary>
        async Task DeductCredit(Agent_azure itemupdate)
        {
            using (new NewSales.ActivityIndicatorScope(syncIndicator, showIndicator: true))
            {
                await deductionManager.SaveTaskAsync(itemupdate);
            }
        }
        /// <summary>
        /// The editor is emptied on focus, the same as EditorButtonClicked.
        /// </summary>
        public void OnEditorFocus(object sender, System.EventArgs e)
        {
            leaddetails.Text = "";
        }

        /// <summary>
        /// Hides the page content instead of navigating away from it.
        /// </summary>
        private async void OnClose(object sender, EventArgs e)
        {
            this.IsVisible = false;
        }
    }
}
