/*
 * Code-behind for a Xamarin.Forms page whose tap handler hides the page and opens the Welcome page
 * modally.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.LogIn
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class doLogout : ContentPage
	{
		public doLogout ()
		{
		
            InitializeComponent();
           
		}
        //switch to modal Welcome page
        public async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The page stays hidden after the modal Welcome page is dismissed, because nothing
            // resets this flag.
            this.IsVisible = false;
            await Navigation.PushModalAsync(new Welcome());//Launch the Welcome page
        }

        public void TapGestureRecognizer_Tapped_LogOut(object sender, EventArgs e)
        {

        }
    }
}
