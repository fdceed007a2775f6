/*
 * Drives a page for setting up a new project. The constructor fills a searchable city combo box
 * from Global.cityList and writes default project values into static Global fields. OnAppearing
 * hides the subcategory chip panel and every chip. The picker handlers overwrite the defaults with
 * what the user selects, and each chip handler records its chip's text as the chosen subcategory
 * and closes the panel. All results are kept in Global rather than in the page, so code reading
 * Global.project* or Global.service_subcategory sees either the latest selection or the
 * constructor's defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using galbero.Models;
using galbero.Services;
using galbero.Leads;
using Syncfusion.SfChart.XForms;
using Syncfusion.SfMaps.XForms;
using Syncfusion.SfKanban.XForms;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.WindowsSpecific;
using Microsoft.Azure.Documents;

namespace galbero.Leads
{
    public partial class NewProject : ContentPage
    {
        /// <summary>
        /// Obtained from each type's DefaultManager in the constructor.
        /// </summary>
        tblReferralsManager manager;
        tblprojectupdateManager projectManager;
        Agent_azureManager deductionManager;
        public NewProject()
        {
            // The header, the prompt text and a cleared service type selection are written to
            // Global before InitializeComponent, so they already hold these values when the XAML
            // controls are built.
            Global.ServingCallTop = "Submit a New Project";
            Global.ServingCallMessage = "Please tell us what service is required";
            Global.userserviceTypeselection = null;
            InitializeComponent();
            deductionManager = Agent_azureManager.DefaultManager;
            manager = tblReferralsManager.DefaultManager;
            projectManager = tblprojectupdateManager.DefaultManager;
            serviceNeeded1.FontSize = serviceNeeded.FontSize;
            serviceNeeded.FontAttributes = serviceNeeded.FontAttributes;


            // Collects each city name from Global.cityList for the combo box. The empty catch
            // skips any entry whose City access or ToString throws, such as a null City, so a list
            // of three entries with one null City yields two names.
            List<string> source = new List<string>();
            for (int z = 0; Global.cityList.Count > z; z++)
            {
                try
                {
                    source.Add(Global.cityList.ElementAt(z).City.ToString());
                }
                catch
                {

                }
            }
            // Resets the shared project fields to defaults each time the page is constructed. The
            // picker handlers below replace projectType, projectTG and projectCompletion only when
            // the user makes a choice, so an untouched picker leaves its default in place. No
            // handler on this page changes projectID, projectCustomer or projectStatus.
            Global.projectID = "";
            Global.projectCustomer = "Global";
            Global.projectType = "Post Sales";
            Global.projectTG = "SDP2";
            Global.projectStatus = "a2";
            Global.projectCompletion = "0%";
            // Editable mode with filtering and suggestions on focus lets the user type a city to
            // narrow the list, and the drop-down is capped at 200 units tall.
            comboBox.ComboBoxSource = source;
            comboBox.MaximumDropDownHeight = 200;
            comboBox.IsEditableMode = true;
            comboBox.AllowFiltering = true;
            comboBox.ShowDropDownHeaderView = true;
            comboBox.ShowSuggestionsOnFocus = true;
        }
        /// <summary>
        /// Runs every time the page comes into view, not just once, so chip and panel visibility is
        /// reset to hidden whenever the user returns. It contains no await, so all of it runs
        /// synchronously.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The container is hidden and so is each chip individually. Making the container
            // visible later still shows no chips until each one is made visible.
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
        /// SelectedIndex is -1 when nothing is selected, so the guard keeps the ItemsSource lookup
        /// in range. The cast requires ItemsSource to hold strings and throws InvalidCastException
        /// otherwise.
        /// </summary>
        void StatusPickStateChanged(object sender, EventArgs e)
        {
            if (status_picker.SelectedIndex >= 0)
            {
                Global.projectType = (string)status_picker.ItemsSource[status_picker.SelectedIndex];
            }
        }
        /// <summary>
        /// Follows the same pattern as the status picker, writing the chosen entry to
        /// Global.projectTG.
        /// </summary>
        void TGPickStateChanged(object sender, EventArgs e)
        {
            if (TG_picker.SelectedIndex >= 0)
            {
                Global.projectTG = (string)TG_picker.ItemsSource[TG_picker.SelectedIndex];
            }
        }
        /// <summary>
        /// The value stays the picker's string and is not parsed into a number.
        /// </summary>
        void CompletionPickStateChanged(object sender, EventArgs e)
        {
            if (Completion_picker.SelectedIndex >= 0)
            {
                Global.projectCompletion = (string)Completion_picker.ItemsSource[Completion_picker.SelectedIndex];
            }
        }
        /// <summary>
        /// Each chip handler follows one pattern. It reads the Text of its own named chip rather
        /// than the sender, stores it in Global.service_subcategory, shows it in lblSubCategory and
        /// hides the chip panel.
        /// </summary>
        private void chip120c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip120.Text;
            // For a chip whose Text is "Roofing", the label reads "Service Selected: Roofing"; a
            // later chip tap overwrites both the global and the label.
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            // None of the handlers on this page sets the panel visible again, and OnAppearing also
            // hides it.
            SubCategoryChip.IsVisible = false;
        }
        private void chip113c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip113.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip112c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip112.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip111c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip111.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip110c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip110.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip103c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip103.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip102c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip102.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip101c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip101.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip100c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip100.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        /// <summary>
        /// Because each handler names its chip directly, wiring one chip's event to another chip's
        /// handler would record the other chip's text.
        /// </summary>
        private void chip91c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip91.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip90c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip90.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip86c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip86.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip85c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip85.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip84c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip84.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip83c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip83.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip82c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip82.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip81c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip81.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        /// <summary>
        /// Like its siblings, this handler hides only the SubCategoryChip container and leaves the
        /// individual chips' visibility unchanged.
        /// </summary>
        private void chip80c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip80.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip72c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip72.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip71c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip71.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        /// <summary>
        /// If chip70's Text were null, the label would read "Service Selected: ", because C# string
        /// concatenation treats null as empty, while Global.service_subcategory would hold null.
        /// </summary>
        private void chip70c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip70.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
    }
}
