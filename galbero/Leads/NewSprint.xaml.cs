/*
 * Builds a lead-entry page whose choices are held in static fields on Global rather than in the
 * page itself. The constructor sets the banner text, clears any earlier service-type choice, takes
 * the default managers and fills the combo box with fixed team names followed by city names. Each
 * time the page appears, OnAppearing hides the subcategory chip group and every subcategory chip.
 * Each chip handler copies its chip's text into Global.service_subcategory, shows that text in
 * lblSubCategory and hides the group again, so the chip tapped last decides the value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using galbero.Models;
using galbero.Views;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.Cards;
using Syncfusion.XForms.ComboBox;
using Color = Xamarin.Forms.Color;
using Label = Xamarin.Forms.Label;

namespace galbero.Leads
{
	public partial class NewSprint : ContentPage
	{
		/// <summary>
		/// Shared default instance taken from tblReferralsManager.DefaultManager in the
		/// constructor, so this page uses the same instance as any other caller of DefaultManager.
		/// </summary>
		galbero.Services.tblReferralsManager manager;
		/// <summary>
		/// Shared default instance taken from Agent_azureManager.DefaultManager in the constructor.
		/// </summary>
		galbero.Services.Agent_azureManager deductionManager;
		// NewSprint.xaml is missing and nothing opens this page, so its named elements are only
		// declared (typed as NewSales.g.cs declares the same names) and InitializeComponent builds no view.
		Label lblStat;
		ActivityIndicator syncIndicator;
		SfChipGroup CategoryChip;
		SfChip mchip0, mchip1, mchip2, mchip4, mchip3, mchip5, mchip6, mchip7, mchip8, mchip10, mchip9, mchip11, mchip12;
		Label lblSubCategory;
		SfChipGroup SubCategoryChip;
		SfChip chip00, chip01, chip02, chip10, chip11, chip12, chip13, chip14, chip20, chip21, chip22;
		SfChip chip30, chip31, chip32, chip33, chip34, chip35, chip36, chip37, chip38, chip39, chip310;
		SfChip chip40, chip41, chip42, chip50, chip51, chip52, chip53, chip54, chip60, chip61, chip62;
		SfChip chip70, chip71, chip72, chip80, chip81, chip82, chip83, chip84, chip85, chip86;
		SfChip chip90, chip91, chip100, chip101, chip102, chip103, chip110, chip111, chip112, chip113, chip120;
		Picker serviceNeeded1;
		Entry serviceNeeded;
		SfComboBox comboBox;
		Editor leaddetails;

		void InitializeComponent()
		{
		}

		public NewSprint()
		{
			// The banner title and prompt go into Global before InitializeComponent runs.
			Global.ServingCallTop = "Submit a New Lead";
			Global.ServingCallMessage = "Please tell us what service is required";

			// Clears the service type chosen for an earlier lead, so a new page starts with none
			// selected.
			Global.userserviceTypeselection = null;

			// The named controls are first read just below, so this call has to come before them.
			InitializeComponent();

			this.deductionManager = galbero.Services.Agent_azureManager.DefaultManager;
			this.manager = galbero.Services.tblReferralsManager.DefaultManager;
			// Copies the Entry's font size and attributes onto the Picker so the two fields look
			// alike.
			serviceNeeded1.FontSize = serviceNeeded.FontSize;
			serviceNeeded1.FontAttributes = serviceNeeded.FontAttributes;

            // Fixed team names come first, then one entry per city, in Global.cityList order. For
            // example, with two cities the list holds 10 entries: the eight fixed names, then the
            // two cities.
            List<string> Cities = new List<string>();
            Cities.Add("NOC Management");
            Cities.Add("Program Management");
            Cities.Add("Sales");
            Cities.Add("Solution");
            Cities.Add("Field Management");
            Cities.Add("MS COO");
            Cities.Add("BAMS");
            Cities.Add("MS Leadership Team");

            // Indexes into the collection with ElementAt and stops at Count. A city whose City
            // value throws on ToString, such as a null, is skipped by the empty catch, and the
            // cities after it still load.
            for (int i = 0; Global.cityList.Count > i; i++)
            {
                try
                {
                    Cities.Add($"{Global.cityList.ElementAt(i).City.ToString()}");
                }

                catch { }
            }
            // The source is assigned only after the list is complete, so the combo box gets the
            // fixed names and the cities together.
            comboBox.ComboBoxSource = Cities;

            // The drop-down is capped at 200 units high, so a long city list scrolls instead of
            // covering the page.
            this.comboBox.MaximumDropDownHeight = 200;
			// With editing and filtering on, typed text narrows the list to matching names, and
			// suggestions appear as soon as the box gets focus.
			this.comboBox.IsEditableMode = true;
			this.comboBox.AllowFiltering = true;
			this.comboBox.ShowDropDownHeaderView = true;
			
			this.comboBox.ShowSuggestionsOnFocus = true;
		}

		
		/// <summary>
		/// Marked async but awaits nothing, so it runs to the end synchronously on every
		/// appearance. It resets only visibility: lblSubCategory and Global.service_subcategory
		/// keep the last choice, and the mchip chips are left as they are.
		/// </summary>
		protected async override void OnAppearing()
		{
			base.OnAppearing();
			
			// The whole group is hidden first, and then each chip is hidden one by one below.
			// Showing the group again later therefore reveals no chip until code sets that chip's
			// IsVisible back to true.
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
		/// Every handler below follows the same pattern: store the chip's own text, label it, and
		/// collapse the group. Tapping a second chip overwrites the earlier
		/// Global.service_subcategory value instead of adding to it.
		/// </summary>
		void chip120c(object sender, EventArgs e)
		{

			Global.service_subcategory = chip120.Text;
			// The label shows the fixed prefix followed by the stored text. For example, a chip
			// with Text "Audit" shows "Service Selected: Audit".
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			// Hiding the group right after one pick limits each selection to a single subcategory.
			// The group stays hidden until something sets IsVisible back to true.
			SubCategoryChip.IsVisible = false;
		}

		void chip113c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip113.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip112c(object sender, EventArgs e)
		{

			Global.service_subcategory = chip112.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip111c(object sender, EventArgs e)
		{

			Global.service_subcategory = chip111.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip110c(object sender, EventArgs e)
		{

			Global.service_subcategory = chip110.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip103c(object sender, EventArgs e)
		{

			Global.service_subcategory = chip103.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip102c(object sender, EventArgs e)
		{

			Global.service_subcategory = chip102.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip101c(object sender, EventArgs e)
		{

			Global.service_subcategory = chip101.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip100c(object sender, EventArgs e)
		{

			Global.service_subcategory = chip100.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		/// <summary>
		/// The value is read back from chip91.Text instead of from sender, so this handler records
		/// chip91's text whichever control raised the event.
		/// </summary>
		void chip91c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip91.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip90c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip90.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip86c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip86.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip85c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip85.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip84c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip84.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip83c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip83.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip82c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip82.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip81c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip81.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		/// <summary>
		/// Any change to the label prefix or to the hiding step has to be repeated in every
		/// handler, since each copies the same three steps.
		/// </summary>
		void chip80c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip80.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip72c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip72.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip71c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip71.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip70c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip70.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip62c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip62.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip61c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip61.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		void chip60c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip60.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}

		/// <summary>
		/// Same three steps for chip54. Global.service_subcategory is left for other code to read
		/// after this page.
		/// </summary>
		void chip54c(object sender, EventArgs e)
		{
			Global.service_subcategory = chip54.Text;
			lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

			SubCategoryChip.IsVisible = false;
		}
	}

}
