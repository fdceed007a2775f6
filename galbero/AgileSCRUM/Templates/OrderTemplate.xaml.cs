using System;
using System.Linq;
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
            // The record is built from this card's lead; a card's ID is its position in
            // Global.KanbanData.
            var lead = Global.KanbanData.ElementAt((int)((CustomKanbanModel)BindingContext).ID);
            Models.tblReferrals itemupdate = new Models.tblReferrals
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
