/*
 * Shows a page with a drawer list of site names and a web view that loads the address matching the
 * picked name. The constructor fills the list and seeds the shared Global.weblink, which
 * OnAppearing hands to the web view. Picking an item stores it in Global.weblink, rebuilds the
 * list, closes the drawer and loads the matching address, then runs a timed progress bar.
 * Navigation events show and hide the bar and send attachment links to the device.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.Calvalin
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FAQ : ContentPage
    {

        public FAQ()
        {
            InitializeComponent();

            // The same nine names, in this order, are rebuilt in listView_ItemSelected, whose
            // branch chain matches these exact strings, so renaming an entry here breaks its page
            // load.
            List<string> websites = new List<string>();
            websites.Add("Email");
            websites.Add("MOAI MS Pre Sales Sharepoint");
            websites.Add("Remote Login");
            websites.Add("Calvalin Play");
            websites.Add("Calvalin Templates");
            websites.Add("Microsoft Teams");
            websites.Add("Yammer");
            websites.Add("Delve");
            websites.Add("All Office365");



            listView.ItemsSource = websites;
            // OnAppearing reads this value as the web view source, so it has to be set before the
            // page first appears.
            Global.weblink = "https://mail.company.example/";
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                webView.Source = Global.weblink;
                webView.WidthRequest = Width;
            }
            catch { }


            progress.Progress = 0.00f;
            // Fakes progress on a worker thread: i runs 0, 50, ... 950, twenty half-second steps,
            // so the bar climbs from 0 to 0.95 over about ten seconds, with each update sent back
            // to the main thread where the control lives.
            await Task.Run(() => {
                for (int i = 0; i < 1000; i = i + 50)
                {
                    System.Threading.Thread.Sleep(500);
                    double value = i / 1000d;
                    Device.BeginInvokeOnMainThread(() => progress.Progress = value);
                }

            });
        }



        protected void OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            progress.IsVisible = true;
            string url = e.Url.ToString().ToLower();
            // && binds before ||, so a link matches when it holds both "filename" and
            // "attachment", or holds "getfileattachment", compared in lower case; the web view's
            // own navigation still goes ahead.
            if (url.IndexOf("filename") >= 0 && e.Url.ToString().ToLower().IndexOf("attachment") >= 0 || e.Url.ToString().ToLower().IndexOf("getfileattachment") >= 0)
            {
                try
                {
                    Device.OpenUri(new Uri(e.Url.ToString()));
                }
                catch { }
            }
        }
        protected void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            progress.IsVisible = false;
        }

        void hamburgerButton_Clicked(object sender, EventArgs e)
        {
            navigationDrawer.ToggleDrawer();
        }

        async void listView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // A cleared selection arrives with a null item, and returning here keeps it from
            // loading anything.
            if (e.SelectedItem == null) return;
            string selected = "Email";
            if (e.SelectedItem.ToString() == "-1")
            {
                label.Text = "Email";
                selected = "Email";
                Global.weblink = "Email";
            }
            else
            {
                label.Text = e.SelectedItem.ToString();
                selected = e.SelectedItem.ToString();
                Global.weblink = selected;
            }

            label.Text = "Working..";

            // Clearing and refilling the source drops the highlighted selection, so picking the
            // same name again raises this event anew.
            listView.ItemsSource = null;


            List<string> websites = new List<string>();
            websites.Add("Email");
            websites.Add("MOAI MS Pre Sales Sharepoint");
            websites.Add("Remote Login");
            websites.Add("Calvalin Play");
            websites.Add("Calvalin Templates");
            websites.Add("Microsoft Teams");
            websites.Add("Yammer");
            websites.Add("Delve");
            websites.Add("All Office365");

            listView.ItemsSource = websites;

            navigationDrawer.ToggleDrawer();



            // A name with no branch leaves the web view on its current page while the label still
            // shows that name.
            if (selected == "Email")
                webView.Source = "https://mail.company.example/";
            else if (selected == "MOAI MS Pre Sales Sharepoint")
                webView.Source = "https://portal.company.example/sites/MOAIMSPreSalesSolutios";
            else if (selected == "Calvalin Templates")
                webView.Source = "https://templates.company.example/documents";
            else if (selected == "All Office365")
                webView.Source = "https://www.office.com";
            else if (selected == "Yammer")
                webView.Source = "https://www.yammer.com/company.example#/home";
            else if (selected == "Delve")
                webView.Source = "https://eur.delve.office.com/";
            else if (selected == "Calvalin Play")
                webView.Source = "https://play.company.example/";
            else if (selected == "To Do")
                webView.Source = "https://to-do.office.com/";
            else if (selected == "Microsoft Teams")
                webView.Source = "https://teams.microsoft.com/";
            else if (selected == "Remote Login")
                webView.Source = "https://remote.company.example/vpn/index.html";

            label.Text = selected;



            progress.Progress = 0.00f;
            // Same timed fill as in OnAppearing, restarted from zero for the new page.
            await Task.Run(() => {
                for (int i = 0; i < 1000; i = i + 50)
                {
                    System.Threading.Thread.Sleep(500);
                    double value = i / 1000d;
                    Device.BeginInvokeOnMainThread(() => progress.Progress = value);
                }

            });
        }


    }
}
