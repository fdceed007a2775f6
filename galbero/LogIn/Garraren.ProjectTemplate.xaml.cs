/*
 * Builds the item template for project cards: a fixed vertical stack of views that the
 * DataTemplate factory rebuilds each time the template is instantiated. Text and images come from
 * bindings to State, Vis1, Defend, Farm and Hunt, so each card shows the data of whatever object
 * becomes its binding context. CreateCounterColumn supplies the three counter cells. The Show more
 * button passes its clicks to the page's OnMoreProjectClick handler.
 */
using Xamarin.Forms;

namespace galbero.LogIn
{
    public partial class Garraren : ContentPage
    {
        /// <summary>
        /// The returned template holds only the factory below. No views exist until the template is
        /// instantiated, and each factory call makes a separate card with its own bindings and
        /// button subscription.
        /// </summary>
        private DataTemplate CreateProjectTemplate()
        {
            return new DataTemplate(() =>
            {
                // Children stack top to bottom in the order they are added: state header, divider,
                // status image row, divider, counters, Show more button, spacer.
                var card = new StackLayout
                {
                    WidthRequest = 260,
                    Opacity = 0.998,
                    BackgroundColor = Color.LightYellow
                };

                var stateLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    Margin = new Thickness(3, 0, 3, 0),
                    HorizontalTextAlignment = TextAlignment.Center,
                    HeightRequest = 24,
                    VerticalTextAlignment = TextAlignment.Center,
                    BackgroundColor = Color.BlueViolet,
                    TextColor = Color.White,
                    FontSize = 14
                };
                // The binding is resolved by property name. If the context has no State property,
                // the label stays empty instead of throwing.
                stateLabel.SetBinding(Label.TextProperty, "State");
                Grid.SetRow(stateLabel, 0);
                card.Children.Add(stateLabel);

                // A white box one unit high that spans the width, drawn as a divider line between
                // sections.
                card.Children.Add(new BoxView
                {
                    Color = Color.White,
                    HeightRequest = 1,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                });

                // A horizontal row centred in the card; it holds only the status image.
                var statusRow = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    WidthRequest = 260,
                    Opacity = 0.998,
                    BackgroundColor = Color.LightYellow
                };
                var statusImage = new Image
                {
                    WidthRequest = 25,
                    HeightRequest = 25,
                    Margin = new Thickness(3, 0, 3, 0),
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };
                // Vis1 must be convertible to an image source, such as an ImageSource or a file
                // name string.
                statusImage.SetBinding(Image.SourceProperty, "Vis1");
                statusRow.Children.Add(statusImage);
                card.Children.Add(statusRow);

                card.Children.Add(new BoxView
                {
                    Color = Color.White,
                    HeightRequest = 1,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                });

                var counters = new StackLayout();
                // A Thickness of (0, 10) puts 10 units above and below the grid and none at the
                // sides.
                var counterGrid = new Grid
                {
                    Margin = new Thickness(0, 10),
                    ColumnSpacing = 0,
                    RowSpacing = 0
                };
                Grid.SetRow(counterGrid, 1);
                // Three equal star columns split the width into thirds. If the grid gets the
                // card's full 260 units, each counter column gets about 86.7.
                counterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                counterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                counterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                // Indexes 0, 1 and 2 place the counters left to right in the three columns defined
                // above.
                counterGrid.Children.Add(CreateCounterColumn(0, "mttr", "Defend"));
                counterGrid.Children.Add(CreateCounterColumn(1, "nps", "Farm"));
                counterGrid.Children.Add(CreateCounterColumn(2, "cdci", "Hunt"));
                counters.Children.Add(counterGrid);
                counters.Children.Add(new BoxView
                {
                    Color = Color.White,
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                });
                card.Children.Add(counters);

                var moreButton = new Button
                {
                    Text = "Show more",
                    HeightRequest = 15,
                    BackgroundColor = Color.LightYellow,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    TextColor = Color.Gray,
                    FontSize = 12
                };
                // The handler is subscribed once per created card, so every card's button raises
                // the same page handler.
                moreButton.Clicked += OnMoreProjectClick;
                card.Children.Add(moreButton);

                // An empty 8-unit label that only adds space at the bottom of the card.
                card.Children.Add(new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 8,
                    Text = "",
                    HeightRequest = 8,
                    TextColor = Color.Black,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center
                });

                return card;
            });
        }

        /// <summary>
        /// Builds one counter cell: an icon loaded by file name above a bold value label bound to
        /// the given path. It is static and reads no page state, so its result depends only on its
        /// arguments.
        /// </summary>
        private static View CreateCounterColumn(int column, string icon, string path)
        {
            var stack = new StackLayout();
            // The column is stored on the cell as an attached property, so the grid that receives
            // it places it without further setup.
            Grid.SetColumn(stack, column);

            stack.Children.Add(new Image
            {
                IsVisible = true,
                WidthRequest = 15,
                HeightRequest = 15,
                Source = ImageSource.FromFile(icon),
                VerticalOptions = LayoutOptions.Center
            });

            var valueLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 18,
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            // The path resolves against the binding context the cell inherits from its card, so
            // "Defend" reads that item's Defend property.
            valueLabel.SetBinding(Label.TextProperty, path);
            stack.Children.Add(valueLabel);

            return stack;
        }
    }
}
