/*
 * Shows a Syncfusion sunburst chart with a segmented control that switches between views.
 * Selecting a segment stores a choice in Global.transformationSelection and updates the header
 * label. It then awaits supportManager.GetTodoItemsAsync(true) and binds a new SunburstViewModel,
 * so the chart's ItemsSource follows its DataSource property. The fourth segment instead opens a
 * modal page and hides this one. ChartRefreshItems sets the value path, three grouping levels and
 * the title inside a scope that shows a busy indicator.
 */
using System;
using System.Threading.Tasks;
using galbero.Dashboard;
using galbero.Services;
using Syncfusion.SfSunburstChart.XForms;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class sunburst : ContentPage
    {
        /// <summary>
        /// Taken from tbloaspecialverManager.DefaultManager in the constructor and reused by every
        /// selection change that loads data.
        /// </summary>
        private tbloaspecialverManager supportManager;

        public sunburst()
        {
            InitializeComponent();
            supportManager = tbloaspecialverManager.DefaultManager;

        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

        }

        /// <summary>
        /// Levels run from the center outward: Operatorname, then Topic, then Subtopic. Each item's
        /// size comes from its Valuename member, and the items come through the DataSource binding.
        /// </summary>
        async Task ChartRefreshItems(bool showActivityIndicator, bool syncItems)
        {
            using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                sunburstChart.SetBinding(SfSunburstChart.ItemsSourceProperty, "DataSource");
                var newchart = new SfSunburstChart();
                sunburstChart.ValueMemberPath = "Valuename";
                sunburstChart.Levels.Add
                   (
                       new SunburstHierarchicalLevel()
                       {
                           GroupMemberPath = "Operatorname"
                       });
                sunburstChart.Levels.Add
                   (
                       new SunburstHierarchicalLevel()
                       {
                           GroupMemberPath = "Topic"
                       });
                sunburstChart.Levels.Add
                   (
                       new SunburstHierarchicalLevel()
                       {
                           GroupMemberPath = "Subtopic"
                       });
                sunburstChart.IsVisible = true;
                SunburstChartTitle Title = new SunburstChartTitle();
                Title.Text = "Automation Progress";
                sunburstChart.Title = Title;
                sunburstChart.Focus();
            }
        }

        private async void SfSegmentedControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {

            // Only the last if has the else branch. Indices 0 to 2 set the selection and label,
            // then also run the else branch and load data. Index 3 navigates and skips the load.
            if (ControlButton.SelectedIndex == 0)
            {
                Global.transformationSelection = "SDE";
                sunburstChart.Title.Text = "";
                lblTop.Text = "SDE 3.0 Implementation";

            }
            if (ControlButton.SelectedIndex == 1)
            {
                Global.transformationSelection = "Automation";
                sunburstChart.Title.Text = "";
                lblTop.Text = "Automation Progress";
            }
            if (ControlButton.SelectedIndex == 2)
            {
                Global.transformationSelection = "Localization";
                sunburstChart.Title.Text = "";
                lblTop.Text = "Localization Update";
            }
            if (ControlButton.SelectedIndex == 3)
            {
                await Navigation.PushModalAsync(new galbero.LogIn.OaPerformanceView());
                IsVisible = false;
            }

            else
            {
                // The view model is created only after this awaited call completes. Rebinding
                // ItemsSource to "DataSource" attaches the chart to the new binding context.
                await supportManager.GetTodoItemsAsync(true);
                this.BindingContext = new SunburstViewModel();
                sunburstChart.SetBinding(SfSunburstChart.ItemsSourceProperty, "DataSource");

            }



        }

        /// <summary>
        /// Only hides the page; no navigation happens here.
        /// </summary>
        private void LogIn_Clicked(object sender, EventArgs e)
        {
            IsVisible = false;
        }

        /// <summary>
        /// Shows the indicator on creation when asked, and hides it on Dispose no sooner than 2000
        /// ms after creation. For example, work that takes 300 ms leaves the indicator up for about
        /// 1700 ms more, so it never just flickers.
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
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    // With no indicator requested, the delay is an already completed task and
                    // Dispose changes nothing.
                    indicatorDelay = Task.FromResult(0);
                }
            }

            private void SetIndicatorActivity(bool isActive)
            {
                indicator.IsVisible = isActive;
                indicator.IsRunning = isActive;
            }

            public void Dispose()
            {
                if (showIndicator)
                {
                    // The continuation is scheduled on the synchronization context current at
                    // Dispose, so IsVisible and IsRunning are set on the UI thread when disposal
                    // happens there. Dispose returns without waiting for it.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }
    }
}
