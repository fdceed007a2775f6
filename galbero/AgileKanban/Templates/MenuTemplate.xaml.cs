using galbero.Models;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.AgileKanban.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuTemplate : ViewCell
    {
        private tblviewCustomerLeadManager manager;
        Services.tblReferralsManager updatemanager;
        private bool isApplyingBinding;
        public MenuTemplate()
        {
            InitializeComponent();
            manager = tblviewCustomerLeadManager.DefaultManager;
            this.updatemanager = Services.tblReferralsManager.DefaultManager;
        }

        protected override void OnBindingContextChanged()
        {
            isApplyingBinding = true;
            try
            {
                base.OnBindingContextChanged();
            }
            finally
            {
                isApplyingBinding = false;
            }
        }
       

        /// <summary>
        /// Raised by the card's SfRating when its value changes, which also happens when the Rating
        /// binding sets it; changes raised while the binding context is applied are ignored.
        /// </summary>
        private void SfRating_ValueChanged(object sender, Syncfusion.SfRating.XForms.ValueEventArgs e)
        {
            if (isApplyingBinding)
                return;
            // The cast to int drops any fraction; Precision is Standard, so only whole values
            // arrive.
            Global.totalassign = (int)e.Value;

            ExistingDataUpdate();
        }

        
       
        public void ExistingDataUpdate()
        {
            // The record is built from this card's lead (a card's ID is its position in
            // Global.KanbanData); the new value goes to Totalassign, the card's Rating binding.
            var lead = Global.KanbanData.ElementAt((int)((CustomKanbanModel)BindingContext).ID);
            var item = new tblReferrals()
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
            AddItem(item);
        }
        async System.Threading.Tasks.Task AddItem(tblReferrals itemupdate)
        {
            // The save is not awaited, so its result and any exception are never observed here.
            manager.SaveTaskAsync(itemupdate);
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
          
        }
    }
}
