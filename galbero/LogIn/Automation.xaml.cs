/*
 * Loads items from a shared manager into the page's sunburst chart each time the page appears,
 * with an activity indicator shown while the load runs. The constructor also writes operator name
 * and code into the shared Global state. Two button handlers either hide this page or open a fixed
 * web address in the device's browser.
 */
using galbero.Models;
using galbero.Services;
using Syncfusion.SfSunburstChart.XForms;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.LogIn
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Automation : ContentPage
    {
        /// <summary>
        /// Each manager is taken from its class's DefaultManager in the constructor; of the four,
        /// only supportManager is read by this page's code.
        /// </summary>
        tbloaspecialverManager supportManager;
        tblautoimpverManager autoimpManager;
        tbloaautomationalarmManager alarmactionManager;
        tblalarmvsttManager alarmttManager;
        public Automation()
        {
            InitializeComponent();
            supportManager = tbloaspecialverManager.DefaultManager;
            autoimpManager = tblautoimpverManager.DefaultManager;
            alarmactionManager = tbloaautomationalarmManager.DefaultManager;
            alarmttManager = tblalarmvsttManager.DefaultManager;
            // These Global values are shared state, so every construction of this page overwrites
            // whatever another page set before.
            Global.operatorName = "Overall";
            Global.operatorCode = "global";
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await ChartRefreshItems(showActivityIndicator: true, syncItems: true);
        }

        /// <summary>
        /// Shows the indicator on creation and hides it on Dispose, but the hide waits on a
        /// two-second delay started at creation, so a visible indicator stays up at least two
        /// seconds.
        /// </summary>
        class ActivityIndicatorScope : IDisposable
        {

            bool showIndicator;
            ActivityIndicator indicator;
            Task indicatorDelay;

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
                    // An already completed task, so indicatorDelay is never null.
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
                    // The hide runs as a continuation on the captured synchronization context, so
                    // Dispose returns at once without blocking.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }
        async Task ChartRefreshItems(bool showActivityIndicator, bool syncItems)
        {
            // The scope is disposed only after the awaited fetch finishes or fails, so the
            // indicator covers the whole load.
            using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                try
                {
                    sunburstChart.ItemsSource = await supportManager.GetTodoItemsAsync(true);
                }
                catch (Exception)
                {
                }
            }
        }
        private void QuickTourClicked(object sender, EventArgs e)
        {
            // Hides this page's content instead of navigating away from it.
            this.IsVisible = false;
        }

        private void BCallBrowserClicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://youtu.be/ylyQPR-L_38"));
        }
    }

}
