using Xamarin.Forms;

namespace galbero.pdf
{
    /// <summary>
    /// Shows the document MainPageViewModel made last: its file name and the text it was made from.
    /// </summary>
    public class PdfViewer : ContentPage
    {
        public PdfViewer()
        {
            Title = MainPageViewModel.LastFileName;
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Margin = 10,
                    Children =
                    {
                        new Label { Text = MainPageViewModel.LastFileName, FontSize = 20 },
                        new Label { Text = MainPageViewModel.LastDocument }
                    }
                }
            };
        }
    }
}
