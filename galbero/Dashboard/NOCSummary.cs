/*
 * Drives a dashboard page with a slide-out drawer menu and a segmented control, both of which open
 * other pages as modals. The constructor fills the drawer list and disables the segmented control.
 * OnAppearing awaits ChartRefreshItems and only then enables the control. The menu labels must
 * match, character for character, the strings compared in listView_ItemSelected, which rebuilds
 * the same list after each pick. The page hides itself when the segmented control opens a modal,
 * and OnAppearing makes it visible again.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.SfGauge.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.BadgeView;
using galbero.LogIn;
using galbero.Services;
using Syncfusion.SfNavigationDrawer.XForms;



namespace galbero.Dashboard
{
    public partial class NOCSummary : ContentPage
    {
        /// <summary>
        /// Assigned in the constructor from tblnocsummaryManager.DefaultManager, so this page holds
        /// that shared instance rather than building its own.
        /// </summary>
        tblnocsummaryManager supportManager;

        /// <summary>
        /// HTML table fragments, one field per tile section (the digits in each name group them,
        /// for example 11 to 14 and 21 to 24). They start with zero counts, a 90% target, 0%
        /// achieved or NA dates.
        /// </summary>
        string subitemcolor11 = "<div><table style='min-width:250px !important'><tr><td align='left'>Total LOB</td><td align='right'>0</td></tr><tr><td align='left'>Submitted</td><td align='right'>0</td></tr></table></div>";
        string subitemcolor12 = "<div><table style='min-width:250px !important'><tr><td align='left' width='73%'>Red Exceptions</td><td align='right'>0</td></tr><tr><td align='left' width='73%'>Red Validation Failed</td><td align='right'>0</td></tr><tr><td align='left' width='73%'>Red No submission</td><td align='right'>0</td></tr></table></div>";
        string subitemcolor13 = "<div><table style='min-width:250px !important'><tr><td align='left' width='75%'>Validation Failed</td><td align='right'>0</td></tr></table></div>";
        string subitemcolor14 = "<div><table style='min-width:250px !important'><tr><td align='left'>WK1 Red Count</td><td align='left'>WK2 Red Count</td><td align='left'>WK3 Red Count</td></tr><tr><td align='left'>0</td><td align='left'>0</td><td align='left'>0</td></tr></table></div>";

        string subitemcolor21 = "<div ><table style='min-width:250px !important'><tr><td align='left'>Target</td><td align='right'>90%</td></tr><tr><td align='left'>Achieved</td><td align='right'>0%</td></tr></table></div>";
        string subitemcolor22 = "<div><table><tr><td align='left'>Deployment Date</td><td align='left'>Kick of Date</td></tr><tr><td align='left'>NA</td><td align='left'>NA</td></tr></table></div>";
        string subitemcolor23 = "<div><table style='min-width:250px !important'><tr><td align='left'>Std App Count</td><td align='right'>0</td></tr><tr><td align='left'>Non-std App Count</td><td align='right'>0</td></tr></table></div>";
        string subitemcolor24 = "<div><table><tr><td align='left' width='90%'>Team Size</td><td align='right'>0</td></tr><tr><td align='left'>NetGain BRs</td><td align='right'>0</td></tr></table></div>";

        string subitemcolor31 = "<div><table><tr><td align='left' width='70%'>Target</td><td align='right'>90%</td></tr><tr><td align='left'>Achieved</td><td align='right'>0%</td></tr></table></div>";
        string subitemcolor32 = "<div><table><tr><td align='left'>Deployment Date</td><td align='left'>Kick of Date</td></tr><tr><td align='left'>NA</td><td align='left'>NA</td></tr></table></div>";

        string subitemcolor41 = "<div ><table style='min-width:250px !important'><tr><td align='left'>Target</td><td align='right'>90%</td></tr><tr><td align='left'>Achieved</td><td align='right'>0%</td></tr></table></div>";
        string subitemcolor42 = "<div><table ><tr><td align='left'>Deployment Date</td><td align='left'>Kick of Date</td></tr><tr><td align='left'>NA</td><td align='left'>NA</td></tr></table></div>";
        string subitemcolor43 = "<div><table><tr><td align='left' width='88%'>Team Size</td><td align='right'>0</td></tr></table></div>";

        string subitemcolor51 = "<div><table><tr><td align='left'>Target</td><td align='right'>90%</td></tr><tr><td align='left'>Achieved</td><td align='right'>0%</td></tr></table></div>";
        string subitemcolor52 = "<div><table><tr><td align='left'>Deployment Date</td><td align='left'>Kick of Date</td></tr><tr><td align='left'>NA</td><td align='left'>NA</td></tr></table></div>";
        string subitemcolor53 = "<div><table><tr><td align='left'>Team Size</td><td align='right'>0</td></tr></table></div>";
        string subitemcolor54 = "<div><table><tr><td align='left'>Robots</td><td align='right'>0</td></tr><tr><td align='left'>Services</td><td align='right'>0</td></tr></table></div>";

        string subitemcolor61 = "<div><table><tr><td align='left'>Target</td><td align='right'>90%</td></tr><tr><td align='left'>Achieved</td><td align='right'>0%</td></tr></table></div>";
        string subitemcolor62 = "<div><table>tr><td align='left'>Deployment Date</td><td align='left'>Kick of Date</td></tr><tr><td align='left'>NA</td><td align='left'>NA</td></tr></table></div>";

        string subitemcolor71 = "<div><table><tr><td align='left'>Target</td><td align='right'>90%</td></tr><tr><td align='left'>Achieved</td><td align='right'>0%</td></tr></table></div>";
        string subitemcolor81 = "<div><table><tr><td align='left'>Target</td><td align='right'>90%</td></tr><tr><td align='left'>Acheived</td><td align='right'>0%</td></tr></table></div>";

        public NOCSummary()
        {
            InitializeComponent();
            supportManager = tblnocsummaryManager.DefaultManager;

            // Keeps the segmented control inert until OnAppearing has finished ChartRefreshItems,
            // so its SelectionChanged handler cannot open pages before the charts load.
            ControlButton.IsEnabled = false;
            // Stores the flag as the string "true" on the static Global class, so any other page
            // reading Global.KanbanSearch sees it once this page has been built.
            Global.KanbanSearch = "true";
            // The order here sets the drawer's display order. Each label has to equal a literal in
            // listView_ItemSelected, or picking it opens nothing.
            var actionmenu = new List<string>();
            actionmenu.Add("NOC Overall Progress");
            actionmenu.Add("Show Sunburst");
            actionmenu.Add("Pre Sales");
            actionmenu.Add("Transformation");
            actionmenu.Add("Automation");
            actionmenu.Add("Transition");
            actionmenu.Add("Localization");
            actionmenu.Add("SDE 3.0");
            actionmenu.Add("Continuous Improvement");
            actionmenu.Add("Sattelite NOC");
            actionmenu.Add("All Projects");
            actionmenu.Add("Kanban Board");
            listView.ItemsSource = actionmenu;
        }

        private void hamburgerButton_Clicked(object sender, EventArgs e)
        {
            navigationDrawer.ToggleDrawer();
        }


        private async void listView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Returns early for any non-string selection, null included. That covers the selection
            // changes made by the reset at the end of this method.
            if (!(e.SelectedItem is string))
                return;
            // The labels are matched with exact, case-sensitive string equality. "Sattelite NOC"
            // has no branch, so picking it only resets the list and closes the drawer.
            if (e.SelectedItem.ToString() == "Show Sunburst")
            {
                await Navigation.PushModalAsync(new nocsunburst());
            }
            else if (e.SelectedItem.ToString() == "NOC Overall Progress")
            {
                await Navigation.PushModalAsync(new galbero.Circle.MultipleCircle());
            }
            else if (e.SelectedItem.ToString() == "Pre Sales")
            {
                // Opens a fresh instance of this same page as a modal. That instance runs its own
                // constructor and OnAppearing, including the disabled-then-enabled control and the
                // chart refresh.
                await Navigation.PushModalAsync(new galbero.Dashboard.NOCSummary());
            }
            else if (e.SelectedItem.ToString() == "Transformation")
            {
                // Three labels (Transformation, Transition, Continuous Improvement) all open a new
                // OaPerformanceView. Three others (SDE 3.0, Localization, Automation) all open a
                // new sunburst.
                await Navigation.PushModalAsync(new LogIn.OaPerformanceView());
            }

            else if (e.SelectedItem.ToString() == "Transition")
            {
                await Navigation.PushModalAsync(new LogIn.OaPerformanceView());
            }
            else if (e.SelectedItem.ToString() == "Continuous Improvement")
            {
                await Navigation.PushModalAsync(new LogIn.OaPerformanceView());
            }
            else if (e.SelectedItem.ToString() == "SDE 3.0")
            {
                await Navigation.PushModalAsync(new sunburst());
            }
            else if (e.SelectedItem.ToString() == "Localization")
            {
                await Navigation.PushModalAsync(new sunburst());
            }
            else if (e.SelectedItem.ToString() == "Automation")
            {
                await Navigation.PushModalAsync(new sunburst());
            }

            else if (e.SelectedItem.ToString() == "All Projects")
            {
                await Navigation.PushModalAsync(new galbero.LogIn.ProjectUpdateView());
            }
            else if (e.SelectedItem.ToString() == "Kanban Board")
            {
                await Navigation.PushModalAsync(new galbero.AgileKanban.CustomKanban());
            }




            // Clearing ItemsSource and SelectedItem, then assigning a new list, removes the
            // highlight so the same label can be picked again. The selection changes this raises
            // are caught by the string check at the top.
            listView.ItemsSource = null;
            listView.SelectedItem = -1;
            var actionmenu = new List<string>();

            actionmenu.Add("NOC Overall Progress");
            actionmenu.Add("Show Sunburst");
            actionmenu.Add("Pre Sales");
            actionmenu.Add("Transformation");
            actionmenu.Add("Automation");
            actionmenu.Add("Transition");
            actionmenu.Add("Localization");
            actionmenu.Add("SDE 3.0");
            actionmenu.Add("Continuous Improvement");
            actionmenu.Add("Sattelite NOC");
            actionmenu.Add("All Projects");
            actionmenu.Add("Kanban Board");
            listView.ItemsSource = actionmenu;
            // Runs after the awaited modal push has finished, so the drawer toggles closed behind
            // the opened page.
            navigationDrawer.ToggleDrawer();
        }




        /// <summary>
        /// The async void override means Xamarin.Forms does not wait for the chart refresh. The
        /// page shows while ChartRefreshItems runs, and the control is enabled once it finishes.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Undoes the IsVisible = false set by the segmented-control handler, so the page is
            // visible again when it reappears.
            this.IsVisible = true;

            await ChartRefreshItems(true, true);
            ControlButton.IsEnabled = true;

        }

        /// <summary>
        /// Index 1 opens nocsunburst and index 2 opens sunburst. Any other index, such as 0, does
        /// nothing here.
        /// </summary>
        private async void SfSegmentedControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            var selectedIndex = ControlButton.SelectedIndex;
            if (ControlButton.SelectedIndex == 1)
            {
                await Navigation.PushModalAsync(new nocsunburst());
                // Hidden only after the modal push has been awaited, so the page disappears behind
                // the new modal rather than before it opens.
                this.IsVisible = false;
            }
            if (ControlButton.SelectedIndex == 2)
            {
                await Navigation.PushModalAsync(new sunburst());
                this.IsVisible = false;
            }

        }
    }
}
