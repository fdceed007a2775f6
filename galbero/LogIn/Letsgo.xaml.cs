/*
 * A splash page that shows a busy indicator on construction, then on each appearance chooses where
 * to go from App.IsUserLoggedIn. It pushes the Garraren page modally for a logged-in user, or
 * LogInPage otherwise.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.LogIn
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Letsgo : ContentPage
    {
        public Letsgo()
        {
            InitializeComponent();
            busyindicator.IsVisible = true;
            busyindicator.IsBusy = true;
        }
        /// <summary>
        /// OnAppearing runs every time this page becomes visible, so if a pushed modal is popped
        /// back to this page, the login check runs again and pushes a new modal page.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing(); // When user is logged in already, go directly to the main application.
            if (App.IsUserLoggedIn)
            {
                await Navigation.PushModalAsync(new Garraren());
            }
            else
            {
                await Navigation.PushModalAsync(new LogInPage());
            }
        }

        void hamburgerButton_Clicked(System.Object sender, System.EventArgs e)
        {

        }

        async void listView_ItemSelected(System.Object sender, SelectedItemChangedEventArgs e)
        {
            
        }
    }
}
