/*
 * Shows stored notification texts in a list and opens a matching screen when one is tapped. When
 * the page appears, it copies App.NotiSeq into Global.NotificationEntryCount. If that count is
 * zero or less, it shows the empty-state label. Otherwise it reads application properties keyed
 * "50" down to "0" into the list, highest key first. Tapping an entry lowercases its text, picks a
 * modal page by keyword and hides this page. Clearing removes those keys and "NotiSeq", resets
 * App.NotiSeq and hides the page.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Plugin.Connectivity;
using galbero;
using Microsoft.Azure.NotificationHubs;
using Newtonsoft.Json.Linq;
using galbero.MellaFen;
using galbero.LogIn;
using galbero.AgileKanban;
using galbero.AgileSCRUM;
using galbero.Services;
using galbero.Models;

namespace galbero.Leads
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class prediction : ContentPage
    {
        /// <summary>
        /// Set from tblsupportrequestManager.DefaultManager in the constructor and used by
        /// AddsupportRequest to save requests.
        /// </summary>
        tblsupportrequestManager supportManager; // declare support request manager


        public prediction()
        {
            InitializeComponent();

            supportManager = tblsupportrequestManager.DefaultManager; //define support request manager
        }
    

        protected override async void OnAppearing()
        {




            base.OnAppearing();






            // Both flags are true, so the spinner is shown while the list is bound.
            await NotificationRefreshItems(true, true);


        }

        async Task NotificationRefreshItems(bool showActivityIndicator, bool syncItems)
        {


            // The count comes from App.NotiSeq rather than from the stored keys; zero or negative
            // stops at the empty-state branch.
            Global.NotificationEntryCount = App.NotiSeq;

            



            if (Global.NotificationEntryCount <= 0)
            {
                notificationListView.IsVisible = false;
                Clearall.IsVisible = false;
                lblSorry.IsVisible = true;
                return;
            }

            ObservableCollection<string> olc = new ObservableCollection<string>();

            Clearall.IsVisible = true;

            // Only the string keys "50" down to "0" are read, so with keys "3" and "7" present,
            // "7" is listed before "3". The as string cast turns any non-string value into a null
            // entry.
            for (int j = 50; j >= 0; j--)
            {
                if (Application.Current.Properties.ContainsKey(j.ToString()))
                {
                    olc.Add(Application.Current.Properties[j.ToString()] as string);
                }
            }


            // The scope turns the indicator on now and off only after its two-second delay ends,
            // even though binding finishes at once.
            using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {

                notificationListView.ItemsSource = olc;
                notificationListView.IsVisible = true;
                lblSorry.IsVisible = false;
            }
        }





        async void performNotificationRequest(tblsupportrequest itemupdate)
        {

     
        }

    





        private async Task AddsupportRequest(tblsupportrequest itemupdate)
        {


            await supportManager.SaveTaskAsync(itemupdate);
        }

        
        void notificationListView_ItemTapped(System.Object sender, SelectedItemChangedEventArgs e)
        {
   
            
        }

        void GoBackClicked(System.Object sender, System.EventArgs e)
        {
            Global.NotificationEntryCount = 999;
            // Hides the page without removing any stored entries.
            this.IsVisible = false;

        }


        /// <summary>
        /// Shows the indicator on creation when asked to and, on Dispose, schedules hiding it once
        /// the delay task completes; with showIndicator false it never touches the indicator.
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
                    // A completed task keeps the field non-null even though Dispose ignores it in
                    // this case.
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
                    // The continuation runs through the current synchronization context, so the
                    // indicator is changed on the context that called Dispose.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }

        async void CallNav(string comm)
        {
            // Branches are tested in order and the first match wins: "scrum" beats every other
            // keyword, and both "request" and "risk" open CustomKanban. Text with no keyword opens
            // nothing but still hides this page.
            if (comm.IndexOf("scrum") >= 0)
            {
                await Navigation.PushModalAsync(new SCRUMKanban());
            }
            else if (comm.IndexOf("sales")  >=0  && comm.IndexOf("opportunity") >= 0)
            {
                await Navigation.PushModalAsync(new Playbook());
            }
            else if (comm.IndexOf("project") >= 0 && comm.IndexOf("project") >= 0)
            {
                await Navigation.PushModalAsync(new ProjectUpdateView());
            }
            else if (comm.IndexOf("request") >= 0 && comm.IndexOf("request") >= 0)
            {
                await Navigation.PushModalAsync(new CustomKanban());
            }
            else if (comm.IndexOf("risk") >= 0 && comm.IndexOf("risk") >= 0)
            {
                await Navigation.PushModalAsync(new CustomKanban());
            }
            else if (comm.IndexOf("sales") >= 0 && comm.IndexOf("opportunity") >= 0)
            {
                await Navigation.PushModalAsync(new Views.ProjectDetails());
            }

            this.IsVisible = false;
        }

        void NotificationListView_ItemTapped_1(System.Object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {



            // Lowercased so the lowercase keywords in CallNav match; "New Sales Opportunity"
            // becomes "new sales opportunity" and opens Playbook.
            string comm = e.Item.ToString().ToLower();



            // CallNav is async void, so this handler returns before navigation completes.
            CallNav(comm);
        }

        void Clearall_Clicked(System.Object sender, System.EventArgs e)
        {

            //clear all entries
            for (int j = 50; j >= 0; j--)
            {
                try
                {
                    if (Application.Current.Properties.ContainsKey(j.ToString()))
                    {
                        Application.Current.Properties.Remove(j.ToString());
                    }
                }
                catch { }
            }

            notificationListView.IsVisible = false;
            App.NotiSeq = 0;
            Clearall.IsVisible = false;
   
            try
            {
                // Drops the stored "NotiSeq" property along with resetting App.NotiSeq above.
                if (Application.Current.Properties.ContainsKey("NotiSeq"))
                {
                    Application.Current.Properties.Remove("NotiSeq");
                }

               notificationListView.ItemsSource = null;
            }
            catch {}

            // The toast comes from whatever implementation of Interface.Toast DependencyService
            // resolves for the platform.
            DependencyService.Get<Interface.Toast>().Show("All notifications cleared");

            this.IsVisible = false;
        }
    }

}
