/*
 * Handles a Kanban card whose rating control writes the chosen value into shared Global state.
 * Once Global.long_comment is set, it copies the card's lead into a referral record carrying that
 * value as Totalassign and passes the record to the lead manager's SaveTaskAsync. The file also
 * holds two binding converters: one shows a DateTime as local short date and time, the other turns
 * numeric strings into ints and back.
 */
using System;
using System.Linq;
using Syncfusion.SfRating.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using System.Globalization;
using galbero.Services;
using galbero.Models;
using galbero.Interface;
using System.Runtime.CompilerServices;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.ProgressBar;
using Syncfusion.XForms.TextInputLayout;

namespace galbero.AgileKanban.Templates
{   
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class OrderTemplate : ViewCell
    {
        tblviewCustomerLeadManager manager;
        tblReferralsManager updatemanager;
        public OrderTemplate ()
        {
            InitializeComponent();
            manager = tblviewCustomerLeadManager.DefaultManager;
            updatemanager = tblReferralsManager.DefaultManager;
        }

        void SfRating_ValueChanged(object sender, Syncfusion.SfRating.XForms.ValueEventArgs e)
        {
            // The cast drops any fraction, so a rating of 3.5 becomes 3. The value is stored
            // before the check below, so it stays in Global.totalassign even when nothing is
            // saved.
            Global.totalassign = (int)(e.Value);
            // A null Global.long_comment counts as no card selected, so the user sees a toast and
            // no record is built.
            if(Global.long_comment==null)
            {
                DependencyService.Get<Toast>().Show("Tap on the card first");
            }
            else
            {
                ExistingDataUpdate();
            }
        }

        public void ExistingDataUpdate()
        {
           
            // The record is built from this card's lead; a card's ID is its position in
            // Global.KanbanData.
            var lead = Global.KanbanData.ElementAt((int)((CustomKanbanModel)BindingContext).ID);
            // Every listed field is copied unchanged from the lead except Totalassign, which takes
            // the rating just stored globally.
            tblReferrals Newitem = new tblReferrals
            {
                Id = lead.Id,
                Agent_name = lead.Agent_name,               
                Confirmationdate = lead.Confirmationdate,
                Sourcename = lead.Sourcename,
                UserCountry = lead.UserCountry,
                Rating = lead.Rating,
                Lead_name = lead.Lead_name,
                Lead_email = lead.Lead_email,
                Lead_contact = lead.Lead_contact,
                Postcode = lead.Postcode,
                City = lead.City,
                Service_category = lead.Service_category,
                Service_subcategory = lead.Service_subcategory,
                Credit_status = lead.Credit_status,
                Long_comment = lead.Long_comment,
                Heading = lead.Heading,
                Assignedto = lead.Assignedto,
                IsDuplicate = lead.IsDuplicate,
                Totalassign = Global.totalassign,
            };
            AddItem(Newitem);

        }

        /// <summary>
        /// Saving goes through manager, the tblviewCustomerLeadManager taken in the constructor.
        /// </summary>
        async Task AddItem(tblReferrals itemupdate)
        {
            manager.SaveTaskAsync(itemupdate);
        }
        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {

        }

        void Editor_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
        void Doubletap_Tapped(object sender, EventArgs e)
        {
            
            Global.DoubtapforKanban = 18;
        }
    }

    public class DatetimeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }
            // Any non-null value must be a boxed DateTime, or the cast throws
            // InvalidCastException.
            DateTime dt1 = (DateTime)value;
            // ToLocalTime shifts the value to the device's zone, and "g" gives the current thread
            // culture's short date plus short time; the culture argument is not used.
            var result = dt1.ToLocalTime().ToString("g");
            return result;
            
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class IntToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int totalassigned = 0;
            // Only string input is parsed, so "7" yields 7, while "abc", null or an int already
            // boxed as int all yield 0.
            if (value is string && int.TryParse((string)value, out totalassigned))
            {
                return totalassigned;
            }
            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed int; 7 becomes "7".
            int me = (int)value;
            return me.ToString();
        }
    }
}
