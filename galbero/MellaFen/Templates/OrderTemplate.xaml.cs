/*
 * A list cell whose rating control puts the chosen value into the shared Global state. It then
 * builds a tblReferrals record from the other Global fields and saves it through the lead manager.
 * If the save throws, it shows an alert. A converter in the same file formats dates for display
 * and shows nothing for null.
 */
using System;
using Xamarin.Forms;
using galbero.Models;
using galbero.Services;
using System.Threading.Tasks;
using Syncfusion.SfRating.XForms;
using System.Globalization;
using Xamarin.Forms.Xaml;

namespace galbero.MellaFen.Templates
{
    public partial class OrderTemplate : ViewCell
    {
        tblviewCustomerLeadManager manager;
        tblReferralsManager updatemanager;

        public OrderTemplate()
        {
            InitializeComponent();
            manager = tblviewCustomerLeadManager.DefaultManager;
            updatemanager = tblReferralsManager.DefaultManager;
        }

        private void SfRating_ValueChanged(object sender, Syncfusion.SfRating.XForms.ValueEventArgs e)
        {

            // The cast truncates the rating's double toward zero, so 3.5 is stored as 3. It must
            // run before the record is built so that Totalassign picks up the new value.
            Global.totalassign =(int) e.Value;
            ExistingDataUpdate();

        }


        //saving data to tblreferral
        public void ExistingDataUpdate()
        {
            // Every field except Totalassign is copied from Global as it stands when the rating
            // changes, so the saved record is whatever Global holds at that moment.
            var itemupdate = new tblReferrals()
            {
                Id = Global.GlobalLeadID,
                Agent_name = Global.agent_name,
                Confirmationdate = Global.confirmationDate,
                Sourcename = Global.leadSourceName,
                UserCountry = Global.leadCountry,
                Rating = Global.Rating,
                Lead_name = Global.lead_name,
                Lead_email = Global.lead_email,
                Lead_contact = Global.lead_contact,
                Postcode = Global.postcode,
                City = Global.city,
                Service_category = Global.service_category,
                Service_subcategory = Global.service_subcategory,
                Credit_status = Global.credit_status,
                Long_comment = Global.long_comment,
                Heading = Global.heading,
                Assignedto = Global.assignedto,
                IsDuplicate = Global.isDuplicate,
                Totalassign = Global.totalassign
            };
            AddItem(itemupdate);
        }

        private async Task AddItem(tblReferrals itemupdate)
        {
            try
            {
                await manager.SaveTaskAsync(itemupdate);
            }
            catch (Exception ex)
            {
                // A failure is reported in a dialog over the current main page, with the exception
                // message appended, instead of being rethrown.
                await Application.Current.MainPage.DisplayAlert("Error", "The rating could not be saved: " + ex.Message, "OK");
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {

        }
    }

    public class DatetimeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null binding value gives an empty text rather than a failed cast.
            if (value == null) return string.Empty;

            var datetime = (DateTime)value;
            // The value is shifted to local time and formatted with the general short
            // date-and-time pattern of the current thread's culture, because the culture argument
            // is not passed on.
            return datetime.ToLocalTime().ToString("g");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings can use this converter.
            throw new NotImplementedException();
        }
    }
}
