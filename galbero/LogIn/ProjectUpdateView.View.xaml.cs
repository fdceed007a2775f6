/*
 * Builds the project-update page in code: a scrollable vertical stack holding a title and a status
 * line, a search entry with a GO button, a busy indicator, an empty-state message, a left-swipe
 * card deck and three action buttons. The nested lc class produces the cards on demand. Its
 * LoadDataTemplate returns one SfCardView per bound item and binds the labels by property name, so
 * the item type must expose those names. Button clicks, card taps and changes of the visible card
 * go to the page's handler methods. The status line, the indicator, the message and two of the
 * buttons start hidden.
 */
using Syncfusion.XForms.Cards;
using Syncfusion.XForms.ProgressBar;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.LogIn
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProjectUpdateView : ContentPage
	{
		/// <summary>
		/// Must run before anything reads MainBody, MainCardLayout or the other fields assigned
		/// here, since each is created in this method.
		/// </summary>
		private void InitializeComponent ()
		{
			// This is the same RGB as in LoadDataTemplate, so change both to keep the page and the
			// cards matching.
			Color accentColor = Color.FromRgb (255, 52, 103);

			// The scroll view wraps the whole stack so the 450-unit card deck and the buttons
			// below it stay reachable on short screens.
			var scrollView = new ScrollView ();
			// Children appear top to bottom in the order they are added below.
			MainBody = new StackLayout ();

			BackgroundColor = Color.White;

			lbltop = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Margin = new Thickness (5),
				Padding = new Thickness (0)
			};

			var titleLabel = new Label
			{
				HeightRequest = 80,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Text = "DALRIVIK Playbook",
				BackgroundColor = accentColor,
				TextColor = Color.White,
				FontSize = 20,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center
			};
			lbltop.Children.Add (titleLabel);

			// Starts hidden, and Xamarin.Forms stack layouts give no space to invisible children,
			// so it takes no room until IsVisible is set.
			lblstat = new Label
			{
				IsVisible = false,
				HeightRequest = 40,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Text = "Working hard to pull projects",
				TextColor = Color.CadetBlue,
				FontSize = 15,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center
			};
			lbltop.Children.Add (lblstat);
			MainBody.Children.Add (lbltop);

			var searchBar = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Margin = new Thickness (20, 0, 20, 0)
			};

			// FillAndExpand lets the entry take whatever width the fixed-width GO button leaves in
			// the row.
			searchstring = new Entry
			{
				HeightRequest = 40,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Placeholder = "Search anything",
				FontSize = 15,
				HorizontalTextAlignment = TextAlignment.Center
			};
			searchBar.Children.Add (searchstring);

			ButtonSearch = new Button
			{
				WidthRequest = 100,
				HeightRequest = 35,
				Text = "GO",
				FontSize = 15,
				TextColor = Color.White,
				BackgroundColor = accentColor
			};
			ButtonSearch.Clicked += OnSearchRequest;
			searchBar.Children.Add (ButtonSearch);
			MainBody.Children.Add (searchBar);

			// Starts hidden and IsRunning is never set here, so it shows nothing until both are
			// changed.
			syncIndicator = new ActivityIndicator
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				IsVisible = false,
				IsEnabled = true
			};
			Grid.SetRowSpan (syncIndicator, 2);
			MainBody.Children.Add (syncIndicator);

			lblSorry = new Label
			{
				HeightRequest = 100,
				Margin = new Thickness (40, 10, 40, 10),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				IsVisible = false,
				BackgroundColor = Color.White,
				Text = "DALRIVIK Playbook doesn't have any thing now",
				TextColor = accentColor,
				FontSize = 15,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center
			};
			MainBody.Children.Add (lblSorry);

			// Left swipes move through the deck, and each change of the shown card raises
			// VisibleCardIndexChanged. A tap on a card goes to the same ViewMoreClicked handler as
			// the Show More button.
			MainCardLayout = new SfCardLayout
			{
				SwipeDirection = CardSwipeDirection.Left,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 450,
				WidthRequest = 400,
				BackgroundColor = Color.White
			};
			MainCardLayout.CardTapped += ViewMoreClicked;
			MainCardLayout.VisibleCardIndexChanged += MainCardLayout_VisibleCardIndexChanged;

			// parentValues is filled after the DataTemplate is made. That order works because
			// LoadDataTemplate runs only when cards are created for bound items, not at this
			// point.
			var templateLoader = new lc { root = this };
			var cardTemplate = new DataTemplate (templateLoader.LoadDataTemplate);
			templateLoader.parentValues = new object[] { cardTemplate, MainCardLayout, MainBody, scrollView, this };
			// Each item bound to the card layout gets its own card from this template, with the
			// item as BindingContext for the bindings set in LoadDataTemplate.
			BindableLayout.SetItemTemplate (MainCardLayout, cardTemplate);
			MainBody.Children.Add (MainCardLayout);

			ButtonUpdate = new Button
			{
				Margin = new Thickness (30, 0, 30, 0),
				IsVisible = false,
				HeightRequest = 40,
				TextColor = Color.White,
				FontSize = 15,
				BorderRadius = 0,
				Text = "Update Now",
				BackgroundColor = accentColor,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			ButtonUpdate.Clicked += ButtonUpdate_Clicked;
			MainBody.Children.Add (ButtonUpdate);

			viewMore = new Button
			{
				Margin = new Thickness (30, 0, 30, 0),
				IsVisible = false,
				HeightRequest = 40,
				TextColor = Color.White,
				FontSize = 15,
				BorderRadius = 0,
				Text = "Recommendations and Predictions",
				BackgroundColor = accentColor,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			viewMore.Clicked += BenchmarkAnalysis_Clicked;
			MainBody.Children.Add (viewMore);

			// Unlike the two buttons above it, this one is visible from the start.
			BenchmarkAnalysis = new Button
			{
				Margin = new Thickness (30, 0, 30, 0),
				IsVisible = true,
				HeightRequest = 40,
				TextColor = Color.White,
				FontSize = 15,
				BorderRadius = 0,
				Text = "Show More",
				BackgroundColor = accentColor,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			BenchmarkAnalysis.Clicked += ViewMoreClicked;
			MainBody.Children.Add (BenchmarkAnalysis);

			// A single space at font size 25 leaves blank room under the last button at the end of
			// the scroll.
			var spacerLabel = new Label
			{
				FontSize = 25,
				Text = " "
			};
			MainBody.Children.Add (spacerLabel);

			scrollView.Content = MainBody;
			Content = scrollView;
		}

		/// <summary>
		/// Builds one card of MainCardLayout for the tblmapdata row it is bound to: the customer
		/// (Operatorname) as its header, the operator logo named by Op, the opportunity type, then
		/// Op, State, Cu and Status, and the opportunity details at the bottom.
		/// </summary>
		private sealed class lc
		{
			internal object[] parentValues;

			internal ProjectUpdateView root;

			/// <summary>
			/// Called once per card, and builds a fresh view tree every time, so no control is
			/// shared between cards. Bindings go by path only, so if a row lacks a named property,
			/// that label stays empty without an exception.
			/// </summary>
			internal object LoadDataTemplate ()
			{
				Color accentColor = Color.FromRgb (255, 52, 103);

				var cardBody = new StackLayout
				{
					Margin = new Thickness (15, 0, 15, 10)
				};

				var headerLabel = new Label
				{
					HeightRequest = 40,
					BackgroundColor = accentColor,
					TextColor = Color.White,
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center
				};
				headerLabel.SetBinding (Label.TextProperty, "Operatorname");
				cardBody.Children.Add (headerLabel);

				var logo = new Image
				{
					WidthRequest = 30,
					HeightRequest = 30,
					HorizontalOptions = LayoutOptions.End
				};
				// The bound text is converted to an ImageSource, read as a file name or a URI.
				logo.SetBinding (Image.SourceProperty, "Op");
				cardBody.Children.Add (logo);

				var typeLabel = new Label
				{
					FontAttributes = FontAttributes.Bold,
					TextColor = accentColor,
					FontSize = 18,
					HorizontalTextAlignment = TextAlignment.Center
				};
				typeLabel.SetBinding (Label.TextProperty, "Opportunitytype");
				cardBody.Children.Add (typeLabel);
				cardBody.Children.Add (new BoxView { Color = Color.LightGray, HeightRequest = 1, HorizontalOptions = LayoutOptions.FillAndExpand });

				// Four identical small grey labels, one per path, in this order. Adding a path
				// here adds a line to every card.
				foreach (var path in new[] { "Op", "State", "Cu", "Status" })
				{
					var valueLabel = new Label
					{
						FontAttributes = FontAttributes.Bold,
						TextColor = Color.Gray,
						FontSize = 12
					};
					valueLabel.SetBinding (Label.TextProperty, path);
					cardBody.Children.Add (valueLabel);
				}
				cardBody.Children.Add (new BoxView { Color = Color.LightGray, HeightRequest = 1, HorizontalOptions = LayoutOptions.FillAndExpand });

				var detailsLabel = new Label
				{
					LineBreakMode = LineBreakMode.WordWrap,
					HorizontalTextAlignment = TextAlignment.Center,
					TextColor = Color.Gray,
					FontSize = 12
				};
				detailsLabel.SetBinding (Label.TextProperty, "Opportunitydetails");
				cardBody.Children.Add (detailsLabel);

				// A zero corner radius gives square cards, and the StackLayout margin supplies the
				// inner spacing.
				return new SfCardView
				{
					CornerRadius = new Thickness (0),
					BackgroundColor = Color.White,
					Content = cardBody
				};
			}
		}
	}
}
