#pragma warning disable CS1591
namespace galbero.Leads {
    
    
    public partial class NewSales : global::Xamarin.Forms.ContentPage {
        
        // NewSales.xaml is missing and nothing opens this page: its named elements are declared here,
        // and InitializeComponent builds no view. __InitComponentRuntime is kept but not called, since it
        // loads that missing XAML.
        private global::Xamarin.Forms.StackLayout MainStackView;
        private global::Xamarin.Forms.Label lblStat, lblSubCategory, lblCity, lblDetails, lblStat1;
        private global::Xamarin.Forms.ActivityIndicator syncIndicator;
        private global::Syncfusion.XForms.Buttons.SfChipGroup CategoryChip, SubCategoryChip;
        private global::Syncfusion.XForms.Buttons.SfChip mchip0, mchip1, mchip2, mchip4, mchip3, mchip5, mchip6, mchip7, mchip8, mchip10, mchip9, mchip11, mchip12;
        private global::Syncfusion.XForms.Buttons.SfChip chip00, chip01, chip02, chip10, chip11, chip12, chip13, chip14, chip20, chip21, chip22;
        private global::Syncfusion.XForms.Buttons.SfChip chip30, chip31, chip32, chip33, chip34, chip35, chip36, chip37, chip38, chip39, chip310;
        private global::Syncfusion.XForms.Buttons.SfChip chip40, chip41, chip42, chip50, chip51, chip52, chip53, chip54, chip60, chip61, chip62;
        private global::Syncfusion.XForms.Buttons.SfChip chip70, chip71, chip72, chip80, chip81, chip82, chip83, chip84, chip85, chip86;
        private global::Syncfusion.XForms.Buttons.SfChip chip90, chip91, chip100, chip101, chip102, chip103, chip110, chip111, chip112, chip113, chip120;
        private global::Xamarin.Forms.Picker serviceNeeded1, status_picker, TG_picker, Completion_picker;
        private global::Xamarin.Forms.Entry serviceNeeded, LeadName, LeadEmail, LeadContactNo, postCode, City;
        private global::Syncfusion.XForms.ComboBox.SfComboBox comboBox;
        private global::Xamarin.Forms.Editor leaddetails;
        private global::Xamarin.Forms.Button SubmitLeads, CloseWindow;
        
        private void InitializeComponent() {
        }
        
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(NewSales));
            MainStackView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "MainStackView");
            lblStat = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblStat");
            syncIndicator = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ActivityIndicator>(this, "syncIndicator");
            CategoryChip = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChipGroup>(this, "CategoryChip");
            mchip0 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "mchip0");
            mchip1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "mchip1");
            mchip2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "mchip2");
            mchip4 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "mchip4");
            mchip3 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "mchip3");
            mchip5 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "mchip5");
            mchip6 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "mchip6");
            mchip7 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "mchip7");
            mchip8 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "mchip8");
            mchip10 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "mchip10");
            mchip9 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "mchip9");
            mchip11 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "mchip11");
            mchip12 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "mchip12");
            lblSubCategory = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblSubCategory");
            SubCategoryChip = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChipGroup>(this, "SubCategoryChip");
            chip00 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip00");
            chip01 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip01");
            chip02 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip02");
            chip10 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip10");
            chip11 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip11");
            chip12 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip12");
            chip13 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip13");
            chip14 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip14");
            chip20 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip20");
            chip21 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip21");
            chip22 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip22");
            chip30 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip30");
            chip31 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip31");
            chip32 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip32");
            chip33 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip33");
            chip34 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip34");
            chip35 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip35");
            chip36 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip36");
            chip37 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip37");
            chip38 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip38");
            chip39 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip39");
            chip310 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip310");
            chip40 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip40");
            chip41 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip41");
            chip42 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip42");
            chip50 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip50");
            chip51 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip51");
            chip52 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip52");
            chip53 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip53");
            chip54 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip54");
            chip60 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip60");
            chip61 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip61");
            chip62 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip62");
            chip70 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip70");
            chip71 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip71");
            chip72 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip72");
            chip80 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip80");
            chip81 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip81");
            chip82 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip82");
            chip83 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip83");
            chip84 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip84");
            chip85 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip85");
            chip86 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip86");
            chip90 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip90");
            chip91 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip91");
            chip100 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip100");
            chip101 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip101");
            chip102 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip102");
            chip103 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip103");
            chip110 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip110");
            chip111 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip111");
            chip112 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip112");
            chip113 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip113");
            chip120 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.Buttons.SfChip>(this, "chip120");
            serviceNeeded1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Picker>(this, "serviceNeeded1");
            status_picker = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Picker>(this, "status_picker");
            TG_picker = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Picker>(this, "TG_picker");
            Completion_picker = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Picker>(this, "Completion_picker");
            serviceNeeded = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Entry>(this, "serviceNeeded");
            LeadName = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Entry>(this, "LeadName");
            LeadEmail = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Entry>(this, "LeadEmail");
            LeadContactNo = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Entry>(this, "LeadContactNo");
            comboBox = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.XForms.ComboBox.SfComboBox>(this, "comboBox");
            postCode = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Entry>(this, "postCode");
            City = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Entry>(this, "City");
            lblCity = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblCity");
            lblDetails = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblDetails");
            leaddetails = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Editor>(this, "leaddetails");
            lblStat1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblStat1");
            SubmitLeads = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "SubmitLeads");
            CloseWindow = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "CloseWindow");
        }
        
        /// <summary>
        /// An activity scope that shows the indicator at once and hides it no earlier than two seconds later
        /// </summary>
        private class ActivityIndicatorScope : System.IDisposable {
            
            private bool showIndicator;
            
            private global::Xamarin.Forms.ActivityIndicator indicator;
            
            private System.Threading.Tasks.Task indicatorDelay;
            
            public ActivityIndicatorScope(global::Xamarin.Forms.ActivityIndicator indicator, bool showIndicator) {
                this.indicator = indicator;
                this.showIndicator = showIndicator;
                if (showIndicator) {
                    indicatorDelay = System.Threading.Tasks.Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else {
                    indicatorDelay = System.Threading.Tasks.Task.FromResult(0);
                }
            }
            
            private void SetIndicatorActivity(bool isActive) {
                indicator.IsVisible = isActive;
                indicator.IsRunning = isActive;
            }
            
            public void Dispose() {
                if (showIndicator) {
                    indicatorDelay.ContinueWith((t) => {
                            SetIndicatorActivity(false);
                    }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }
    }
}
#pragma warning restore CS1591
