using galbero.Models;
using System;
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
            // The record is built entirely from Global fields, not from this card's bound item, so
            // it carries the current lead's details, and Rating comes from Global.Rating rather
            // than the new value.
            var item = new tblReferrals()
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
