/*
 * Displays a six-column Syncfusion Kanban board whose columns each take one status category. When
 * the page appears it sets a global flag, loads items through the shared lead manager under a busy
 * indicator, and then binds the board to a new ViewModel. The nested scope class keeps the
 * indicator visible for at least two seconds.
 */
using Syncfusion.SfKanban.XForms;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace galbero.AgileKanban
{
    public partial class Kanban : ContentPage
    {
        private Models.tblviewCustomerLeadManager manager;
        public Kanban()
        {
            InitializeComponent();
            // RefreshItems reads this shared default instance, so it must be set before
            // OnAppearing runs.
            manager = Models.tblviewCustomerLeadManager.DefaultManager;

            this.column1.Categories = new List<object>() { "New" };
            this.column2.Categories = new List<object>() { "In Progress" };
            this.column3.Categories = new List<object>() { "Pending" };
            this.column4.Categories = new List<object>() { "Escalation" };
            this.column5.Categories = new List<object>() { "Completed" };
            this.column6.Categories = new List<object>() { "Closed" };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            Global.KanbanSearch = "true";
            await RefreshItems(true, true);
        }

        private async Task RefreshItems(bool showActivityIndicator, bool syncItems)
        {
            // The spinner shows when the scope is created, and its Dispose at the end of this
            // block starts the hide.
            using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                 await manager.GetTodoItemsAsync(syncItems);
            }
            // The board gets a new ViewModel on every refresh, but only after the fetch has
            // finished.
            this.kanban.BindingContext = new ViewModel();
        }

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
                    // This gives the spinner a minimum display time: if the fetch ends sooner,
                    // hiding waits for these 2000 ms, and if it ends later, hiding happens at
                    // once.
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    indicatorDelay = Task.FromResult(0);
                }
            }

            private void SetIndicatorActivity(bool isActive)
            {
                this.indicator.IsVisible = isActive;
                this.indicator.IsRunning = isActive;
            }

            public void Dispose()
            {
                if (showIndicator)
                {
                    // Dispose returns without waiting, and the continuation hides the indicator on
                    // the UI context.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }

        void QuickTourClicked(object sender, EventArgs e)
        {
            this.IsVisible = false;
        }

        void BCallBrowserClicked(object sender, EventArgs e)
        {
            Device.OpenUri(new System.Uri("https://youtu.be/ylyQPR-L_38"));
        }
    }
}
