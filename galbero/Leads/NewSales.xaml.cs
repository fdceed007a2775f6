/*
 * Collects a new sales opportunity and stores the agent's choices in static Global fields, so
 * later code reads them from there and not from this page. The constructor sets the prompt text
 * and default project values and fills a filterable city combo box from Global.cityList. On each
 * appearance, OnAppearing fetches items through the support request manager behind an activity
 * indicator, then hides the subcategory panel and every chip. Picker handlers overwrite the
 * default project type, TG and completion values. Chip click handlers record the chip's text as
 * the service subcategory, show it in a label and close the panel.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Threading.Tasks;
using galbero.Services;
using System.Linq;
using galbero.Models;
using Syncfusion.XForms.Buttons;

namespace galbero.Leads
{
    public partial class NewSales : ContentPage
    {

        /// <summary>
        /// Only manager is used for fetching, in SalesStages. The constructor sets all three from
        /// their DefaultManager instances.
        /// </summary>
        tblsupportrequestManager manager;
        tblprojectupdateManager projectManager;
        Agent_azureManager deductionManager;

        public NewSales()
        {
            Global.ServingCallTop = "Submit a New Opportunity";
            Global.ServingCallMessage = "Please tell us what service is required";
            // Clears any service type selection left in the shared Global field, so this page
            // starts with none.
            Global.userserviceTypeselection = null;
            InitializeComponent();
            // The managers are set after InitializeComponent; nothing in the constructor uses
            // them.
            deductionManager = Agent_azureManager.DefaultManager;
            manager = tblsupportrequestManager.DefaultManager;
            projectManager = tblprojectupdateManager.DefaultManager;


            // serviceNeeded1 copies its font size and attributes from serviceNeeded so the two
            // match. This has to come after InitializeComponent, which creates both controls.
            serviceNeeded1.FontSize = serviceNeeded.FontSize;
            serviceNeeded1.FontAttributes = serviceNeeded.FontAttributes;

            List<string> listOfCities = new List<string>();


            // Walks Global.cityList by index. The empty catch skips any entry whose City fails to
            // convert, such as a null City, which throws on ToString. For example, three entries
            // with the second City null give a list of two names.
            for (int cityCount = 0; Global.cityList.Count > cityCount; cityCount++)
            {
                try
                {
                    listOfCities.Add(Global.cityList.ElementAt(cityCount).City.ToString());
                }
                catch { }
            }
            // Default project values for a new opportunity. The pickers below overwrite
            // projectType, projectTG and projectCompletion only when the agent picks something, so
            // these defaults stand if the agent makes no choice.
            Global.projectID = "";
            // projectID starts empty and projectStatus is fixed here. No handler in this class
            // changes either one.
            Global.projectCustomer = "Global";
            Global.projectType = "Pre Sales";
            Global.projectTG = "SDP0";
            Global.projectStatus = "a2";
            Global.projectCompletion = "0%";

            // The combo box is editable and filters as the agent types. It shows suggestions on
            // focus, and its drop-down is capped at a height of 200.
            comboBox.ComboBoxSource = listOfCities;
            comboBox.MaximumDropDownHeight = 200;
            comboBox.IsEditableMode = true;
            comboBox.AllowFiltering = true;
            comboBox.ShowDropDownHeaderView = true;
            comboBox.ShowSuggestionsOnFocus = true;
        }

        /// <summary>
        /// Sets Global.salesrequest before the fetch, so the shared state is in place while
        /// GetTodoItemsAsync runs. syncItems is passed straight to the manager.
        /// </summary>
        async Task SalesStages(bool showActivityIndicator, bool syncItems)
        {
            Global.salesrequest = "reference";
            // The using block disposes the indicator scope when the await finishes, including when
            // GetTodoItemsAsync throws, so the indicator does not stay up.
            using (var scope = new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                await manager.GetTodoItemsAsync(syncItems);
            }
        }

        /// <summary>
        /// This runs on every appearance, not once, so each return to the page fetches again and
        /// resets the chips. Because the method is async void, the caller does not wait for it.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            await SalesStages(true, true);
            // The chips are hidden only after the fetch completes. Until then they keep the
            // visibility they had, and chips shown on an earlier visit start hidden again
            // afterwards.
            SubCategoryChip.IsVisible = false;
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
        /// SelectedIndex is -1 when nothing is selected, and the guard skips that case, so the
        /// constructor's default of "Pre Sales" stays. The cast expects ItemsSource to hold
        /// strings.
        /// </summary>
        void StatusPickStateChanged(object sender, EventArgs e)
        {
            if (status_picker.SelectedIndex >= 0)
            {

                Global.projectType = (string)status_picker.ItemsSource[status_picker.SelectedIndex];
            }
        }

        /// <summary>
        /// Works the same way as the status picker: a valid selection replaces the "SDP0" default
        /// in Global.projectTG.
        /// </summary>
        void TGPickStateChanged(object sender, EventArgs e)
        {
            if (TG_picker.SelectedIndex >= 0)
            {
                Global.projectTG = (string)TG_picker.ItemsSource[TG_picker.SelectedIndex];
            }
        }


        /// <summary>
        /// Works the same way for completion: a valid selection replaces the "0%" default.
        /// </summary>
        void CompletionPickStateChanged(object sender, EventArgs e)
        {
            if (Completion_picker.SelectedIndex >= 0)
            {
                Global.projectCompletion = (string)Completion_picker.ItemsSource[Completion_picker.SelectedIndex];
            }
        }



        /// <summary>
        /// Every chip handler follows this pattern: it stores its own chip's Text as
        /// Global.service_subcategory, shows "Service Selected: " followed by that text, and hides
        /// SubCategoryChip. The last chip clicked wins, and it overwrites any earlier choice.
        /// </summary>
        void chip120c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip120.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Uses chip113's text. Each handler reads its own chip by name, so a handler wired to the
        /// wrong chip in XAML would record the other chip's text.
        /// </summary>
        void chip113c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip113.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        void chip112c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip112.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        void chip111c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip111.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        void chip110c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip110.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }



        /// <summary>
        /// The chip10x handlers work the same way, each storing its own chip's text and closing the
        /// panel.
        /// </summary>
        void chip103c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip103.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        void chip102c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip102.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        void chip101c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip101.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        void chip100c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip100.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// The chip9x handlers follow the same pattern.
        /// </summary>
        void chip91c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip91.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        void chip90c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip90.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }


        /// <summary>
        /// The chip8x handlers follow the same pattern. Hiding the panel after a click means the
        /// agent has to reopen it to change the choice.
        /// </summary>
        void chip86c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip86.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        void chip85c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip85.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        void chip84c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip84.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        void chip83c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip83.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        void chip82c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip82.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        void chip81c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip81.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        void chip80c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip80.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }



        /// <summary>
        /// The chip7x handlers follow the same pattern. The label always shows the latest value
        /// written to Global.service_subcategory.
        /// </summary>
        void chip72c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip72.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        void chip71c(object sender, System.EventArgs e)
        {
            Global.service_subcategory = chip71.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
    }
}
