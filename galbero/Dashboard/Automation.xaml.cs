/*
 * Builds a dashboard page of five Syncfusion charts: two radar charts of progress topics and three
 * grouped column charts comparing alarm figures per operator name. When the page appears, and
 * again whenever a city is picked in the combo box, the page takes a one-slot semaphore, clears
 * every chart's series, and then awaits the five refresh methods in a fixed order. Each refresh
 * fetches rows from its manager, sets the chart's title and axes, and adds series bound to row
 * properties by name. The constructor loads the city list into Global.cityList, which feeds the
 * combo box. A nested scope object shows the shared activity indicator during each fetch.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using galbero.Services;
using galbero.Models;
using Xamarin.Forms;
using Syncfusion.XForms.ComboBox;
using Syncfusion.SfChart.XForms;
using System.Web;


namespace galbero.Dashboard
{
    public partial class Automation : ContentPage
    {
        /// <summary>
        /// Data sources for the charts and the city list, each the shared DefaultManager assigned
        /// in the constructor; alarmttManager serves both the trouble-ticket chart and the
        /// work-order chart.
        /// </summary>
        tbloaspecialverManager supportManager;
        tblautoimpverManager autoimpManager;
        tbloaautomationalarmManager alarmactionManager;
        tblalarmvsttManager alarmttManager;
        tblCityManager cityManager;
        /// <summary>
        /// A capacity of one serializes full reloads: OnAppearing and CityComboValue both clear and
        /// refill the same charts, and without the lock a city change during a reload could
        /// interleave their Clear and Add calls.
        /// </summary>
        private readonly SemaphoreSlim reloadLock = new SemaphoreSlim(1, 1);
        public Automation()
        {
            InitializeComponent();
            supportManager = tbloaspecialverManager.DefaultManager;
            autoimpManager = tblautoimpverManager.DefaultManager;
            alarmactionManager = tbloaautomationalarmManager.DefaultManager;
            alarmttManager = tblalarmvsttManager.DefaultManager;
            cityManager = tblCityManager.DefaultManager;

                // GetCities is async void and not awaited, so the constructor goes on to set the
                // defaults below before the city list arrives; the combo box gets its source only
                // once that fetch completes.
                GetCities();
                // Same values that CityComboValue writes when nothing is selected; nothing in this
                // page reads them back.
                Global.operatorName = "Overall";
                Global.operatorCode = "global";
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

              // Waits for any reload already running to finish before touching the charts.
              await reloadLock.WaitAsync();
              try
              {
              // Every refresh method adds new series rather than replacing existing ones, so the
              // old series are cleared first; without this, each appearance would stack another
              // copy on every chart.
              chart.Series.Clear();
              chart3.Series.Clear();
              chart2.Series.Clear();
              chart4.Series.Clear();
              chart5.Series.Clear();

              // The refreshes run one after another; findTTRefreshItems and findWORefreshItems
              // both write Global.AlarmorTT before fetching, so running them in sequence keeps
              // each fetch paired with its own value, and the value left afterwards is "wo".
              await ChartRefreshItems(true, true);
              await AutoImpRefreshItems(true, true);
              await alarmactionRefreshItems(true, true);
              await findTTRefreshItems(true, true);
              await findWORefreshItems(true, true);
              }
              finally
              {
                  // Released in finally, so an exception in the reload cannot keep later reloads
                  // waiting.
                  reloadLock.Release();
              }

        }
        public async void CityComboValue(Object sender, EventArgs e)
        {
            // A negative SelectedIndex means no item is chosen, and that case falls back to the
            // overall selection.
            if (comboBox.SelectedIndex >= 0)
            {
                Global.operatorName = comboBox.SelectedValue.ToString();
                // The index is applied to Global.cityList because getCityList built the combo
                // source by walking that list in order; for index 2, the code comes from the third
                // city record.
                Global.operatorCode = Global.cityList.ElementAt(comboBox.SelectedIndex).Code.ToString();
            }
            else
            {
                Global.operatorName = "Overall";
                Global.operatorCode = "global";
            }

            // Same reset and reload sequence as OnAppearing, under the same lock, so a selection
            // change waits for any reload in progress.
            await reloadLock.WaitAsync();
            try
            {
            // Reset graphs
            chart.Series.Clear();
            chart3.Series.Clear();
            chart2.Series.Clear();
            chart4.Series.Clear();
            chart5.Series.Clear();

            await ChartRefreshItems(true, true);
            await AutoImpRefreshItems(true, true);
            await alarmactionRefreshItems(true, true);
            await findTTRefreshItems(true, true);
            await findWORefreshItems(true, true);
            }
            finally
            {
                reloadLock.Release();
            }
        }
        private async void GetCities()
        {
            try
           {
                  // ToList produces a list that getCityList and CityComboValue then read by
                  // position.
                  Global.cityList = (await cityManager.GetTodoItemsAsync(true)).ToList();
                               // Runs only after the fetch succeeds; any exception in the fetch or
                               // in building the list is caught below, and this call then sets no
                               // combo source.
                               getCityList();
               


            }
            catch
            {

            }
        }

        private void getCityList()
        {

            List<string> cityBoxList = new List<String>();


            // Each entry has its own try, so a record whose City fails to convert is skipped and
            // the remaining names still load.
            for (int i = 0; Global.cityList.Count > i; i++)
            {
                try
                {
                    cityBoxList.Add(Global.cityList.ElementAt(i).City.ToString());
                }
                catch { }
            }

            // The source is set once the list is complete; editable mode with filtering lets the
            // user type to narrow the names, and the drop-down height is capped at 200.
            comboBox.ComboBoxSource = cityBoxList;
            comboBox.MaximumDropDownHeight = 200;
            comboBox.IsEditableMode = true;
            comboBox.AllowFiltering = true;
            comboBox.ShowDropDownHeaderView = true;
            comboBox.ShowSuggestionsOnFocus = true;

        }

        async Task findWORefreshItems(bool showActivityIndicator, bool syncItems)
        {
         
            // Set before the fetch because findTTRefreshItems calls the same alarmttManager, and
            // this shared value is the only input that differs between the two methods.
            Global.AlarmorTT = "wo";

            using (var scope = new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {

               try
                {
                    // Any exception from the fetch or the chart setup lands in the empty catch
                    // below, leaving chart5 without series.
                    var items = await alarmttManager.GetTodoItemsAsync(true);

                    chart5.Title.Text = "Alarm Vs Work Orders";
                    chart5.Title.FontSize = 18;
                    chart5.Title.TextColor = Color.OrangeRed;
                    CategoryAxis categoryAxis = new CategoryAxis();
                    chart5.PrimaryAxis = categoryAxis;
                    NumericalAxis numericalAxis = new NumericalAxis();
                    chart5.SecondaryAxis = numericalAxis;


                    // The four column series share the same rows and X path, so each operator name
                    // gets a group of four columns; each Y path is a property name resolved on the
                    // row objects and must match it exactly.
                    ColumnSeries series = new ColumnSeries();
                    series.ItemsSource = items;
                    series.XBindingPath = "Operatorname";
                    series.YBindingPath = "Autofm";
                    chart5.Series.Add(series);
                    ColumnSeries series2 = new ColumnSeries();
                    series2.ItemsSource = items;
                    series2.XBindingPath = "Operatorname";
                    series2.YBindingPath = "Automate";
                    chart5.Series.Add(series2);
                    ColumnSeries series3 = new ColumnSeries();
                    series3.ItemsSource = items;
                    series3.XBindingPath = "Operatorname";
                    series3.YBindingPath = "Semiauto";
                    chart5.Series.Add(series3);
                    ColumnSeries series4 = new ColumnSeries();
                    series4.ItemsSource = items;
                    series4.XBindingPath = "Operatorname";
                    series4.YBindingPath = "Manual";
                    chart5.Series.Add(series4);
                }
                catch { };

          }
       }

        async Task findTTRefreshItems(bool showActivityIndicator, bool syncItems)
        {
            // Written before the fetch, mirroring findWORefreshItems, which sets "wo" and queries
            // the same manager.
            Global.AlarmorTT = "tt";

            using (var scope = new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                try
                {
                    var items = await alarmttManager.GetTodoItemsAsync(true);

                    chart4.Title.Text = "Alarm Vs Trouble Tickets";
                    chart4.Title.FontSize = 18;
                    chart4.Title.TextColor = Color.OrangeRed;
                    CategoryAxis categoryAxis = new CategoryAxis();
                    chart4.PrimaryAxis = categoryAxis;
                    NumericalAxis numericalAxis = new NumericalAxis();
                    chart4.SecondaryAxis = numericalAxis;


                    ColumnSeries series = new ColumnSeries();
                    series.ItemsSource = items;
                    series.XBindingPath = "Operatorname";
                    series.YBindingPath = "Autofm";
                    chart4.Series.Add(series);
                    ColumnSeries series2 = new ColumnSeries();
                    series2.ItemsSource = items;
                    series2.XBindingPath = "Operatorname";
                    series2.YBindingPath = "Automate";
                    chart4.Series.Add(series2);
                    ColumnSeries series3 = new ColumnSeries();
                    series3.ItemsSource = items;
                    series3.XBindingPath = "Operatorname";
                    series3.YBindingPath = "Semiauto";
                    chart4.Series.Add(series3);
                    ColumnSeries series4 = new ColumnSeries();
                    series4.ItemsSource = items;
                    series4.XBindingPath = "Operatorname";
                    series4.YBindingPath = "Manual";
                    chart4.Series.Add(series4);

                }
                catch { };

            }
        }

        async Task alarmactionRefreshItems(bool showActivityIndicator, bool syncItems)
        {

            using (var scope = new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                try
                {

                    var items = await alarmactionManager.GetTodoItemsAsync(true);

                    chart3.Title.Text = "Alarm Vs Actions";
                    chart3.Title.FontSize = 18;
                    chart3.Title.TextColor = Color.OrangeRed;
                    CategoryAxis categoryAxis = new CategoryAxis();
                    chart3.PrimaryAxis = categoryAxis;
                    NumericalAxis numericalAxis = new NumericalAxis();
                    chart3.SecondaryAxis = numericalAxis;


                    ColumnSeries series = new ColumnSeries();
                    series.ItemsSource = items;
                    series.XBindingPath = "Operatorname";
                    series.YBindingPath = "Enriched";
                    chart3.Series.Add(series);
                    ColumnSeries series2 = new ColumnSeries();
                    series2.ItemsSource = items;
                    series2.XBindingPath = "Operatorname";
                    series2.YBindingPath = "Correlated";
                    chart3.Series.Add(series2);
                    ColumnSeries series3 = new ColumnSeries();
                    series3.ItemsSource = items;
                    series3.XBindingPath = "Operatorname";
                    // The binding path must match the model's property name exactly as spelled,
                    // Ackowledged included, or this series shows no values.
                    series3.YBindingPath = "Ackowledged";
                    chart3.Series.Add(series3);
                    ColumnSeries series4 = new ColumnSeries();
                    series4.ItemsSource = items;
                    series4.XBindingPath = "Operatorname";
                    series4.YBindingPath = "Filtered";
                    chart3.Series.Add(series4);
                }
                catch { };
            }
        }

        async Task ChartRefreshItems(bool showActivityIndicator, bool syncItems)
        {
            // Reset to zero on every refresh; AutoImpRefreshItems resets it too, and nothing in
            // this page reads it.
            Global.NotificationEntryCount = 0;

            using (var scope = new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                try
                {

                    var items = await supportManager.GetTodoItemsAsync(true);

                    chart.Title.Text = "Transformation Progress";
                    chart.Title.FontSize = 18;
                    chart.Title.TextColor = Color.OrangeRed;
                    CategoryAxis categoryAxis = new CategoryAxis();
                    chart.PrimaryAxis = categoryAxis;
                    // The radial scale is fixed at 0 to 10 instead of being fitted to the data, so
                    // polygon sizes are comparable across refreshes; with Interval 10, the steps
                    // fall only at 0 and 10.
                    NumericalAxis numericalAxis = new NumericalAxis()
                    {
                        Minimum = 0,
                        Maximum = 10,
                        Interval = 10
                    };
                    chart.SecondaryAxis = numericalAxis;
                    // With the axis hidden, only the polygon shape and the tooltips convey the
                    // values.
                    chart.SecondaryAxis.IsVisible = false;
                    // Each row's Topic becomes a spoke and its Valuename the distance along it;
                    // tooltips show the exact values.
                    RadarSeries series5 = new RadarSeries();
                    series5.ItemsSource = items;
                    series5.XBindingPath = "Topic";
                    series5.YBindingPath = "Valuename";
                    series5.Color = Color.OrangeRed;
                    series5.StrokeColor = Color.OrangeRed;
                    series5.StrokeWidth = 2;
                    series5.EnableTooltip = true;
                    chart.Series.Add(series5);

                }
                catch{ };

            }

        }
        async Task AutoImpRefreshItems(bool showActivityIndicator, bool syncItems)
        {
            Global.NotificationEntryCount = 0;
            using (var scope = new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                try
                {
                    // Built the same way as ChartRefreshItems, but from autoimpManager into chart2
                    // and drawn in Orange instead of OrangeRed.
                    var items = await autoimpManager.GetTodoItemsAsync(true);
                    chart2.Title.Text = "Automation Progress";
                    chart2.Title.FontSize = 18;
                    chart2.Title.TextColor = Color.OrangeRed;
                    CategoryAxis categoryAxis = new CategoryAxis();
                    chart2.PrimaryAxis = categoryAxis;
                    NumericalAxis numericalAxis = new NumericalAxis()
                    {
                        Minimum = 0,
                        Maximum = 10,
                        Interval = 10
                    };
                    chart2.SecondaryAxis = numericalAxis;
                    chart2.SecondaryAxis.IsVisible = false;
                    RadarSeries series5 = new RadarSeries();
                    series5.ItemsSource = items;
                    series5.XBindingPath = "Topic";
                    series5.YBindingPath = "Valuename";
                    series5.Color = Color.Orange;
                    series5.StrokeColor = Color.Orange;
                    series5.StrokeWidth = 2;
                    series5.EnableTooltip = true;
                    chart2.Series.Add(series5);

                }
                catch { };


            }

        }

        void QuickTourClicked(Object sender, EventArgs e)
        {
            // Hides the page itself rather than a single view, since this is the ContentPage.
            this.IsVisible = false;

        }
        void BCallBrowserClicked(Object sender, EventArgs e)
        {
            // Opens a fixed external video address with the device's default handler; the page
            // itself is not changed.
            Device.OpenUri(new System.Uri("https://youtu.be/ylyQPR-L_38"));

        }

        /// <summary>
        /// Shows the given indicator for the lifetime of a using block and keeps it visible for at
        /// least two seconds from construction, so a faster fetch still leaves it up for the full
        /// two seconds.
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
                    // The delay starts at construction, not at Dispose: a 500 ms fetch leaves the
                    // indicator up until about 2000 ms, while a 3000 ms fetch finds the delay
                    // already finished and hides it right at disposal.
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    // A completed task keeps the field non-null; Dispose does not use it in this
                    // branch.
                    indicatorDelay = Task.FromResult(0);
                }
            }

            void SetIndicatorActivity(bool isActive)
            {
                indicator.IsVisible = isActive;
                indicator.IsRunning = isActive;
            }

            public void Dispose()
            {
                if (showIndicator)
                {
                    // Hiding is queued as a continuation on the synchronization context captured
                    // at Dispose, so the indicator is changed on that context and not on a
                    // thread-pool thread; Dispose returns without waiting.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }

    }



}
