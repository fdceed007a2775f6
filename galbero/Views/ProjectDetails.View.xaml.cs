/*
 * Code-behind for a project details page: it wires the named controls declared in XAML, shows a
 * busy indicator for a minimum time, and builds the row layout for a timeline list.
 * InitializeComponent loads the XAML and then copies each named element into a field, so those
 * fields are unusable until it has run. ActivityIndicatorScope ties the indicator to a using
 * block: it turns the indicator on when created and hides it on Dispose, but no earlier than two
 * seconds after it appeared. LoadDataTemplate returns a fresh ViewCell whose labels bind to
 * CreatedAt, Updateby and Update on each row's binding context.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Connectivity;

using galbero.Model;
using galbero.ViewModel;
using Syncfusion.SfRadialMenu.XForms;
using galbero.Helpers;
using Newtonsoft.Json.Linq;

namespace galbero.Views
{
    public partial class ProjectDetails : ContentPage
    {
        /// <summary>
        /// Wrap work in a using block: the constructor shows the indicator and Dispose hides it, so
        /// the spinner cannot be left running by an early return.
        /// </summary>
        private class ActivityIndicatorScope : IDisposable
        {
            private bool showIndicator;
            private ActivityIndicator indicator;
            private Task indicatorDelay;

            public ActivityIndicatorScope(ActivityIndicator indicator, bool showIndicator)
            {
                this.indicator = indicator;
                this.showIndicator = showIndicator;

                if (showIndicator)
                {
                    // The delay starts at construction, so it sets a minimum display time; if the
                    // work takes 500 ms the indicator stays for about 1500 ms more, and if it
                    // takes 3 s it hides almost at once.
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    // A completed placeholder keeps indicatorDelay non-null; Dispose checks
                    // showIndicator and never reads it in this case.
                    indicatorDelay = Task.FromResult(0);
                }
            }

            private void SetIndicatorActivity(bool isActive)
            {
                this.indicator.IsVisible = isActive;
                this.indicator.IsRunning = isActive;
            }

            public void Dispose()
            {
                if (showIndicator)
                {
                    // The continuation is posted to the synchronization context current at
                    // Dispose, so Dispose must run on the UI thread, where the control properties
                    // may be changed; without a current context, FromCurrentSynchronizationContext
                    // throws.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }

        private sealed class OneTimeIndexedDataTemplateWrapper
        {
            internal object LoadDataTemplate()
            {
                // Columns are 80 wide for the date, 30 for the timeline line and bullet, and the
                // rest for the two update labels; both rows size to their content.
                Grid grid = new Grid();
                grid.ColumnSpacing = 0;
                grid.RowSpacing = 0;
                grid.ColumnDefinitions.Add(new ColumnDefinition
                        {
                            Width = new GridLength(80)
                        }
                        );
                grid.ColumnDefinitions.Add(new ColumnDefinition
                        {
                            Width = new GridLength(30)
                        }
                        );
                grid.ColumnDefinitions.Add(new ColumnDefinition
                        {
                            Width = GridLength.Star
                        }
                        );
                grid.RowDefinitions.Add(new RowDefinition
                    {
                        Height = GridLength.Auto
                    }
                    );
                grid.RowDefinitions.Add(new RowDefinition
                        {
                            Height = GridLength.Auto
                        }
                        );

                Label createdAtLabel = new Label
                    {
                        FontSize = 12,
                        HorizontalOptions = LayoutOptions.Center
                    };
                createdAtLabel.SetBinding(Label.TextProperty, "CreatedAt");
                // With no column or row given, the label goes to column 0, row 0.
                grid.Children.Add(createdAtLabel);

                Label updateByLabel = new Label
                        {
                            FontSize = 12,
                            Margin = new Thickness(20, 0)
                            ,
                            TextColor = Color.FromRgba(255, 52, 103, 255)
                        };
                updateByLabel.SetBinding(Label.TextProperty, "Updateby");
                grid.Children.Add(updateByLabel, 2, 0);

                Label updateLabel = new Label
                        {
                            FontSize = 12,
                            Margin = new Thickness(20, 0)
                            ,
                            TextColor = Color.FromRgba(255, 52, 103, 255)
                        };
                updateLabel.SetBinding(Label.TextProperty, "Update");
                grid.Children.Add(updateLabel, 2, 1);

                // Both bars sit 3 units wide in the middle of column 1 from row 0 down, forming
                // the timeline line that the bullet image overlaps.
                grid.Children.Add(new BoxView
                        {
                            VerticalOptions = LayoutOptions.Fill,
                            BackgroundColor = Color.FromRgba(255, 52, 103, 255),
                            WidthRequest = 3
                            ,
                            HorizontalOptions = LayoutOptions.Center
                            ,
                            IsVisible = true
                        }
                        , 1, 2, 0, 2);
                grid.Children.Add(new BoxView
                        {
                            VerticalOptions = LayoutOptions.Fill,
                            BackgroundColor = Color.FromRgba(255, 52, 103, 255),
                            WidthRequest = 3
                            ,
                            HorizontalOptions = LayoutOptions.Center
                            ,
                            IsVisible = true
                        }
                        , 1, 2, 0, 3);
                // Added after the bars, so it is drawn on top of them in row 0.
                grid.Children.Add(new Image
                        {
                            HeightRequest = 4,
                            WidthRequest = 4,
                            Source = "Bullet.png"
                        }
                    , 1, 0);

                return new ViewCell
                {
                    View = grid
                };
            }
        }

        /// <summary>
        /// Loads the page's XAML, then looks up each x:Name and stores it in the matching field;
        /// the string passed to FindByName must equal the name in the XAML, and the type argument
        /// must match the element's type.
        /// </summary>
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ProjectDetails));
            Mainbody = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ScrollView>(this, "Mainbody");
            lead_name = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lead_name");
            lead_postcode = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lead_postcode");
            iscrum = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "iscrum");
            isprint = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "isprint");
            imom = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "imom");
            icall = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "icall");
            imessage = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "imessage");
            iemail = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "iemail");
            iquote = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "iquote");
            iinvoice = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "iinvoice");
            imgsearch22 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "imgsearch22");
            lblTop = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblTop");
            lblRating = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblRating");
            StackRating = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "StackRating");
            r1star = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "r1star");
            r2star = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "r2star");
            r3star = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "r3star");
            r4star = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "r4star");
            r5star = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "r5star");
            radial_Menu = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Syncfusion.SfRadialMenu.XForms.SfRadialMenu>(this, "radial_Menu");
            lead_contact = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lead_contact");
            contact_message = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "contact_message");
            lead_email = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lead_email");
            lead_postcode1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lead_postcode1");
            createdAt = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "createdAt");
            img_credit_status = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "img_credit_status");
            credit_status = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "credit_status");
            service_cat = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "service_cat");
            agent_name = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "agent_name");
            img_long_comment = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "img_long_comment");
            long_comment = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "long_comment");
            ButtonBuyCredit = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "ButtonBuyCredit");
            ButtonJustUpdate = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "ButtonJustUpdate");
            ButtonAcceptUpdate = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "ButtonAcceptUpdate");
            ButtonEmail = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "ButtonEmail");
            ButtonInvoice = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "ButtonInvoice");
            status_picker = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Picker>(this, "status_picker");
            TG_picker = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Picker>(this, "TG_picker");
            Completion_picker = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Picker>(this, "Completion_picker");
            status_comment = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Editor>(this, "status_comment");
            alldetails = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "alldetails");
            syncIndicator = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ActivityIndicator>(this, "syncIndicator");
            timelineListView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ListView>(this, "timelineListView");
            assignedto = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "assignedto");
        }
    }
}
