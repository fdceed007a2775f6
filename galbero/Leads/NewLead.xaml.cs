/*
 * Drives the page for entering a new lead and keeps the chosen service sub-category in shared
 * `Global` state. The constructor resets the page's `Global` prompts and selection, gets the
 * default referral and agent managers, and fills the editable city combo box from
 * `Global.cityList`. `OnAppearing` hides the sub-category panel and every chip button each time
 * the page is shown. Each chip handler copies its chip's text into `Global.service_subcategory`,
 * shows it in `lblSubCategory` and hides the panel again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.XForms.Buttons;
using galbero.Services;
using Xamarin.Forms;
using galbero.Models;

namespace galbero.Leads
{
    public partial class NewLead : ContentPage
    {
        /// <summary>
        /// Set from `tblReferralsManager.DefaultManager` in the constructor, so every page instance
        /// shares the one default manager rather than creating its own.
        /// </summary>
        tblReferralsManager manager;
        Agent_azureManager deductionManager;
        public NewLead()
        {
            // These `Global` values are shared state, so they are set afresh on each new page.
            // `userserviceTypeselection` is cleared so that a selection left from an earlier lead
            // does not carry into this one.
            Global.ServingCallTop = "Submit a New Lead";
            Global.ServingCallMessage = "Please tell us what service is required";
            Global.userserviceTypeselection = null;
            // `InitializeComponent` must run before `serviceNeeded1`, `serviceNeeded` or
            // `comboBox` are touched. The XAML-named fields are only assigned inside it, so
            // earlier access would dereference null.
            InitializeComponent();
            // Copies the operator name and code from `Global.OperatorName` and `Global.OpsCode`
            // into the lower-case-named `Global` fields, which are separate members despite the
            // similar names.
            Global.operatorName = Global.OperatorName;
            Global.operatorCode = Global.OpsCode;
            deductionManager = Agent_azureManager.DefaultManager;
            manager = tblReferralsManager.DefaultManager;
            // Gives `serviceNeeded1` the same font size and attributes as `serviceNeeded`, so the
            // two labels render alike whatever the XAML set for the second one.
            serviceNeeded1.FontSize = serviceNeeded.FontSize;
            serviceNeeded1.FontAttributes = serviceNeeded.FontAttributes;
            // `PredictionCall` is set to "no" here and again in `OnAppearing`, so it is reset both
            // on construction and on every later appearance.
            Global.PredictionCall = "no";

            //load cities for combo box
            List<string> cities = new List<string>();

            // Walks `Global.cityList` by index and collects each entry's `City` text as a string
            // for the combo box.
            for (int i = 0; Global.cityList.Count > i; i++)
            {
                // If an entry or its `City` is null, `ToString` throws and the catch skips that
                // entry. For example, three entries whose middle `City` is null yield a two-item
                // list. The `continue` sits at the loop's end, so it behaves the same as simply
                // falling through.
                try
                {
                    cities.Add(Global.cityList.ElementAt(i).City.ToString());

                }
                catch
                {
                    continue;
                }
            }
            // The list is built fully before being assigned, so the combo box receives every
            // readable city at once.
            comboBox.ComboBoxSource = cities;
            comboBox.MaximumDropDownHeight = 200;
            // Editable mode with filtering lets the user type to narrow the city list. Suggestions
            // appear on focus, and the drop-down is capped at a height of 200 units.
            comboBox.IsEditableMode = true;
            comboBox.AllowFiltering = true;
            comboBox.ShowDropDownHeaderView = true;
            comboBox.ShowSuggestionsOnFocus = true;
        }

        /// <summary>
        /// Runs on every appearance, including a return to this page from another, so chips left
        /// visible by an earlier visit start hidden again. `Global.service_subcategory` and
        /// `lblSubCategory` keep their last values, as only visibility is reset here.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            Global.PredictionCall = "no";

            //reset the sub-category selection
            SubCategoryChip.IsVisible = false;

            // Chips are hidden group by group, following the blank-line grouping. Their visibility
            // is reset but their text is not.
            chip00.IsVisible = false;
            chip01.IsVisible = false;
            chip02.IsVisible = false;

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
            // `chip310` is the last chip of this group, following `chip39`.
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

            // `chip120` is the only chip in its group.
            chip120.IsVisible = false;
        }

        /// <summary>
        /// The handler pattern repeats for every chip below. It casts its own named chip field, not
        /// `sender`, to `SfButton` and stores that button's `Text` as the sub-category. It then
        /// prefixes the text for the label and hides the panel, so a tap both records the choice
        /// and closes the picker.
        /// </summary>
        private void chip120c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip120).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Same pattern as `chip120c`, bound to `chip113`. A later tap on any chip overwrites
        /// `Global.service_subcategory`, so only the last choice is kept.
        /// </summary>
        private void chip113c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip113).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip112c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip112).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip111c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip111).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip110c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip110).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip103c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip103).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip102c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip102).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip101c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip101).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handles `chip100`. Because the text is read from the button at tap time, changing a
        /// chip's `Text` changes the stored sub-category with no edit here.
        /// </summary>
        private void chip100c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip100).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip91c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip91).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handles `chip90`, one of two chips in its group.
        /// </summary>
        private void chip90c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip90).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handles `chip86`, the last chip of its group.
        /// </summary>
        private void chip86c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip86).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip85c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip85).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip84c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip84).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip83c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip83).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip82c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip82).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip81c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip81).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handles `chip80`. Hiding `SubCategoryChip` hides the panel but leaves each chip's own
        /// `IsVisible` unchanged, which `OnAppearing` resets.
        /// </summary>
        private void chip80c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip80).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handles `chip72`. The label text is rebuilt from the global on each tap rather than
        /// appended, so repeated taps do not grow it.
        /// </summary>
        private void chip72c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip72).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip71c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip71).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip70c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip70).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handles `chip62`, the last of the three chips in its group.
        /// </summary>
        private void chip62c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip62).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip61c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip61).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip60c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip60).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handles `chip54`, the last chip of its group.
        /// </summary>
        private void chip54c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip54).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handles `chip53`, and follows the same three steps as every other chip handler.
        /// </summary>
        private void chip53c(object sender, EventArgs e)
        {
            Global.service_subcategory = ((SfButton)chip53).Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
    }
}
