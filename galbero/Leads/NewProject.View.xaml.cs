/*
 * Builds the lead-entry page entirely in code: a vertical stack of labels, an activity indicator,
 * a category chip group, a subcategory chip group, pickers, entries, a city combo box, a details
 * editor and two buttons, wrapped in a ScrollView. Each interactive control has its event wired to
 * a page handler while it is created. ActivityIndicatorScope is a disposable helper that shows the
 * page's indicator and keeps it up for at least two seconds before hiding it.
 */
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.ComboBox;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace galbero.Leads
{
    public partial class NewProject : ContentPage
    {
        /// <summary>
        /// Controls live in fields so page methods can read or change them after
        /// InitializeComponent runs; until then every field is null.
        /// </summary>
        private StackLayout MainStackView;
        private Label lblStat;
        private ActivityIndicator syncIndicator;
        private SfChipGroup CategoryChip;
        private SfChip mchip0;
        private SfChip mchip1;
        private SfChip mchip2;
        /// <summary>
        /// Added before mchip3 (as mchip10 is before mchip9), so chip 4 shows ahead of chip 3 in
        /// the category group.
        /// </summary>
        private SfChip mchip4;
        private SfChip mchip3;
        private SfChip mchip5;
        private SfChip mchip6;
        private SfChip mchip7;
        private SfChip mchip8;
        private SfChip mchip10;
        private SfChip mchip9;
        private SfChip mchip11;
        private SfChip mchip12;
        private Label lblSubCategory;
        /// <summary>
        /// One group holds all 54 subcategory chips; the 13 category chips sit in CategoryChip.
        /// </summary>
        private SfChipGroup SubCategoryChip;
        private SfChip chip00;
        private SfChip chip01;
        private SfChip chip02;
        private SfChip chip10;
        private SfChip chip11;
        private SfChip chip12;
        private SfChip chip13;
        private SfChip chip14;
        private SfChip chip20;
        private SfChip chip21;
        private SfChip chip22;
        private SfChip chip30;
        private SfChip chip31;
        private SfChip chip32;
        private SfChip chip33;
        private SfChip chip34;
        private SfChip chip35;
        private SfChip chip36;
        private SfChip chip37;
        private SfChip chip38;
        private SfChip chip39;
        private SfChip chip310;
        private SfChip chip40;
        private SfChip chip41;
        private SfChip chip42;
        private SfChip chip50;
        private SfChip chip51;
        private SfChip chip52;
        private SfChip chip53;
        private SfChip chip54;
        private SfChip chip60;
        private SfChip chip61;
        private SfChip chip62;
        private SfChip chip70;
        private SfChip chip71;
        private SfChip chip72;
        private SfChip chip80;
        private SfChip chip81;
        private SfChip chip82;
        private SfChip chip83;
        private SfChip chip84;
        private SfChip chip85;
        private SfChip chip86;
        private SfChip chip90;
        private SfChip chip91;
        private SfChip chip100;
        private SfChip chip101;
        private SfChip chip102;
        private SfChip chip103;
        private SfChip chip110;
        private SfChip chip111;
        private SfChip chip112;
        private SfChip chip113;
        private SfChip chip120;
        private Picker serviceNeeded1;
        private Picker status_picker;
        private Picker TG_picker;
        private Picker Completion_picker;
        private Entry serviceNeeded;
        private Entry LeadName;
        private Entry LeadEmail;
        private Entry LeadContactNo;
        private SfComboBox comboBox;
        private Entry postCode;
        private Entry City;
        private Label lblCity;
        private Label lblDetails;
        private Editor leaddetails;
        private Label lblStat1;
        private Button SubmitLeads;
        private Button CloseWindow;

        /// <summary>
        /// Children appear top to bottom in the order they are added, and Content is set last so
        /// the whole form can scroll.
        /// </summary>
        private void InitializeComponent()
        {
            MainStackView = new StackLayout();

            lblStat = new Label();
            MainStackView.Children.Add(lblStat);

            syncIndicator = new ActivityIndicator();
            MainStackView.Children.Add(syncIndicator);

            //Category chips
            CategoryChip = new SfChipGroup();
            mchip0 = AddChip(CategoryChip, mchip0c);
            mchip1 = AddChip(CategoryChip, mchip1c);
            mchip2 = AddChip(CategoryChip, mchip2c);
            mchip4 = AddChip(CategoryChip, mchip4c);
            mchip3 = AddChip(CategoryChip, mchip3c);
            mchip5 = AddChip(CategoryChip, mchip5c);
            mchip6 = AddChip(CategoryChip, mchip6c);
            mchip7 = AddChip(CategoryChip, mchip7c);
            mchip8 = AddChip(CategoryChip, mchip8c);
            mchip10 = AddChip(CategoryChip, mchip10c);
            mchip9 = AddChip(CategoryChip, mchip9c);
            mchip11 = AddChip(CategoryChip, mchip11c);
            mchip12 = AddChip(CategoryChip, mchip12c);
            MainStackView.Children.Add(CategoryChip);

            lblSubCategory = new Label();
            MainStackView.Children.Add(lblSubCategory);

            //SubCategory chips
            SubCategoryChip = new SfChipGroup();
            chip00 = AddChip(SubCategoryChip, chip00c);
            chip01 = AddChip(SubCategoryChip, chip01c);
            chip02 = AddChip(SubCategoryChip, chip02c);
            chip10 = AddChip(SubCategoryChip, chip10c);
            chip11 = AddChip(SubCategoryChip, chip11c);
            chip12 = AddChip(SubCategoryChip, chip12c);
            chip13 = AddChip(SubCategoryChip, chip13c);
            chip14 = AddChip(SubCategoryChip, chip14c);
            chip20 = AddChip(SubCategoryChip, chip20c);
            chip21 = AddChip(SubCategoryChip, chip21c);
            chip22 = AddChip(SubCategoryChip, chip22c);
            chip30 = AddChip(SubCategoryChip, chip30c);
            chip31 = AddChip(SubCategoryChip, chip31c);
            chip32 = AddChip(SubCategoryChip, chip32c);
            chip33 = AddChip(SubCategoryChip, chip33c);
            chip34 = AddChip(SubCategoryChip, chip34c);
            chip35 = AddChip(SubCategoryChip, chip35c);
            chip36 = AddChip(SubCategoryChip, chip36c);
            chip37 = AddChip(SubCategoryChip, chip37c);
            chip38 = AddChip(SubCategoryChip, chip38c);
            chip39 = AddChip(SubCategoryChip, chip39c);
            chip310 = AddChip(SubCategoryChip, chip310c);
            chip40 = AddChip(SubCategoryChip, chip40c);
            chip41 = AddChip(SubCategoryChip, chip41c);
            chip42 = AddChip(SubCategoryChip, chip42c);
            chip50 = AddChip(SubCategoryChip, chip50c);
            chip51 = AddChip(SubCategoryChip, chip51c);
            chip52 = AddChip(SubCategoryChip, chip52c);
            chip53 = AddChip(SubCategoryChip, chip53c);
            chip54 = AddChip(SubCategoryChip, chip54c);
            chip60 = AddChip(SubCategoryChip, chip60c);
            chip61 = AddChip(SubCategoryChip, chip61c);
            chip62 = AddChip(SubCategoryChip, chip62c);
            chip70 = AddChip(SubCategoryChip, chip70c);
            chip71 = AddChip(SubCategoryChip, chip71c);
            chip72 = AddChip(SubCategoryChip, chip72c);
            chip80 = AddChip(SubCategoryChip, chip80c);
            chip81 = AddChip(SubCategoryChip, chip81c);
            chip82 = AddChip(SubCategoryChip, chip82c);
            chip83 = AddChip(SubCategoryChip, chip83c);
            chip84 = AddChip(SubCategoryChip, chip84c);
            chip85 = AddChip(SubCategoryChip, chip85c);
            chip86 = AddChip(SubCategoryChip, chip86c);
            chip90 = AddChip(SubCategoryChip, chip90c);
            chip91 = AddChip(SubCategoryChip, chip91c);
            chip100 = AddChip(SubCategoryChip, chip100c);
            chip101 = AddChip(SubCategoryChip, chip101c);
            chip102 = AddChip(SubCategoryChip, chip102c);
            chip103 = AddChip(SubCategoryChip, chip103c);
            chip110 = AddChip(SubCategoryChip, chip110c);
            chip111 = AddChip(SubCategoryChip, chip111c);
            chip112 = AddChip(SubCategoryChip, chip112c);
            chip113 = AddChip(SubCategoryChip, chip113c);
            chip120 = AddChip(SubCategoryChip, chip120c);
            MainStackView.Children.Add(SubCategoryChip);

            //Lead fields
            serviceNeeded1 = new Picker();
            serviceNeeded1.SelectedIndexChanged += OnPickerSelection;
            MainStackView.Children.Add(serviceNeeded1);

            status_picker = new Picker();
            status_picker.SelectedIndexChanged += StatusPickStateChanged;
            MainStackView.Children.Add(status_picker);

            TG_picker = new Picker();
            TG_picker.SelectedIndexChanged += TGPickStateChanged;
            MainStackView.Children.Add(TG_picker);

            Completion_picker = new Picker();
            Completion_picker.SelectedIndexChanged += CompletionPickStateChanged;
            MainStackView.Children.Add(Completion_picker);

            serviceNeeded = new Entry();
            MainStackView.Children.Add(serviceNeeded);

            LeadName = new Entry();
            LeadName.Focused += OnNameFocused;
            MainStackView.Children.Add(LeadName);

            LeadEmail = new Entry();
            MainStackView.Children.Add(LeadEmail);

            LeadContactNo = new Entry();
            MainStackView.Children.Add(LeadContactNo);

            comboBox = new SfComboBox();
            comboBox.SelectionChanged += CityComboValue;
            comboBox.Focused += OnComboFocused;
            MainStackView.Children.Add(comboBox);

            postCode = new Entry();
            MainStackView.Children.Add(postCode);

            City = new Entry();
            MainStackView.Children.Add(City);

            lblCity = new Label();
            MainStackView.Children.Add(lblCity);

            lblDetails = new Label();
            MainStackView.Children.Add(lblDetails);

            leaddetails = new Editor();
            leaddetails.Focused += OnEditorFocus;
            MainStackView.Children.Add(leaddetails);

            lblStat1 = new Label();
            MainStackView.Children.Add(lblStat1);

            //Buttons
            SubmitLeads = new Button();
            SubmitLeads.Clicked += OnAdd;
            MainStackView.Children.Add(SubmitLeads);

            CloseWindow = new Button();
            CloseWindow.Clicked += OnClose;
            MainStackView.Children.Add(CloseWindow);

            Content = new ScrollView { Content = MainStackView };
        }

        /// <summary>
        /// Adds the chip, with its Clicked handler, to the group's Items in call order, so the order
        /// of calls above sets the display order of the chips.
        /// </summary>
        private static SfChip AddChip(SfChipGroup group, EventHandler clicked)
        {
            var chip = new SfChip();
            // The handler is attached before the chip joins the group, and the chip is returned so
            // the caller can keep it in its field.
            chip.Clicked += clicked;
            group.Items.Add(chip);
            return chip;
        }

        /// <summary>
        /// Meant for a using block; the hide is queued on Dispose, which returns without waiting
        /// for it.
        /// </summary>
        private class ActivityIndicatorScope : IDisposable
        {
            private bool showIndicator;
            private ActivityIndicator indicator;
            private Task indicatorDelay;

            public ActivityIndicatorScope(ActivityIndicator indicator, bool showIndicator)
            {
                this.indicator = indicator;
                this.showIndicator = showIndicator;

                if (showIndicator)
                {
                    // The delay starts at construction, so work taking 500 ms leaves the indicator
                    // up about 1500 ms after Dispose, while work taking 3000 ms hides it right
                    // after Dispose.
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    // A completed task keeps indicatorDelay non-null even though Dispose ignores
                    // it in this case.
                    indicatorDelay = Task.FromResult(0);
                }
            }

            /// <summary>
            /// Both properties change together, so the indicator is never shown without spinning or
            /// left spinning while hidden.
            /// </summary>
            private void SetIndicatorActivity(bool isActive)
            {
                indicator.IsVisible = isActive;
                indicator.IsRunning = isActive;
            }

            public void Dispose()
            {
                if (showIndicator)
                {
                    // The continuation runs on the synchronization context of the thread calling
                    // Dispose; with no current context, FromCurrentSynchronizationContext throws
                    // InvalidOperationException.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }
    }
}
