/*
 * Shows notification texts kept in Application.Current.Properties under the keys "0" to "50",
 * newest key first, and lets the user open a related page or clear them all.
 * NotificationRefreshItems reads App.NotiSeq into Global.NotificationEntryCount on each appearance
 * and then shows either the list or the lblSorry label. A tap passes the item text to CallNav,
 * which picks a page by keywords. Clearall_Clicked removes the same key range and the "NotiSeq"
 * property, and sets App.NotiSeq to 0 so that the next appearance shows the empty state.
 */
using galbero.Interface;
using galbero.Models;
using galbero.Services;
using Wibci.LogicCommand;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace galbero.LogIn
{
    public partial class notification : ContentPage
    {
        /// <summary>
        /// Taken from tblsupportrequestManager.DefaultManager in the constructor; AddsupportRequest
        /// saves requests through it.
        /// </summary>
        private tblsupportrequestManager supportManager;

        public notification()
        {
            InitializeComponent();
            supportManager = tblsupportrequestManager.DefaultManager;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so entries added or cleared since the last visit are
            // picked up.
            await NotificationRefreshItems(true, true);
        }

        async Task NotificationRefreshItems(bool showActivityIndicator, bool syncItems)
        {
            Global.NotificationEntryCount = App.NotiSeq;
            // A count of zero or less means nothing is stored, so the list and Clear all are
            // hidden and the sorry label is shown instead.
            if (Global.NotificationEntryCount <= 0)
            {
                notificationListView.IsVisible = false;
                Clearall.IsVisible = false;
                lblSorry.IsVisible = true; ;
                return;
            }

            ObservableCollection<string> notis = new ObservableCollection<string>();
            Clearall.IsVisible = true;

            // Scans from key "50" down to "0", so higher-numbered entries come first; keys "3" and
            // "7" give the list ["7", "3"]. Keys outside this range are never shown, and a value
            // that is not a string is added as null.
            for (int i = 50; i >= 0; i--)
            {
                IDictionary<string, object> allitems = Xamarin.Forms.Application.Current.Properties;
                if (allitems.ContainsKey(i.ToString()))
                {
                    notis.Add(Xamarin.Forms.Application.Current.Properties[i.ToString()] as string);

                }

            }

            // With showActivityIndicator true, syncIndicator is shown while the list is bound.
            using (var scope = new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                notificationListView.ItemsSource = notis;
                notificationListView.IsVisible = true;
                lblSorry.IsVisible = false;
            }

        }


        async void performNotificationRequest(tblsupportrequest itemupdate)
        {


        }

        async Task AddsupportRequest(tblsupportrequest itemupdate)
        {
            await supportManager.SaveTaskAsync(itemupdate);

        }


        void notificationListView_ItemTapped(object sender, SelectedItemChangedEventArgs e)
        {
        }

        void GoBackClicked(object sender, EventArgs e)
        {
            Global.NotificationEntryCount = 999;
            this.IsVisible = false;

        }


        async void CallNav(string comm)
        {
            // The checks run in order and the first match wins. "Sales opportunity request"
            // contains "request", so it opens CustomKanban before the sales check is reached. The
            // page is hidden afterwards whether or not any branch matched.
            comm = comm.ToLower();
            if (comm.IndexOf("scrumscrum") >= 0)
            {
                await Navigation.PushModalAsync(new galbero.AgileSCRUM.SCRUMKanban());
            }
            else if (comm.IndexOf("funnel") >= 0)
            {

                await Navigation.PushModalAsync(new ProjectUpdateView());
            }
            else if (comm.IndexOf("status changed to") >= 0)
            {
                await Navigation.PushModalAsync(new galbero.AgileKanban.CustomKanban());
            }
            else if (comm.IndexOf("request") >= 0 && comm.IndexOf("request") >= 0)
            {
                await Navigation.PushModalAsync(new galbero.AgileKanban.CustomKanban());
            }

            else if (comm.IndexOf("risk") >= 0 && comm.IndexOf("risk") >= 0)
            {
                await Navigation.PushModalAsync(new galbero.AgileKanban.CustomKanban());
            }
            else if (comm.IndexOf("sales") >= 0 && comm.IndexOf("opportunity") >= 0)
            {
                await Navigation.PushModalAsync(new ProjectUpdateView());
            }

            this.IsVisible = false;
        }

        void NotificationListView_ItemTapped_1(System.Object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            // Items are the stored strings, so ToString returns the notification text.
            string comm = e.Item.ToString().ToLower();
            CallNav(comm);
        }

        void Clearall_Clicked(System.Object sender, System.EventArgs e)
        {

            // Walks the same "50" to "0" range that the list loads from; an error on one key is
            // ignored and the loop moves on to the next key.
            for (int i = 50; i >= 0; i--)
            {
                try
                {
                    IDictionary<string, object> allitems = Xamarin.Forms.Application.Current.Properties;
                    if (allitems.ContainsKey(i.ToString()))
                    {
                        Xamarin.Forms.Application.Current.Properties.Remove(i.ToString());
                    }

                }
                catch
                {

                }
            }

            notificationListView.IsVisible = false;
            // Resetting the counter makes the next NotificationRefreshItems take the empty-state
            // path.
            App.NotiSeq = 0;
            Clearall.IsVisible = false;

            try
            {
                IDictionary<string, object> allitems = Xamarin.Forms.Application.Current.Properties;
                if (allitems.ContainsKey("NotiSeq"))
                {
                    Xamarin.Forms.Application.Current.Properties.Remove("NotiSeq");
                }

                notificationListView.ItemsSource = null;
            }
            catch
            {

            }
            DependencyService.Get<Toast>().Show("All notifications cleared");
            this.IsVisible = false;
        }

        /// <summary>
        /// Shows an ActivityIndicator from construction until disposal, but starts a 2000 ms delay
        /// at construction and hides the indicator only after that delay. If Dispose is called 100
        /// ms in, the indicator still disappears at about 2 s.
        /// </summary>
        class ActivityIndicatorScope : IDisposable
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
                    // An already-completed task is used when the indicator is off; Dispose then
                    // does nothing.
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
                    // The continuation is scheduled on the synchronization context current when
                    // Dispose runs, so the indicator is updated on the UI thread when Dispose is
                    // called from there.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }
    }
}
