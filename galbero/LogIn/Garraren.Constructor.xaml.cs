/*
 * Defines the code-behind for a page whose markup is compiled at build time; its constructor only
 * loads that compiled layout, so any setup beyond the markup has to be added after the
 * InitializeComponent call.
 */
using System.Runtime.CompilerServices;
using galbero.Models;
using Syncfusion.SfMaps.XForms;
using Xamarin.Forms;
using Syncfusion.XForms.PopupLayout;
using Syncfusion.XForms.BadgeView;
using Syncfusion.SfBusyIndicator.XForms;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.Cards;
using Newtonsoft.Json;
using Microsoft.Azure.Mobile.Client;
using Wibci.LogicCommand;
using Microsoft.Azure.NotificationHubs;
using Plugin.Connectivity;
using Microsoft.Azure.Mobile.Client.Sync;
using System.Net.Http;
using Syncfusion.SfNavigationDrawer.XForms;
using static Xamarin.Forms.Color;
using static Xamarin.Forms.MessagingCenter;
using Plugin.Permissions.Abstractions;
using Plugin.Permissions;

namespace galbero.LogIn
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Garraren : ContentPage
    {
        public Garraren()
        {
            // Builds the elements declared in the markup; members that refer to them can only be
            // used after this call.
            InitializeComponent();
        }
    }
}
