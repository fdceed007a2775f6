/*
 * Drives a card view of performance records, where the user pages through cards, filters them, and
 * edits one record's status codes and comment. A refresh loads the records from supportManager
 * into MainCardLayout and copies the visible card's fields into Global; a card change does the
 * same copy. The pickers turn the chosen label into a short code and write it back into Global.
 * Update works in two taps: the first shows the edit controls, and the second builds a record from
 * those Global values, saves it, refreshes the cards and hides the controls. City loading fills a
 * combo box whose index CityComboValue maps back to Global.cityList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Wibci.LogicCommand;
using Xamarin.Forms.Xaml;
using galbero.Models;
using galbero.Interface;
using galbero.Services;
using System.Threading.Tasks;
using Syncfusion.XForms.Cards;

namespace galbero.LogIn
{
    public partial class OaPerformanceView : ContentPage
    {
        /// <summary>
        /// Taken from the shared DefaultManager and used both to fetch the cards and to save an
        /// edited record.
        /// </summary>
        private tbloaPerformanceManager supportManager;
        private tblCityManager cityManager;

        /// <summary>
        /// InitializeComponent must run first, because the named controls used below exist only
        /// after it. The page starts in view mode: the button reads "Update" and every edit control
        /// is hidden, which is the state OnUpdateRequest tests for.
        /// </summary>
        public OaPerformanceView()
        {
            InitializeComponent();
            supportManager = tbloaPerformanceManager.DefaultManager;
            cityManager = tblCityManager.DefaultManager;

            // Not awaited, so the combo box may fill after the constructor returns.
            GetCities();
            ButtonAcceptUpdate.Text = "Update";
            presalespicker.IsVisible = false;
            postsalespicker.IsVisible = false;
            automationpicker.IsVisible = false;
            progresspicker.IsVisible = false;
            performancepicker.IsVisible = false;
            status_comment.IsVisible = false;
        }

        /// <summary>
        /// Indexes 0 to 2 each set a fixed filter word in Global.AccountProjectAll and then
        /// refresh. Index 3 opens the sunburst page modally, hides this page and returns without
        /// refreshing. Any other index refreshes with the filter unchanged.
        /// </summary>
        async void SfSegmentedControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            if (ControlButton.SelectedIndex == 0)
            {
                Global.AccountProjectAll = "transition";
            }

            if (ControlButton.SelectedIndex == 1)
            {
                Global.AccountProjectAll = "transformation";
            }

            if (ControlButton.SelectedIndex == 2)
            {
                Global.AccountProjectAll = "improvement";
            }

            if (ControlButton.SelectedIndex == 3)
            {
                await Navigation.PushModalAsync(new galbero.Dashboard.sunburst());
                this.IsVisible = false;
                return;
            }

            await NotificationRefreshItems(true, true);
        }

        /// <summary>
        /// A user who is not logged in gets a toast and the login page, and nothing is saved. With
        /// the label at "Update", the tap only reveals the edit controls and changes the label to
        /// "Update Now". The next tap does the save.
        /// </summary>
        public async void OnUpdateRequest(object sender, EventArgs e)
        {
            if (App.IsUserLoggedIn == false)
            {
                DependencyService.Get<Toast>().Show("You need to login first to update");
                await Navigation.PushModalAsync(new LogInPage());
                return;
            }

            if (ButtonAcceptUpdate.Text == "Update")
            {
                ButtonAcceptUpdate.Text = "Update Now";
                presalespicker.IsVisible = true;
                postsalespicker.IsVisible = true;
                automationpicker.IsVisible = true;
                progresspicker.IsVisible = true;
                performancepicker.IsVisible = true;
                status_comment.IsVisible = true;
                return;

            }

            // The status fields come from Global. Refresh or a card change set them from the
            // visible card, and the picker handlers override them, so a picker left untouched
            // keeps the card's stored code. Only the comment is read straight from the control.
            tbloaPerformance contactUpdate = new tbloaPerformance
            {
                Id = Global.AccountID,
                Customercode = Global.AccountCustomerCode,
                Customer = Global.AccountCustomer,
                Presales = Global.AccountPreSales,
                Area = Global.AccountArea,
                Completion = Global.AccountCompletion,
                Postsales = Global.AccountPostSales,
                Automation = Global.AccountAutomation,
                Netperformance = Global.AccountPerformance,
                Projectcomment = status_comment.Text,
                Oamonth = Global.AccountOAMonth,
                Oayear = Global.AccountOAYear,
                Oaprogress = Global.AccountProgress
            };

            // The save is awaited before the refresh, so the refreshed cards are fetched only
            // after the save call has returned. The controls then go back to view mode.
            DependencyService.Get<Toast>().Show("Wait, while we update your data...");
            await AddItem(contactUpdate);
            await NotificationRefreshItems(true, true);
            ButtonAcceptUpdate.Text = "Update";
            presalespicker.IsVisible = false;
            postsalespicker.IsVisible = false;
            automationpicker.IsVisible = false;
            progresspicker.IsVisible = false;
            performancepicker.IsVisible = false;
            status_comment.IsVisible = false;
        }

        async Task AddItem(tbloaPerformance itemupdate)
        {
            await supportManager.SaveTaskAsync(itemupdate);
        }


        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, and the early return keeps ItemsSource
        /// from being read at -1. The label is matched exactly. For example, "Warning" stores "p3",
        /// and a label outside the five listed leaves Global.AccountPreSales as it was.
        /// </summary>
        void presalespickerChanged(object sender, EventArgs e)
        {
            var selectedIndex = presalespicker.SelectedIndex;
            if (selectedIndex == -1)
                return;

            string color = (string)presalespicker.ItemsSource[selectedIndex];

            if (color == "Escalation")
            {
                Global.AccountPreSales = "p1";
            }

            if (color == "Off Track")
            {
                Global.AccountPreSales = "p2";
            }

            if (color == "Warning")
            {
                Global.AccountPreSales = "p3";
            }

            if (color == "On Track")
            {
                Global.AccountPreSales = "p4";
            }

            if (color == "Streched")
            {
                Global.AccountPreSales = "p5";
            }
        }

        /// <summary>
        /// Uses the same five-label mapping as the presales picker but writes
        /// Global.AccountPostSales. For example, "On Track" stores "p4".
        /// </summary>
        void postsalespickerChanged(object sender, EventArgs e)
        {
            var selectedIndex = postsalespicker.SelectedIndex;
            if (selectedIndex == -1)
                return;

            string color = (string)postsalespicker.ItemsSource[selectedIndex];

            if (color == "Escalation")
            {
                Global.AccountPostSales = "p1";
            }

            if (color == "Off Track")
            {
                Global.AccountPostSales = "p2";
            }

            if (color == "Warning")
            {
                Global.AccountPostSales = "p3";
            }

            if (color == "On Track")
            {
                Global.AccountPostSales = "p4";
            }

            if (color == "Streched")
            {
                Global.AccountPostSales = "p5";
            }
        }

        /// <summary>
        /// Uses the same five-label mapping again, written to Global.AccountAutomation. For
        /// example, "Escalation" stores "p1".
        /// </summary>
        void automationpickerChanged(object sender, EventArgs e)
        {
            var selectedIndex = automationpicker.SelectedIndex;
            if (selectedIndex == -1)
                return;

            string color = (string)automationpicker.ItemsSource[selectedIndex];

            if (color == "Escalation")
            {
                Global.AccountAutomation = "p1";
            }

            if (color == "Off Track")
            {
                Global.AccountAutomation = "p2";
            }

            if (color == "Warning")
            {
                Global.AccountAutomation = "p3";
            }

            if (color == "On Track")
            {
                Global.AccountAutomation = "p4";
            }

            if (color == "Streched")
            {
                Global.AccountAutomation = "p5";
            }
        }

        /// <summary>
        /// Uses a three-label scale written to Global.AccountPerformance: "On Track" gives "a2",
        /// "Neutral" gives "a1" and "Off Track" gives "a0". Any other label changes nothing.
        /// </summary>
        void performancepickerChanged(object sender, EventArgs e)
        {
            var selectedIndex = performancepicker.SelectedIndex;
            if (selectedIndex == -1)
                return;

            string color = (string)performancepicker.ItemsSource[selectedIndex];


            if (color == "On Track")
            {
                Global.AccountPerformance = "a2";
            }

            if (color == "Neutral")
            {
                Global.AccountPerformance = "a1";
            }

            if (color == "Off Track")
            {
                Global.AccountPerformance = "a0";
            }

        }

        /// <summary>
        /// Uses the same three labels as the performance picker, with a "b" prefix, written to
        /// Global.AccountProgress. For example, "Neutral" stores "b1".
        /// </summary>
        void progresspickerChanged(object sender, EventArgs e)
        {
            var selectedIndex = progresspicker.SelectedIndex;
            if (selectedIndex == -1)
                return;

            string color = (string)progresspicker.ItemsSource[selectedIndex];


            if (color == "On Track")
            {
                Global.AccountProgress = "b2";
            }

            if (color == "Neutral")
            {
                Global.AccountProgress = "b1";
            }

            if (color == "Off Track")
            {
                Global.AccountProgress = "b0";
            }

        }

        /// <summary>
        /// Blank or whitespace-only text resets the filter to "all". Other text is lowercased but
        /// not trimmed, so "Transition " becomes "transition " with its trailing space kept.
        /// </summary>
        async void OnSearchRequest(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(searchstring.Text))
            {
                Global.AccountProjectAll = "all";
            }
            else
            {
                Global.AccountProjectAll = searchstring.Text.ToLower();
            }
            

            await NotificationRefreshItems(true, true);
        }

        /// <summary>
        /// A negative index means no entry matches, which can happen because the combo is editable
        /// and filtering. In that case the selection falls back to the global view name and code.
        /// </summary>
        public void CityComboValue(object sender, EventArgs e)
        {
            if (comboBox.SelectedIndex >= 0)
            {
                Global.operatorName = comboBox.SelectedValue.ToString();
                // Reads the code by combo index from cityList; the two fixed entries added after
                // the cities have no row there, so they leave no code.
                Global.operatorCode = Global.cityList.ElementAtOrDefault(comboBox.SelectedIndex)?.Code.ToString();
            }
            else
            {
                Global.operatorName = "Global View";
                Global.operatorCode = "global";
            }
        }

        /// <summary>
        /// Stores the fetched list in Global.cityList before building the combo source, because
        /// getCityList and CityComboValue both read from that list. A failure anywhere in the fetch
        /// or the build ends the method without an error reaching the caller.
        /// </summary>
        async void GetCities()
        {

            try
            {

                Global.cityList = (await cityManager.GetTodoItemsAsync(true)).ToList();
                getCityList();


            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Adds the city names in Global.cityList order, which CityComboValue relies on when it
        /// reads cityList by combo index. Two fixed entries are then appended after the cities. The
        /// combo is set up for typing, filtering and showing suggestions on focus.
        /// </summary>
        void getCityList()

        {
            List<string> GenderItemsSource = new List<string>();

            for (int i = 0; Global.cityList.Count > i; i++)
            {
                try
                {
                    GenderItemsSource.Add(Global.cityList.ElementAt(i).City.ToString());
                }
                catch (Exception ex)
                { }

            }

            var newItem4 = "Calvalin GALBENOR";
            GenderItemsSource.Add(newItem4);

            var newItem5 = "Calvalin Others";
            GenderItemsSource.Add(newItem5);

            comboBox.ComboBoxSource = GenderItemsSource;
            comboBox.MaximumDropDownHeight = 200;
            comboBox.IsEditableMode = true;
            comboBox.AllowFiltering = true;
            comboBox.ShowDropDownHeaderView = true;
            comboBox.ShowSuggestionsOnFocus = true;

        }


        /// <summary>
        /// Refreshes each time the page appears, so returning to it reloads the cards with the
        /// current filter.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await NotificationRefreshItems(true, true);
        }

        /// <summary>
        /// The count is reset to zero before the fetch. The visible card's fields are copied into
        /// Global only if the count is above zero after the fetch; otherwise Global and the comment
        /// box keep their earlier values. The indicator scope wraps the fetch and the binding.
        /// </summary>
        async Task NotificationRefreshItems(bool showActivityIndicator, bool syncItems)
        {
            Global.NotificationEntryCount = 0;
            using (var scope = new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                var items = await supportManager.GetTodoItemsAsync(syncItems);
                BindableLayout.SetItemsSource(MainCardLayout, items);

                // Hides the "sorry" label only in this branch, and nothing here shows it again.
                if (Global.NotificationEntryCount > 0)
                {

                    lblSorry.IsVisible = false;

                    // Clamps the index into the range 0 to Count - 1. For example, index 7 with 5
                    // rows becomes 4, and index -1 becomes 0.
                    if (MainCardLayout.VisibleCardIndex < 0)
                    {
                        MainCardLayout.VisibleCardIndex = 0;
                    }

                    // A search or filter that returns fewer rows brings the index back to the
                    // last card.
                    if (MainCardLayout.VisibleCardIndex >= Global.AccountPerformanceData.Count)
                    {
                        MainCardLayout.VisibleCardIndex = Global.AccountPerformanceData.Count - 1;
                    }

                    // Copies thirteen fields of the visible record into Global. The Update save
                    // reads them back from Global, so this step decides which record an update
                    // overwrites.
                    Global.AccountID = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Id;
                    Global.AccountCustomer = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Customer;
                    Global.AccountCustomerCode = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Customercode;
                    Global.AccountOAMonth = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Oamonth;
                    Global.AccountOAYear = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Oayear;

                    Global.AccountProjectComment = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Projectcomment;
                    Global.AccountPreSales = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Presales;
                    Global.AccountPostSales = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Postsales;
                    Global.AccountAutomation = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Automation;
                    Global.AccountPerformance = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Netperformance;
                    Global.AccountProgress = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Oaprogress;
                    Global.AccountArea = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Area;
                    Global.AccountCompletion = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Completion;

                    // Shows the stored comment in the edit box, so saving without typing keeps it
                    // as it was.
                    status_comment.Text = Global.AccountProjectComment;
                }

             }
        }

        async void performNotificationRequest(tblsupportrequest itemupdate)
        {
        }

        async Task AddsupportRequest(tbloaPerformance itemupdate)
        {
        }

        /// <summary>
        /// The "as" cast gives null when the selected item is not a tblsupportrequest, and that
        /// null is passed on as it is.
        /// </summary>
        void notificationListView_ItemTapped(object sender, SelectedItemChangedEventArgs e)
        {
            var itemupdate = e.SelectedItem as tblsupportrequest;
            performNotificationRequest(itemupdate);
        }

        /// <summary>
        /// Hides this page instead of popping it from navigation, and sets the shared count to 999.
        /// </summary>
        void GoBackClicked(object sender, EventArgs e)
        {
            Global.NotificationEntryCount = 999;
            this.IsVisible = false;
        }

        /// <summary>
        /// Runs on every card swipe and is not gated by NotificationEntryCount, unlike the refresh
        /// path. It copies the same thirteen fields, so the next Update saves the card now in view.
        /// </summary>
        void MainCardLayout_VisibleCardIndexChanged(object sender, Syncfusion.XForms.Cards.VisibleCardIndexChangedEventArgs e)
        {
            if (MainCardLayout.VisibleCardIndex < 0)
            {
                MainCardLayout.VisibleCardIndex = 0;
            }

            // Same bound as the refresh path.
            if (MainCardLayout.VisibleCardIndex >= Global.AccountPerformanceData.Count)
            {
                MainCardLayout.VisibleCardIndex = Global.AccountPerformanceData.Count - 1;
            }

            Global.AccountID = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Id;
            Global.AccountCustomer = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Customer;
            Global.AccountCustomerCode = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Customercode;
            Global.AccountOAMonth = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Oamonth;
            Global.AccountOAYear = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Oayear;
            Global.AccountProjectComment = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Projectcomment;
            Global.AccountPreSales = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Presales;
            Global.AccountPostSales = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Postsales;
            Global.AccountAutomation = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Automation;
            Global.AccountPerformance = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Netperformance;
            Global.AccountProgress = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Oaprogress;
            Global.AccountArea = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Area;
            Global.AccountCompletion = Global.AccountPerformanceData.ElementAt(MainCardLayout.VisibleCardIndex).Completion;

            status_comment.Text = Global.AccountProjectComment;
        }

        /// <summary>
        /// Shows the activity indicator for the lifetime of a using block and keeps it visible for
        /// at least two seconds from when the block starts.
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

                // The 2000 ms delay starts at construction, not at disposal. A 500 ms fetch leaves
                // the spinner up until about 2000 ms, and a 3000 ms fetch hides it right after
                // disposal.
                if (showIndicator)
                {
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    // An already completed task stands in, and Dispose does nothing when the
                    // indicator was never shown.
                    indicatorDelay = Task.FromResult(0);
                }
            }

            void SetIndicatorActivity(bool isActive)
            {
                this.indicator.IsVisible = isActive;
                this.indicator.IsRunning = isActive;
            }

            public void Dispose()
            {
                if (showIndicator)
                {
                    // The hide runs on the captured synchronization context, so the control is
                    // changed from the context that created the scope. Dispose does not wait for
                    // it.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }

            }
        }
    }
}
