using System;
using galbero.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class nocsunburst : ContentPage
    {
        public nocsunburst()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reloads the NOC summary (which refreshes Global.NOCDataSummary) and only then builds the
        /// view model from it; if the load fails the chart stays empty.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await tblnocsummaryManager.DefaultManager.GetTodoItemsAsync(true);
            if (Global.NOCDataSummary != null)
                BindingContext = new nocSunburstViewModel();
        }

        private void LogIn_Clicked(object sender, EventArgs e)
        {
            IsVisible = false;
        }
    }
}
