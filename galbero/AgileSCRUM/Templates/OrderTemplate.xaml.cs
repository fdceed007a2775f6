using System;
using Syncfusion.SfKanban.XForms;
using Xamarin.Forms;
using Syncfusion.SfRating.XForms;
using System.Threading.Tasks;

namespace galbero.AgileSCRUM.Templates
{
    public partial class OrderTemplate : ViewCell
    {
        Models.tblviewCustomerLeadManager manager;
        Services.tblReferralsManager updatemanager;

        public OrderTemplate()
        {
            InitializeComponent();
            manager = Models.tblviewCustomerLeadManager.DefaultManager;
            updatemanager = Services.tblReferralsManager.DefaultManager;

        }

        private void SfRating_ValueChanged(object sender, Syncfusion.SfRating.XForms.ValueEventArgs e)
        {
            // The cast truncates toward zero, so 3.7 becomes 3. It is stored globally before the
            // update reads it.
            Global.totalassign = (int)e.Value;
            ExistingDataUpdate();
        }

        public async void ExistingDataUpdate()
        {
            // Every field comes from Global, so the saved record is whichever lead Global
            // currently holds, not this card's binding context.
            Models.tblReferrals itemupdate = new Models.tblReferrals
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
            await AddItem(itemupdate);

        }

        async Task AddItem(Models.tblReferrals itemupdate)
        {
            try
            {
                await manager.SaveTaskAsync(itemupdate);
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert("Error", ex.Message, "OK");
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {

        }
    }
}
