/*
 * Fills a dashboard page with eight groups of status tiles from one fetched list, and handles two
 * taps on the page. ChartRefreshItems resets the notification count and awaits
 * supportManager.GetTodoItemsAsync inside an activity-indicator scope. It then copies fixed
 * positions of the result into each group's label, value, badges and buttons, and hides the slots
 * a group does not use. Each button's background is the item's Status string read as a hex color.
 * The other two handlers either hide the page or push OaPerformanceView modally.
 */
using galbero.Dashboard;
using galbero.LogIn;
using galbero.Models;
using Microsoft.WindowsAzure.MobileServices;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Connectivity;
using System.Runtime.CompilerServices;

namespace galbero.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NOCSummary : ContentPage
    {

        /// <summary>
        /// Positions in the result are hard-coded and not in group order: group 1 reads entries
        /// 0–3, group 2 entries 6–9, group 3 entries 4–5, group 4 entries 10–12, group 5 entries
        /// 17–20, group 6 entries 15–16, group 7 entry 14 and group 8 entry 13. With only 20
        /// entries, groups 1 to 4 are already filled when group 5 reaches ElementAt(20), which
        /// throws ArgumentOutOfRangeException and leaves group 5 half set.
        /// </summary>
        async Task ChartRefreshItems(bool showActivityIndicator, bool syncItems)
        {
            // The count is cleared before the fetch, so it stays zero even if the fetch or a later
            // ElementAt throws.
            Global.NotificationEntryCount = 0;



            // The scope wraps both the fetch and every UI update, and it is disposed when the
            // block exits, including when an exception escapes it.
            using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                // ElementAt indexes directly when the result is an IList; otherwise each call
                // enumerates from the start, so this method walks the sequence many times.
                var NOCItems = await supportManager.GetTodoItemsAsync(true);

                // A group's heading and Statusn value come from the first entry of its range,
                // which also fills its first badge and button; here entry 0 does that and entries
                // 1–3 fill the other three slots.
                lbl1.Text = NOCItems.ElementAt(0).Item;
                txt1.Value = NOCItems.ElementAt(0).Statusn;
                badge11.BadgeText = NOCItems.ElementAt(0).Count.ToString();
                badge12.BadgeText = NOCItems.ElementAt(1).Count.ToString();
                badge13.BadgeText = NOCItems.ElementAt(2).Count.ToString();
                badge14.BadgeText = NOCItems.ElementAt(3).Count.ToString();
                button11.Text= NOCItems.ElementAt(0).Subitem;
                button12.Text = NOCItems.ElementAt(1).Subitem;
                button13.Text = NOCItems.ElementAt(2).Subitem;
                button14.Text = NOCItems.ElementAt(3).Subitem;

                // Status is treated as a hex color string, so for example "#FF0000" gives a red
                // button; each string is stored in its subitemcolor field before it is converted.
                subitemcolor11 = NOCItems.ElementAt(0).Status;
                subitemcolor12 = NOCItems.ElementAt(1).Status;
                subitemcolor13 = NOCItems.ElementAt(2).Status;
                subitemcolor14 = NOCItems.ElementAt(3).Status;
                button11.BackgroundColor = Color.FromHex(subitemcolor11);
                button12.BackgroundColor = Color.FromHex(subitemcolor12);
                button13.BackgroundColor = Color.FromHex(subitemcolor13);
                button14.BackgroundColor = Color.FromHex(subitemcolor14);



                // Group 2 jumps to entries 6–9, leaving entries 4 and 5 for group 3 further down.
                lbl2.Text = NOCItems.ElementAt(6).Item;
                txt2.Value = NOCItems.ElementAt(6).Statusn;
                badge21.BadgeText = NOCItems.ElementAt(6).Count.ToString();
                badge22.BadgeText = NOCItems.ElementAt(7).Count.ToString();
                badge23.BadgeText = NOCItems.ElementAt(8).Count.ToString();
                badge24.BadgeText = NOCItems.ElementAt(9).Count.ToString();
                button21.Text = NOCItems.ElementAt(6).Subitem;
                button22.Text = NOCItems.ElementAt(7).Subitem;
                button23.Text = NOCItems.ElementAt(8).Subitem;
                button24.Text = NOCItems.ElementAt(9).Subitem;


                subitemcolor21 = NOCItems.ElementAt(6).Status;
                subitemcolor22 = NOCItems.ElementAt(7).Status;
                subitemcolor23 = NOCItems.ElementAt(8).Status;
                subitemcolor24 = NOCItems.ElementAt(9).Status;
                button21.BackgroundColor = Color.FromHex(subitemcolor21);
                button22.BackgroundColor = Color.FromHex(subitemcolor22);
                button23.BackgroundColor = Color.FromHex(subitemcolor23);
                button24.BackgroundColor = Color.FromHex(subitemcolor24);

                lbl3.Text = NOCItems.ElementAt(4).Item;
                txt3.Value = NOCItems.ElementAt(4).Statusn;
                badge31.BadgeText = NOCItems.ElementAt(4).Count.ToString();
                badge32.BadgeText = NOCItems.ElementAt(5).Count.ToString();
                // Group 3 has only two entries, so its third and fourth badges are hidden.
                badge33.IsVisible = false;
                badge34.IsVisible = false;
                button31.Text = NOCItems.ElementAt(4).Subitem;
                button32.Text = NOCItems.ElementAt(5).Subitem;


                subitemcolor31 = NOCItems.ElementAt(4).Status;
                subitemcolor32 = NOCItems.ElementAt(5).Status;
                button31.BackgroundColor = Color.FromHex(subitemcolor31);
                button32.BackgroundColor = Color.FromHex(subitemcolor32);

                lbl4.Text = NOCItems.ElementAt(10).Item;
                txt4.Value = NOCItems.ElementAt(10).Statusn;
                badge41.BadgeText = NOCItems.ElementAt(10).Count.ToString();
                badge42.BadgeText = NOCItems.ElementAt(11).Count.ToString();
                badge43.BadgeText = NOCItems.ElementAt(12).Count.ToString();
                // Group 4 uses three entries, 10–12, so only its fourth badge and button are
                // hidden.
                badge44.IsVisible = false;
                button41.Text = NOCItems.ElementAt(10).Subitem;
                button42.Text = NOCItems.ElementAt(11).Subitem;
                button43.Text = NOCItems.ElementAt(12).Subitem;
                button44.IsVisible = false;

                subitemcolor41 = NOCItems.ElementAt(10).Status;
                subitemcolor42 = NOCItems.ElementAt(11).Status;
                subitemcolor43 = NOCItems.ElementAt(12).Status;
                button41.BackgroundColor = Color.FromHex(subitemcolor41);
                button42.BackgroundColor = Color.FromHex(subitemcolor42);
                button43.BackgroundColor = Color.FromHex(subitemcolor43);

                // Group 5 reads the highest position, entry 20, so the list must hold at least 21
                // entries for the method to finish.
                lbl5.Text = NOCItems.ElementAt(17).Item;
                txt5.Value = NOCItems.ElementAt(17).Statusn;
                badge51.BadgeText = NOCItems.ElementAt(17).Count.ToString();
                badge52.BadgeText = NOCItems.ElementAt(18).Count.ToString();
                badge53.BadgeText = NOCItems.ElementAt(19).Count.ToString();
                badge54.BadgeText = NOCItems.ElementAt(20).Count.ToString();

                button51.Text = NOCItems.ElementAt(17).Subitem;
                button52.Text = NOCItems.ElementAt(18).Subitem;
                button53.Text = NOCItems.ElementAt(19).Subitem;
                button54.Text = NOCItems.ElementAt(20).Subitem;

                subitemcolor51 = NOCItems.ElementAt(17).Status;
                subitemcolor52 = NOCItems.ElementAt(18).Status;
                subitemcolor53 = NOCItems.ElementAt(19).Status;
                subitemcolor54 = NOCItems.ElementAt(20).Status;

                button51.BackgroundColor = Color.FromHex(subitemcolor51);
                button52.BackgroundColor = Color.FromHex(subitemcolor52);
                button53.BackgroundColor = Color.FromHex(subitemcolor53);
                button54.BackgroundColor = Color.FromHex(subitemcolor54);

                // Group 6 uses entries 15–16 and hides its third and fourth badge and button.
                lbl6.Text = NOCItems.ElementAt(15).Item;
                txt6.Value = NOCItems.ElementAt(15).Statusn;
                badge61.BadgeText = NOCItems.ElementAt(15).Count.ToString();
                badge62.BadgeText = NOCItems.ElementAt(16).Count.ToString();
                badge63.IsVisible = false;
                badge64.IsVisible = false;
                button61.Text = NOCItems.ElementAt(15).Subitem;
                button62.Text = NOCItems.ElementAt(16).Subitem;
                button63.IsVisible = false;
                button64.IsVisible = false;

                subitemcolor61 = NOCItems.ElementAt(15).Status;
                subitemcolor62 = NOCItems.ElementAt(16).Status;

                button61.BackgroundColor = Color.FromHex(subitemcolor61);
                button62.BackgroundColor = Color.FromHex(subitemcolor62);

                // Groups 7 and 8 each show a single entry, 14 and 13 respectively, and hide their
                // other three slots.
                lbl7.Text = NOCItems.ElementAt(14).Item;
                txt7.Value = NOCItems.ElementAt(14).Statusn;
                badge71.BadgeText = NOCItems.ElementAt(14).Count.ToString();
                badge72.IsVisible = false;
                badge73.IsVisible = false;
                badge74.IsVisible = false;
                button71.Text = NOCItems.ElementAt(14).Subitem;
                button72.IsVisible = false;
                button73.IsVisible = false;
                button74.IsVisible = false;

                subitemcolor71 = NOCItems.ElementAt(14).Status;

                button71.BackgroundColor = Color.FromHex(subitemcolor71);

                lbl8.Text = NOCItems.ElementAt(13).Item;
                txt8.Value = NOCItems.ElementAt(13).Statusn;
                badge81.BadgeText = NOCItems.ElementAt(13).Count.ToString();
                badge82.IsVisible = false;
                badge83.IsVisible = false;
                badge84.IsVisible = false;
                button81.Text = NOCItems.ElementAt(13).Subitem;
                button82.IsVisible = false;
                button83.IsVisible = false;
                button84.IsVisible = false;

                subitemcolor81 = NOCItems.ElementAt(13).Status;
                button81.BackgroundColor = Color.FromHex(subitemcolor81);

            }

        }


        /// <summary>
        /// IsVisible here is the page's own property, so the whole page is hidden instead of being
        /// navigated away from, and it stays on the navigation stack.
        /// </summary>
        private void QuickTour_Clicked(object sender, EventArgs e)
        {
            IsVisible = false;
        }

        private async void SfCardLayout_CardTapped(object sender, EventArgs e)
        {
            // The view is pushed modally and sits above this page until it is popped; because the
            // handler is async void, a failure in the push is not returned to any caller.
            await Navigation.PushModalAsync(new OaPerformanceView());
        }
    }
}
