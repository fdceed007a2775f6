/*
 * Builds the page in code: a navigation drawer holding a header bar, two swipeable world-map cards
 * and buttons.
 */
using System;
using galbero.Helpers;
using Xamarin.Forms;
using Syncfusion.SfMaps.XForms;
using Syncfusion.SfBusyIndicator.XForms;
using Syncfusion.SfNavigationDrawer.XForms;
using Syncfusion.XForms.Cards;

namespace galbero.LogIn
{
    public partial class Garraren : ContentPage
    {
        /// <summary>
        /// Three tap recognizers (content stack, header row, menu image) all call
        /// hamburgerButton_Clicked.
        /// </summary>
        private void InitializeComponent()
        {
            navigationDrawer = new SfNavigationDrawer();
            var drawerContentView = new StackLayout();

            Resources = new ResourceDictionary();
            Resources.Add("primary", Color.FromRgb(255, 52, 103));
            var button = new Style(typeof(Button))
            {
                Setters =
                          {
                              new Setter
                              {
                                  Property = BackgroundColorProperty,
                                  Value = Color.BlueViolet
                              },
                              new Setter
                              {
                                  Property =Button.TextColorProperty,
                                  Value = Color.White
                              },
                              new Setter
                              {
                                  Property =HeightRequestProperty,
                                  Value = 40d
                              },
                              new Setter
                              {
                                  Property =Button.BorderRadiusProperty,
                                  Value = 20
                              },
                              new Setter
                              {
                                  Property =Button.FontSizeProperty,
                                  Value = 20d
                              }               
                          }
            };           
            Resources.Add("FollowButton", button);
            
            BackgroundColor = Color.White;           
            Resources = Resources;
            
            const float drawerHeaderHeight = 160;
            const float drawerWidth = 200;
            navigationDrawer.DrawerWidth = drawerWidth;
            navigationDrawer.DrawerHeaderHeight = drawerHeaderHeight;

            //Registering the tap gesture recognizer to the stack layout
            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer()
            {
                NumberOfTapsRequired = 1
            };
            tapGestureRecognizer.Tapped += hamburgerButton_Clicked;
            ((StackLayout)drawerContentView).GestureRecognizers.Add(tapGestureRecognizer);

            //Set the isVisisble as false to notification list view
            notificationListView = new ListView();
            notificationListView.IsVisible = (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString("False");
            drawerContentView.Children.Add(notificationListView);


            //Garraren Toprandom label
            lblTop = new Label
            {
                HeightRequest = 60,
                IsVisible = (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString("False"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "CDC Playbook",
                BackgroundColor = (Color)Resources["primary"],
                TextColor = Color.White,
                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("25"),
                HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center"),
                VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center")
            };
            drawerContentView.Children.Add(lblTop);


            //Garraren kanban hamburger
            Frame headerFrame = new Frame()
            {
                CornerRadius = 0.0f,
                BackgroundColor = Color.FromRgb(255, 52, 103),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var stackHeader = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 0, 0, 0),
            };

            TapGestureRecognizer hamburgerMenuTapped = new TapGestureRecognizer()
            {
                NumberOfTapsRequired = 1
            };
            hamburgerMenuTapped.Tapped += hamburgerButton_Clicked;
            stackHeader.GestureRecognizers.Add(hamburgerMenuTapped);

            imgkanban = new Image()
            {
                Margin = new Thickness(0, 0, 0, 0),
                WidthRequest = 20,
                HeightRequest = 20,
                Source = "kanbanmenu",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions= LayoutOptions.Center                
            };

            TapGestureRecognizer imgHamburgerTap = new TapGestureRecognizer()
            {
                NumberOfTapsRequired = 1
            };
            imgHamburgerTap.Tapped += hamburgerButton_Clicked;
            imgkanban.GestureRecognizers.Add(imgHamburgerTap);
            stackHeader.Children.Add(imgkanban);

            lblCard = new Label()
            {
                HeightRequest = 20,
                Margin = new Thickness(20, 0, 20, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Text = "CDC Playbook",
                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("18"),
                TextColor = Color.White,
                HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center"),
                VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("End")
            };
            stackHeader.Children.Add(lblCard);

            btnNoti = new Button()
            {
                HeightRequest = 25,
                WidthRequest = 25,
                HorizontalOptions = LayoutOptions.End,
                Opacity = 0.8,
                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("8"),
                VerticalOptions = LayoutOptions.Center,
                CornerRadius = 15,
                Text = "",
                BackgroundColor = Color.Orange,
                TextColor = Color.White
            };
            btnNoti.Clicked += TapGestureRecognizer_Tapped_1;
            stackHeader.Children.Add(btnNoti);

            headerFrame.Content = stackHeader;
            drawerContentView.Children.Add(headerFrame);

            //Activity spinner while page is still loading
            busyindicator = new SfBusyIndicator
            {
                AnimationType = AnimationTypes.Ball,
                ViewBoxWidth = 120,
                BackgroundColor = Color.White,
                ViewBoxHeight = 120,
                Title = "Loading awesome stuffs...",
                TextSize = 12,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Duration = 0.4f,
                TitlePlacement = TitlePlacement.Bottom,
                TextColor = Color.FromRgb(255, 52, 103),
            };

            drawerContentView.Children.Add(busyindicator);

            maptopstack = new StackLayout();
            mapstack = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
            };

            //Map 1
            MainCardLayout = new SfCardLayout();
            MainCardLayout.VisibleCardIndexChanged += SfCardLayout_VisibleCardIndexChanging;
            MainCardLayout.SwipeDirection = CardSwipeDirection.Left;
            MainCardLayout.WidthRequest = 450;
            MainCardLayout.HeightRequest = 450;
            MainCardLayout.BackgroundColor = Color.White;

            card5 = new SfCardView();
            card5.FadeOutOnSwiping = true;
            card5.HasShadow = true;
            card5.BorderColor = Color.LightGray;
            card5.CornerRadius = new Thickness(0);
            card5.ShadowColor = Color.Gray;

            grid5 = new Grid
            {
                IsVisible = (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString("True"),
                WidthRequest = 350,
                HeightRequest = 400,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start
            };

            sfmap5 = new SfMaps
            {
                
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(10, 10, 10, 10),
                WidthRequest = 300,
                HeightRequest=400,
                BackgroundColor = Color.White,
                EnablePanning = true,
                EnableZooming = true,
                MinZoom = 1,
                MaxZoom = 50,
                ZoomLevel = 2

            };

            layer5 = new ShapeFileLayer
            {
                ShowMapItems = false,
                Uri = "world1.shp",
                ShapeIDPath = "State",
                ShapeIDTableField = "NAME",
                DataLabelSettings = new DataLabelSetting
                {
                    FontSize = 8,
                    TextColor = Color.White,
                    SmartLabelMode = IntersectAction.None
                },
                ShapeSettings = new ShapeSetting
                {
                    ShapeFill = Color.LightGray,
                    ShapeColorValuePath = "Status",
                    ShapeValuePath = "Salesmsg",
                    ColorMappings = {
                        new EqualColorMapping()
                        {
                            Color = Color.Red,
                            LegendLabel = "Red",
                            Value = "Red"
                        },
                        new EqualColorMapping()
                        {
                            Color = Color.Orange,
                            LegendLabel = "Orange",
                            Value = "Orange"
                        },
                        new EqualColorMapping()
                        {
                            Color = Color.Green,
                            LegendLabel = "Green",
                            Value = "Green"
                        },
                        new EqualColorMapping()
                        {
                            Color = Color.Blue,
                            LegendLabel = "Blue",
                            Value = "Blue"
                        },
                        new EqualColorMapping()
                        {
                            Color = Color.Purple,
                            LegendLabel = "Purple",
                            Value = "Purple"

                        }

                    }
                },

                TooltipSettings = new TooltipSetting
                {
                    ShowTooltip = true,
                    PointerLength = 0,
                    BackgroundColor = Color.LightYellow,
                    StrokeWidth = 1,
                    ValuePath = "State",
                    Duration = 2000,
                    TooltipTemplate = new DataTemplate(() =>
                    {
                        var bindingContext = TemplateContext;
                        if (bindingContext is Models.tblmapdata)
                        {


                            CheckCarousel();


                            var tooltipHeader = new StackLayout()
                            {
                                HeightRequest = 45,
                                BackgroundColor = Color.FromRgb(255, 52, 103),
                            };

                            var labelText = new Label()
                            {
                                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("20"),
                                Text = (bindingContext as Models.tblmapdata).State,
                                HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center"),
                                TextColor = Color.White
                            };

                            tooltipHeader.Children.Add(labelText);

                            var parentStack = new StackLayout
                            {
                                WidthRequest  = 300,
                                Orientation = StackOrientation.Vertical,
                                HorizontalOptions = LayoutOptions.Center,
                                Children = {
                                    tooltipHeader
                                }
                            };

                            return new Frame
                            {

                                BorderColor = Color.White,
                                CornerRadius = 10.0f,
                                HasShadow = false,
                                WidthRequest = 300,
                                Content = parentStack
                            };
                        }
                        else
                            return null;
                    })

                }
            };
            layer5.TooltipSettings.SetBinding(TooltipSetting.StrokeColorProperty, new Binding("Status"));

            (sfmap5.Layers).Add(layer5);
            grid5.Children.Add(sfmap5);
            card5.Content = grid5;
            MainCardLayout.Children.Add(card5);

            //Map 2
            card4 = new SfCardView();
            card4.HorizontalOptions = LayoutOptions.FillAndExpand;
            card4.VerticalOptions = LayoutOptions.FillAndExpand;
            card4.FadeOutOnSwiping = true;
            card4.HasShadow = true;
            card4.BorderColor = Color.LightGray;
            card4.CornerRadius = new Thickness(0);
            card4.ShadowColor = Color.Gray;

            grid4 = new Grid
            {
                WidthRequest = 350,
                HeightRequest = 400,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start
            };

            sfmap4 = new SfMaps
            {
                ZoomLevel = 2,
                EnableZooming = true,
                EnablePanning = true,
                Margin = new Thickness(10, 10, 10, 10),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 300,
                HeightRequest = 400,
                BackgroundColor = Color.White
            };

            layer4 = new ShapeFileLayer
            {
                ShowMapItems = false,
                Uri = "world1.shp",
                ShapeIDPath = "State",
                ShapeIDTableField = "NAME",
                ShapeSettings = new ShapeSetting
                {
                    ShapeFill = Color.LightGray,
                    ShapeColorValuePath = "Status",
                    ShapeValuePath = "Electors"                    
                },
                DataLabelSettings = new DataLabelSetting
                {
                    SmartLabelMode = IntersectAction.Hide,
                    TextColor = Color.LightGray,
                    FontSize = 0.5                    
                },
                TooltipSettings = new TooltipSetting
                {
                    ShowTooltip = true,
                    PointerLength = 0,
                    BackgroundColor = Color.LightYellow,
                    StrokeWidth = 1,
                    ValuePath = "State",
                    Duration = 2000,
                    TooltipTemplate = new DataTemplate(() =>
                    {
                        var bindingContext = TemplateContext;
                        if (bindingContext is ElectionData)
                        {

                            CheckCarousel();


                            var tooltipHeader = new StackLayout()
                            {
                                HeightRequest = 50,
                                BackgroundColor = Color.FromRgb(255, 52, 103),
                            };

                            var labelText = new Label()
                            {
                                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("20"),
                                Text = (bindingContext as ElectionData).State,
                                HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center"),
                                TextColor = Color.White
                            };

                            tooltipHeader.Children.Add(labelText);

                            var parentStack = new StackLayout
                            {
                                WidthRequest  = 300,
                                Orientation = StackOrientation.Vertical,
                                HorizontalOptions = LayoutOptions.Center,
                                Children = {
                                    tooltipHeader,
                                }
                            };

                            return new Frame
                            {
                                CornerRadius = 10.0f,
                                WidthRequest= 300,
                                BorderColor = Color.White,
                                HasShadow = false,
                                Content = parentStack
                            };
                        }
                        else
                        {
                            return null;
                        }
                    })
                }
            };
            layer4.TooltipSettings.SetBinding(TooltipSetting.StrokeColorProperty, new Binding("Status"));

            (sfmap4.Layers).Add(layer4);
            grid4.Children.Add(sfmap4);
            card4.Content = grid4;
            MainCardLayout.Children.Add(card4);

            mapstack.Children.Add(MainCardLayout);
            var mapContainer = new StackLayout();
            mapContainer.Children.Add(mapstack);
            maptopstack.Children.Add(mapContainer);

            var buttonStack = new StackLayout();

            //SignUPBUTTON
            SignUp = new Button()
            {
                Margin = new Thickness(25, 0, 25, 0),
                IsVisible = (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString("True"),
                TextColor = Color.White,
                HeightRequest = 40,
                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("15"),
                BorderRadius = 0,
                Text = "CDC Playbook",
                BackgroundColor = Color.FromRgb(255, 52, 103),
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            SignUp.Clicked += SignUpTapGestureRecognizer_Tapped;
            buttonStack.Children.Add(SignUp);

            LogIn = new Button()
            {
                Margin = new Thickness(25, 0, 25, 0),
                IsVisible = (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString("False"),
                TextColor = Color.White,
                HeightRequest = 40,
                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("15"),
                BorderRadius = 0,
                Text = "Use Case Board",
                BackgroundColor = Color.FromRgb(255, 52, 103),
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            LogIn.Clicked += TapGestureRecognizer_Tapped;
            buttonStack.Children.Add(LogIn);

            btnGarraren = new Button()
            {
                Margin = new Thickness(30, 0, 30, 0),
                IsVisible = (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString("False"),
                HeightRequest = 40,
                TextColor = Color.White,
                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("15"),
                BorderRadius = 0,
                Text = "Kanban Board",
                BackgroundColor = Color.FromRgb(255, 52, 103),
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            btnGarraren.Clicked += GarrarenClicked;
            buttonStack.Children.Add(btnGarraren);

            //ACTIVITY INDICATOR
            syncIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString("False"),
                IsEnabled = true
            };
            buttonStack.Children.Add(syncIndicator);

            StackRecent = new StackLayout()
            {
                IsVisible = (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString("False"),
                Orientation = StackOrientation.Horizontal,
                Padding = 5,
                Margin = new Thickness(-6, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgb(241, 241, 241),
            };
            Grid.SetRow(StackRecent, 1);

            Image imgLeft = new Image()
            {

                WidthRequest = 5,
                HeightRequest = 5,
                Source = "",
                VerticalOptions = LayoutOptions.EndAndExpand,
            };
            StackRecent.Children.Add(imgLeft);

            Image imgRight = new Image()
            {

                WidthRequest = 5,
                HeightRequest = 5,
                Source = "",
                VerticalOptions = LayoutOptions.EndAndExpand,
            };
            StackRecent.Children.Add(imgRight);

            buttonStack.Children.Add(StackRecent);

            lblRecent = new Label()
            {
                IsVisible = (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString("False"),
                Text = "Hot Customers",
                TextColor = Color.FromRgb(255, 52, 103),
                HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center"),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            buttonStack.Children.Add(lblRecent);

            maptopstack.Children.Add(buttonStack);
            maptopstack.Children.Add(new StackLayout());

            drawerContentView.Children.Add(maptopstack);

            navigationDrawer.ContentView = drawerContentView;

            //Drawer header view
            var stackLogo = new Grid()
            {
                BackgroundColor = Color.FromRgb(255, 52, 103)
            };
            RowDefinition row1 = new RowDefinition();
            row1.Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("120");
            stackLogo.RowDefinitions.Add(row1);

            RowDefinition row2 = new RowDefinition();
            row2.Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("40");
            stackLogo.RowDefinitions.Add(row2);

            var logoImage = new Image
            {
                Source = (ImageSource)new ImageSourceConverter().ConvertFromInvariantString("headerlogo"),
                HeightRequest = 80,
                BackgroundColor = Color.FromRgb(255, 52, 103),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
            };
            stackLogo.Children.Add(logoImage);

            Label randomText = new Label()
            {
                Text = "CDC Playbook",
                HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center"),
                HorizontalOptions = LayoutOptions.Center,
                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("20"),
                TextColor = Color.White
            };
            Grid.SetRow(randomText, 1);
            stackLogo.Children.Add(randomText);
            navigationDrawer.DrawerHeaderView = stackLogo; 

            //Menu item for drawer content view
            listView = new ListView()
            {
                BackgroundColor = Color.White,
                Margin = new Thickness(10, 0, 10, 0),
                ItemTemplate = new DataTemplate(() =>
                {
                    Label itemLabel = new Label();
                    {
                        itemLabel.VerticalTextAlignment = TextAlignment.Center;
                        itemLabel.FontSize = 14;
                        itemLabel.SetBinding(Label.TextProperty, "typeText");
                    };
                    return new ViewCell { View = itemLabel };
                })
            };
            listView.ItemSelected += listView_ItemSelected;

            navigationDrawer.DrawerContentView = listView;

            Content = navigationDrawer;
        }
    }
}
