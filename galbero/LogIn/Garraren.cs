/*
 * Builds in code a card-like view for the Garraren page. The card is a vertical stack holding a
 * bound header label, a bound icon row, a four-column grid of indicator cells and a "Show more"
 * button, with one-unit white lines between the parts. LoadDataTemplate assembles the card and
 * calls CreateIndicator once per grid column to build each value-and-caption cell. The displayed
 * values all come from bindings, so they stay empty until the returned layout gets a
 * BindingContext exposing State, Vis1, Electors, Defend, Farm and Hunt.
 */
using Xamarin.Forms;

namespace galbero.LogIn {
    public partial class Garraren : ContentPage {
        /// <summary>
        /// Creates a new, separate tree of controls on every call and returns its root typed as
        /// object. No control instance is shared between the views it returns.
        /// </summary>
        private object LoadDataTemplate() {
            var rootStackLayout = new StackLayout {
                WidthRequest = 320,
                Opacity = 0.998,
                BackgroundColor = Color.LightYellow
            };

            var stateLabel = new Label {
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(3, 0, 3, 0),
                HorizontalTextAlignment = TextAlignment.Center,
                HeightRequest = 20,
                VerticalTextAlignment = TextAlignment.Center,
                BackgroundColor = Color.BlueViolet,
                TextColor = Color.White,
                FontSize = 14
            };
            // The header text tracks the State property of whatever BindingContext the card
            // inherits.
            stateLabel.SetBinding(Label.TextProperty, "State");
            Grid.SetRow(stateLabel, 0);
            rootStackLayout.Children.Add(stateLabel);

            // A thin white separator line drawn between sections.
            rootStackLayout.Children.Add(new BoxView {
                Color = Color.White,
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            });

            var lteStack = new StackLayout {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                WidthRequest = 320,
                Opacity = 0.998,
                BackgroundColor = Color.LightYellow
            };
            var lteStateicon = new Image {
                WidthRequest = 25,
                HeightRequest = 25,
                Margin = new Thickness(3, 0, 3, 0),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            // The icon's Source comes from Vis1, so that value must be convertible to an
            // ImageSource for anything to show.
            lteStateicon.SetBinding(Image.SourceProperty, "Vis1");
            lteStack.Children.Add(lteStateicon);
            rootStackLayout.Children.Add(lteStack);

            rootStackLayout.Children.Add(new BoxView {
                Color = Color.White,
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            });

            var indicatorLayout = new StackLayout();
            var indicatorGrid = new Grid {
                Margin = new Thickness(0, 10),
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            Grid.SetRow(indicatorGrid, 1);
            // Four fixed columns of 80 each total 320. That matches the WidthRequest of the root
            // and icon-row stacks, so the grid spans the card's width.
            for (int i = 0; i < 4; i++) {
                indicatorGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });
            }

            // Each column index passed here must be one of the four defined columns. Only this
            // first cell receives a StyleId; the other three pass null.
            indicatorGrid.Children.Add(CreateIndicator(0, "Electors", "Traffic/cust/month(MB)", "FineData"));
            indicatorGrid.Children.Add(CreateIndicator(1, "Defend", "MTTR Improvement", null));
            indicatorGrid.Children.Add(CreateIndicator(2, "Farm", "NPS Impprovement", null));
            indicatorGrid.Children.Add(CreateIndicator(3, "Hunt", "CDC Capability", null));

            indicatorLayout.Children.Add(indicatorGrid);
            indicatorLayout.Children.Add(new BoxView {
                Color = Color.White,
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand
            });
            rootStackLayout.Children.Add(indicatorLayout);

            var showMore = new Button {
                Text = "Show more",
                BackgroundColor = Color.LightYellow,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.Black,
                FontSize = 12
            };
            // The handler is attached to each button this method creates, so every card's button
            // calls OnMoreProjectClick on the same page instance.
            showMore.Clicked += this.OnMoreProjectClick;
            rootStackLayout.Children.Add(showMore);

            return rootStackLayout;
        }

        /// <summary>
        /// Returns a cell that stacks a hidden marker image, a bold value label bound to
        /// bindingPath, and a gray caption holding fixed text.
        /// </summary>
        private static StackLayout CreateIndicator(int column, string bindingPath, string caption, string dataName) {
            var indicatorStack = new StackLayout();
            // Column 0 is already the Grid default, so skipping the call still places the cell in
            // the first column.
            if (column != 0) {
                Grid.SetColumn(indicatorStack, column);
            }

            // The marker image starts hidden, and nothing in this code makes it visible.
            indicatorStack.Children.Add(new Image {
                IsVisible = false,
                WidthRequest = 10,
                HeightRequest = 10,
                Source = "calvalin",
                VerticalOptions = LayoutOptions.Center
            });

            var dataLabel = new Label {
                FontAttributes = FontAttributes.Bold,
                FontSize = 12,
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            // A null dataName leaves StyleId at its default value.
            if (dataName != null) {
                dataLabel.StyleId = dataName;
            }
            // The path is resolved against the BindingContext that the cell inherits through the
            // grid from the card root.
            dataLabel.SetBinding(Label.TextProperty, bindingPath);
            indicatorStack.Children.Add(dataLabel);

            indicatorStack.Children.Add(new Label {
                FontSize = 12,
                Text = caption,
                TextColor = Color.Gray,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            });

            return indicatorStack;
        }
    }
}
