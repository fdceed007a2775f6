/*
 * Records whether the user signs up as a business or an agent in shared Global fields, then opens
 * SignupFinalPage modally to continue the signup. On first appearance the page picks the business
 * option by itself, so the choice buttons matter only after that modal flow returns. Other buttons
 * open the FAQ page, a support request or the login page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using Microsoft.WindowsAzure.MobileServices;
using System.Net.Http;
using Wibci.LogicCommand;
using galbero.Web;
using galbero.Benchmark;

namespace galbero.LogIn
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SingupIsBusiness : ContentPage
    {
        /// <summary>
        /// Kept per instance, so a new SingupIsBusiness page runs the automatic business flow
        /// again.
        /// </summary>
        private bool firstAppearance = true;

        public SingupIsBusiness()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The first time the page appears it hides itself, stores business-owner defaults in Global
        /// and opens SignupFinalPage modally, so the choice buttons are only seen if that flow
        /// returns here.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Widths of 300 or less keep the XAML sizes. For example, Width 400 gives left and
            // right margins of 92 and boxes 50 wide.
            if (this.Width > 300)
            {
                Grid1top.Margin = new Thickness(this.Width / 4 - 8, 30, this.Width / 4 - 8, 30);

                box1.WidthRequest = this.Width / 8;
                box2.WidthRequest = this.Width / 8;
                box3.WidthRequest = this.Width / 8;
                box4.WidthRequest = this.Width / 8;
            }

            if (firstAppearance)
            {
                firstAppearance = false;
                // Stays hidden until a later OnAppearing reaches the else branch.
                this.IsVisible = false;
                // These defaults are written on the first appearance only, so a later agent choice
                // is kept.
                Global.IsBusiness = "yes";
                Global.Businesscat1 = "Type Expertise Area";
                Global.Businesscat2 = "Type Expertise Area";
                Global.skillSet = "Type Skill Area";

                await Navigation.PushModalAsync(new SignupFinalPage());
            }
            else
            {
                this.IsVisible = true;
            }

        }

        public async void BtnBusiness_Click(System.Object sender, System.EventArgs e)
        {
            // Only IsBusiness changes, so the category and skill fields keep their current values:
            // the first-appearance defaults, or the agent values if Agent was tapped earlier.
            Global.IsBusiness = "yes";
            await Navigation.PushModalAsync(new SignupFinalPage());
        }
        public async void BtnAgent_Click(System.Object sender, System.EventArgs e)
        {
            // Unlike the business button, this overwrites all four signup fields.
            Global.IsBusiness = "no";
            Global.Businesscat1 = "Select_SkillArea";
            Global.Businesscat2 = "Select_SkillArea";
            Global.skillSet = "Select_SkillSet";
            await Navigation.PushModalAsync(new SignupFinalPage());

        }

        public async void BCallBrowserClicked(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushModalAsync(new Web.FAQ());
        }
        public async void ButtonSupportRequestClick(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushModalAsync(new SupportRequest());
        }
        public async void LogINClicked(System.Object sender, System.EventArgs e)
        {
            this.IsVisible = false;
            await Navigation.PushModalAsync(new LogInPage());
        }
        public async void ButtonBackClicked(System.Object sender, System.EventArgs e)
        {
            // Back does the same as the login button: it hides this page and opens LogInPage
            // modally instead of popping.
            this.IsVisible = false;
            await Navigation.PushModalAsync(new LogInPage());
        }
    }
}
