/*
 * Sign-up chooser page that, each time it appears, fits its top grid and four boxes to the page
 * width and resets the shared Global sign-up fields to business defaults. The button handlers
 * either keep or overwrite those Global fields before pushing the sign-up page modally, or they
 * open the FAQ, support or login pages.
 */
using System;
using Xamarin.Forms;
using System.Xml.Serialization;
using System.Net.Http;
using galbero.LogIn;
using Syncfusion.XForms.PopupLayout;
using Syncfusion.SfRadialMenu.XForms;
using Plugin.Connectivity;

namespace galbero.Benchmark
{
    public partial class SingupIsBusiness : ContentPage
    {
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Resizing applies only above 300 units wide; for example, a width of 400 gives side
            // margins of 92 and boxes 50 wide.
            if (Width > 300)
            {
                Grid1top.Margin = new Thickness(Width / 4 - 8, 30, Width / 4 - 8, 30);
                box1.WidthRequest = Width / 8;
                box2.WidthRequest = Width / 8;
                box3.WidthRequest = Width / 8;
                box4.WidthRequest = Width / 8;
            }
            IsVisible = true;

            // Resetting here means values left by an earlier agent choice are replaced each time
            // the page reappears.
            Global.IsBusiness = "yes";
            Global.Businesscat1 = "Type Expertise Area";
            Global.Businesscat2 = "Type Expertise Area";
            Global.skillSet = "Type Skill Area";
           
            OpsCode.Source = Global.OpsCode;
        }

        public async void BtnBusiness_Click(object sender, EventArgs e)
        {
            // Only the flag is set, because the business placeholders already come from
            // OnAppearing.
            Global.IsBusiness = "yes";
            await Navigation.PushModalAsync(new SignUpPage());
        }

        public async void BtnAgent_Click(object sender, EventArgs e)
        {
            // An agent sign-up replaces the business placeholders with the select keys before
            // opening the same sign-up page.
            Global.IsBusiness = "no";
            Global.Businesscat1 = "Select_SkillArea";
            Global.Businesscat2 = "Select_SkillArea";
            Global.skillSet = "Select_SkillSet";
            await Navigation.PushModalAsync(new SignUpPage());
        }

        public async void BCallBrowserClicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new Web.FAQ());
        }

        public async void ButtonSupportRequestClick(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new LogIn.SupportRequest());
        }

        public SingupIsBusiness()
        {
                InitializeComponent();
        }

        public async void LogINClicked(object sender, EventArgs e)
        {
            // The page is hidden before the login page is pushed modally.
            IsVisible = false;
            await Navigation.PushModalAsync(new LogInPage());
        }

        public async void ButtonBackClicked(object sender, EventArgs e)
        {
            IsVisible = false;
            await Navigation.PushModalAsync(new LogInPage());
        }
    }
}
