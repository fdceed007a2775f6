/*
 * Shows a doughnut chart of project-load data filtered by the key in Global.projectLoadManagersel.
 * The constructor and every appearance reset that key to "MOAI". The search handler sets the key
 * from the text box and then refreshes. Each refresh asks the shared manager to load data, then
 * either fills the chart from Global.projectloadData or shows a toast when nothing was found.
 */
using System;
using System.Threading.Tasks;
using galbero.Interface;
using galbero.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace galbero.Circle
{
    public partial class MultipleCircle : ContentPage
    {
        
        tblprojectloadManager manager;
        public static string selimfrm
        {
            get;
            set;
        }

        public MultipleCircle()
        {
            InitializeComponent();
            manager = tblprojectloadManager.DefaultManager;
            Global.projectLoadManagersel = "MOAI";

        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            Global.projectLoadManagersel = "MOAI";
            await RefreshItems(true, true);
        }
        async Task RefreshItems(bool showActivityIndicator, bool syncItems)
        {
            // This call sits outside the try, so a failed load propagates to the caller instead of
            // being swallowed by the empty catch below.
            await manager.GetTodoItemsAsync(syncItems);

            try
            {
                
                if (Global.projectloadData.Count > 0)
                {
                    Chart.BindingContext = new MultipleCircleViewModel();


                    // The path is built by concatenation, e.g. "img/" + "lotus" gives
                    // "img/lotus.png".
                    selimfrm =  Global.SelectedImagePath + Global.selectedimage + ".png";

                    var title = new Syncfusion.SfChart.XForms.ChartTitle();
                    title.Text = Global.selectedname;
                    Chart.Title = title;

                    // The image is sized to the inner radius so it fits inside the doughnut hole.
                    doughnutSeries.CenterView = new Image { Source = selimfrm, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, HeightRequest = doughnutSeries.InnerRadius, WidthRequest = doughnutSeries.InnerRadius }; ;

                }
                else
                {
                    DependencyService.Get<Toast>().Show("Nothing found! Please try some other keywords");
                }
            }
            catch
            {

            }
        }

        async void OnSearchRequest(object sender, EventArgs e)
        {
           
            if (!string.IsNullOrWhiteSpace(txtSearch.Text))
            {
                // Lowercasing happens only for typed text, and an empty or whitespace search falls
                // back to the default key.
                Global.projectLoadManagersel = txtSearch.Text.ToLower();
            }
            else
            {
                Global.projectLoadManagersel = "MOAI";
            }
            await RefreshItems(true, true);
        }
    }
}
