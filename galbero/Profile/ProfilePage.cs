/*
 * Builds the profile screen in code. InitializeComponent defines shared colours, fonts and styles
 * as page resources, then lays out a header, a circular gauge with two scales, detail and stat
 * labels, and a column of action buttons, all inside a scroll view. Small static factories build
 * the repeated label, column and button shapes so each copy gets the same settings. Fields keep
 * the controls whose text, visibility or values the rest of the partial class changes, and button
 * clicks go to its handlers.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.SfGauge.XForms;
using System.Runtime.CompilerServices;
using galbero.Model;
namespace galbero.Profile
{
    [XamlFilePath("Profile\\ProfilePage.xaml")]
    public partial class ProfilePage : ContentPage
    {
        public static StackLayout _MainStackprofile;

        private StackLayout WholeBody;
        private Label lblTop;
        private Label lblTier;
        private SfCircularGauge Scale;
        private Header ScaleHeader;
        private Syncfusion.SfGauge.XForms.Scale Scale1;
        /// <summary>
        /// Needle on Scale1 (0 to 800); its value picks a coloured range, so 250 falls in the
        /// yellow band from 100 to 300.
        /// </summary>
        private NeedlePointer txtcredit;
        private Syncfusion.SfGauge.XForms.Scale Scale2;
        /// <summary>
        /// Markers on Scale2 (0 to 100), starting at 20 and 40.
        /// </summary>
        private MarkerPointer txtin;
        private MarkerPointer txtout;
        private Label Ename;
        private Label Ecompanyname;
        private Label Ecity;
        private Label Eleadtotal;
        private Label Erefertotal;
        private Label Ecredittotal;
        private Label Eservicecat;
        private ActivityIndicator syncIndicator;
        private Button PendingCreditText;
        private Button ClaimCredit;

        /// <summary>
        /// Styles are built before the controls because mainBodyLabel is also assigned directly to
        /// Eservicecat and the hint label.
        /// </summary>
        private void InitializeComponent()
        {
            var primary = Color.FromHex("#FF3467");
            var headerTextColor = Color.FromHex("#585858");
            var bodyTextColor = Color.FromHex("#C3C3C3");
            var buttonBackgroundColor = Color.FromHex("#5992FF");
            var regularFontFamily = IosFontFamily("HelveticaNeue");
            var lightFontFamily = IosFontFamily("HelveticaNeue-Light");
            var mediumFontFamily = IosFontFamily("HelveticaNeue-Medium");

            var profileNameLabel = new Style(typeof(Label));
            AddSetter(profileNameLabel, Label.TextColorProperty, headerTextColor);
            AddSetter(profileNameLabel, Label.FontFamilyProperty, (string)mediumFontFamily);
            AddSetter(profileNameLabel, Label.FontSizeProperty, 20d);
            AddSetter(profileNameLabel, Label.HorizontalTextAlignmentProperty, TextAlignment.Center);

            var profileTagLabel = new Style(typeof(Label));
            AddSetter(profileTagLabel, Label.TextColorProperty, bodyTextColor);
            AddSetter(profileTagLabel, Label.FontFamilyProperty, (string)regularFontFamily);
            AddSetter(profileTagLabel, Label.FontSizeProperty, 18d);
            AddSetter(profileTagLabel, Label.HorizontalTextAlignmentProperty, TextAlignment.Center);

            var statsNumberLabel = new Style(typeof(Label));
            AddSetter(statsNumberLabel, Label.TextColorProperty, headerTextColor);
            AddSetter(statsNumberLabel, Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            AddSetter(statsNumberLabel, Label.FontFamilyProperty, (string)lightFontFamily);
            AddSetter(statsNumberLabel, Label.FontSizeProperty, 20d);

            var statsCaptionLabel = new Style(typeof(Label));
            AddSetter(statsCaptionLabel, Label.TextColorProperty, bodyTextColor);
            AddSetter(statsCaptionLabel, View.MarginProperty, new Thickness(0, -5, 0, 0));
            AddSetter(statsCaptionLabel, Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            AddSetter(statsCaptionLabel, Label.FontFamilyProperty, (string)lightFontFamily);
            AddSetter(statsCaptionLabel, Label.FontSizeProperty, 16d);

            var mainBodyLabel = new Style(typeof(Label));
            AddSetter(mainBodyLabel, Label.TextColorProperty, bodyTextColor);
            AddSetter(mainBodyLabel, Label.FontFamilyProperty, (string)regularFontFamily);
            AddSetter(mainBodyLabel, Label.FontSizeProperty, 18d);
            AddSetter(mainBodyLabel, Label.HorizontalTextAlignmentProperty, TextAlignment.Center);

            var followButton = new Style(typeof(Button));
            AddSetter(followButton, VisualElement.BackgroundColorProperty, buttonBackgroundColor);
            AddSetter(followButton, Button.TextColorProperty, Color.White);
            AddSetter(followButton, VisualElement.HeightRequestProperty, 40d);
            AddSetter(followButton, Button.BorderRadiusProperty, 20);
            AddSetter(followButton, Button.FontFamilyProperty, (string)mediumFontFamily);
            AddSetter(followButton, Button.FontSizeProperty, 14d);

            Resources = new ResourceDictionary
            {
                { "HeaderTextColor", headerTextColor },
                { "BodyTextColor", bodyTextColor },
                { "ButtonBackgroundColor", buttonBackgroundColor },
                { "BackgroundColor", Color.White },
                { "RegularFontFamily", regularFontFamily },
                { "LightFontFamily", lightFontFamily },
                { "MediumFontFamily", mediumFontFamily },
                { "TitleFontSize", 20d },
                { "BodyFontSize", 18d },
                { "TagTextFontSize", 18d },
                { "StatsNumberFontSize", 20d },
                { "StatsCaptionFontSize", 16d },
                { "ButtonFontSize", 14d },
                { "ProfileNameLabel", profileNameLabel },
                { "ProfileTagLabel", profileTagLabel },
                { "StatsNumberLabel", statsNumberLabel },
                { "StatsCaptionLabel", statsCaptionLabel },
                { "MainBodyLabel", mainBodyLabel },
                { "FollowButton", followButton },
                { "primary", primary }
            };

            var grid = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            lblTop = new Label
            {
                HeightRequest = 60,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Manage Your Profile",
                BackgroundColor = primary,
                TextColor = Color.White,
                FontSize = 20,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };

            lblTier = new Label
            {
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Profile Level:",
                BackgroundColor = Color.Goldenrod,
                TextColor = Color.White,
                FontSize = 20,
                IsVisible = false,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };

            ScaleHeader = new Header { Text = "", ForegroundColor = primary, TextSize = 20 };

            Scale1 = new Syncfusion.SfGauge.XForms.Scale
            {
                StartValue = 0,
                RimColor = Color.White,
                ShowRim = false,
                EndValue = 800,
                Interval = 100,
                ShowTicks = false,
                LabelFontSize = 5,
                LabelOffset = 0.45,
                ScaleStartOffset = 0.65,
                ScaleEndOffset = 0.64,
                LabelColor = primary
            };
            Scale1.Ranges.Add(new Range { StartValue = 0, EndValue = 100, Color = Color.Red });
            Scale1.Ranges.Add(new Range { StartValue = 100, EndValue = 300, Color = Color.Yellow });
            Scale1.Ranges.Add(new Range { StartValue = 300, EndValue = 800, Color = Color.LightGreen });
            txtcredit = new NeedlePointer
            {
                LengthFactor = 0.5,
                EnableAnimation = true,
                KnobColor = primary,
                Color = primary
            };
            Scale1.Pointers.Add(txtcredit);

            Scale2 = new Syncfusion.SfGauge.XForms.Scale
            {
                StartValue = 0,
                RimColor = Color.White,
                ShowRim = false,
                EndValue = 100,
                EnableAutoInterval = true,
                ShowTicks = false,
                LabelFontSize = 5,
                LabelOffset = 0.88,
                ScaleStartOffset = 0.7,
                ScaleEndOffset = 0.69,
                LabelColor = primary
            };
            txtin = new MarkerPointer { EnableAnimation = true, Value = 20, Color = Color.LightGreen };
            Scale2.Pointers.Add(txtin);
            txtout = new MarkerPointer { EnableAnimation = true, Value = 40, Color = Color.Red };
            Scale2.Pointers.Add(txtout);

            Scale = new SfCircularGauge
            {
                HeightRequest = 180,
                WidthRequest = 120,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(15)
            };
            Scale.Headers.Add(ScaleHeader);
            Scale.Scales.Add(Scale1);
            Scale.Scales.Add(Scale2);

            var gaugeStack = new StackLayout();
            gaugeStack.Children.Add(Scale);

            var topStack = new StackLayout();
            topStack.Children.Add(lblTop);
            topStack.Children.Add(lblTier);
            topStack.Children.Add(new StackLayout());
            topStack.Children.Add(gaugeStack);
            grid.Children.Add(topStack);

            var detailStack = new StackLayout
            {
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(detailStack, 1);

            Ename = new Label
            {
                IsVisible = false,
                FontSize = 24,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Gray,
                Text = ""
            };
            detailStack.Children.Add(Ename);
            detailStack.Children.Add(SpacerLabel());

            Ecompanyname = DetailLabel();
            detailStack.Children.Add(Ecompanyname);
            detailStack.Children.Add(SpacerLabel());

            Ecity = DetailLabel();
            detailStack.Children.Add(Ecity);
            detailStack.Children.Add(SpacerLabel());
            grid.Children.Add(detailStack);

            var statsGrid = new Grid
            {
                Margin = new Thickness(0, 10),
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            Grid.SetRow(statsGrid, 1);
            statsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            statsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            statsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            Eleadtotal = TotalLabel();
            statsGrid.Children.Add(StatColumn("inboundlead", Eleadtotal, "Solutions", 0));
            Erefertotal = TotalLabel();
            statsGrid.Children.Add(StatColumn("outboundlead", Erefertotal, "Problems", 1));
            Ecredittotal = TotalLabel();
            statsGrid.Children.Add(StatColumn("credit", Ecredittotal, "Available Credit", 2));
            grid.Children.Add(statsGrid);

            Eservicecat = new Label
            {
                IsVisible = false,
                Margin = new Thickness(20, 0),
                Style = mainBodyLabel,
                Text = "Property Services, Mortgage, Financial Planning"
            };
            Grid.SetRow(Eservicecat, 2);
            grid.Children.Add(Eservicecat);

            syncIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = false,
                IsEnabled = true
            };
            Grid.SetRowSpan(syncIndicator, 2);
            grid.Children.Add(syncIndicator);

            var buttonStack = new StackLayout { Margin = new Thickness(10) };

            PendingCreditText = ProfileButton("Pending Credit", Color.White, Color.Red, true);
            PendingCreditText.IsEnabled = false;
            buttonStack.Children.Add(PendingCreditText);

            var getMoreCredit = ProfileButton("Get More Credit", primary, Color.WhiteSmoke, true);
            getMoreCredit.Clicked += OnManageProfileClicked;
            buttonStack.Children.Add(getMoreCredit);

            var manageSubscription = ProfileButton("Manage My Subscription", primary, Color.WhiteSmoke, true);
            manageSubscription.Clicked += OnUpdatePrefrenceClick;
            buttonStack.Children.Add(manageSubscription);

            var updateInformation = ProfileButton("Update My Information", primary, Color.WhiteSmoke, true);
            updateInformation.Clicked += OnUpdateDetails;
            buttonStack.Children.Add(updateInformation);

            ClaimCredit = ProfileButton("Claim My Credit", primary, Color.WhiteSmoke, true);
            ClaimCredit.Clicked += OnClaimCredit;
            buttonStack.Children.Add(ClaimCredit);

            var logout = ProfileButton("Log out", primary, Color.WhiteSmoke, true);
            logout.Clicked += OnLogoutClicked;
            buttonStack.Children.Add(logout);

            var hintLabel = new Label
            {
                Margin = new Thickness(20, 0),
                Style = mainBodyLabel,
                FontSize = 15,
                Text = "It's important that you keep your profile information updated"
            };
            Grid.SetRow(hintLabel, 8);
            buttonStack.Children.Add(hintLabel);

            WholeBody = new StackLayout();
            WholeBody.Children.Add(grid);
            WholeBody.Children.Add(buttonStack);

            Content = new ScrollView { Content = WholeBody };
        }

        /// <summary>
        /// Only an iOS entry is added, so other platforms fall back to the OnPlatform default
        /// instead of a named font.
        /// </summary>
        private static OnPlatform<string> IosFontFamily(string fontFamily)
        {
            var onPlatform = new OnPlatform<string>();
            onPlatform.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = fontFamily });
            return onPlatform;
        }

        /// <summary>
        /// The value must match the property's type, which is why font sizes are written as doubles
        /// such as 20d.
        /// </summary>
        private static void AddSetter(Style style, BindableProperty property, object value)
        {
            style.Setters.Add(new Setter { Property = property, Value = value });
        }

        /// <summary>
        /// Empty, tiny label whose negative vertical margin keeps the detail lines close together.
        /// </summary>
        private static Label SpacerLabel()
        {
            return new Label
            {
                Margin = new Thickness(0, -5),
                FontSize = 5,
                Text = "",
                Opacity = 100
            };
        }

        /// <summary>
        /// Detail labels start hidden and appear only once IsVisible is set.
        /// </summary>
        private static Label DetailLabel()
        {
            return new Label
            {
                IsVisible = false,
                Margin = new Thickness(0, -5),
                FontSize = 18,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Gray,
                Text = ""
            };
        }

        private static Label TotalLabel()
        {
            return new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 20,
                Text = "",
                TextColor = Color.Orange,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
        }

        /// <summary>
        /// Puts the column at the given grid index; the icon image is hidden, and the caller keeps
        /// the total label to fill in.
        /// </summary>
        private static StackLayout StatColumn(string icon, Label total, string caption, int column)
        {
            var stack = new StackLayout();
            Grid.SetColumn(stack, column);
            stack.Children.Add(new Image
            {
                IsVisible = false,
                WidthRequest = 40,
                HeightRequest = 40,
                Source = icon,
                VerticalOptions = LayoutOptions.Center
            });
            stack.Children.Add(total);
            stack.Children.Add(new Label
            {
                FontSize = 15,
                Text = caption,
                TextColor = Color.Gray,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            });
            return stack;
        }

        /// <summary>
        /// Every caller in InitializeComponent passes true for isVisible.
        /// </summary>
        private static Button ProfileButton(string text, Color backgroundColor, Color textColor, bool isVisible)
        {
            return new Button
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(2),
                FontSize = 15,
                BorderRadius = 0,
                HeightRequest = 40,
                BackgroundColor = backgroundColor,
                TextColor = textColor,
                IsVisible = isVisible,
                Text = text
            };
        }
    }
}
