/*
 * Lets the user rate a lead from a list cell and saves that rating with the lead's other details.
 * Rating changes write into the shared Global state first. They then build a tblReferrals record
 * from the Global fields and hand it to the customer lead manager's save. A flag raised while the
 * binding context is applied stops rating changes caused by binding from saving. Saving only goes
 * ahead once Global.long_comment has been filled in, so lead details must already be in Global.
 */
using galbero.Models;
using galbero.Services;
using Syncfusion.SfRating.XForms;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace galbero.MimeLor.Templates
{
    public partial class OrderTemplate : ViewCell
    {
        tblviewCustomerLeadManager manager;
        tblReferralsManager updatemanager;
        /// <summary>
        /// True only while base.OnBindingContextChanged runs, so rating values pushed by binding
        /// are told apart from user changes.
        /// </summary>
        private bool isApplyingBinding;
        public OrderTemplate()
        {
            InitializeComponent();
            manager = tblviewCustomerLeadManager.DefaultManager;
            updatemanager = tblReferralsManager.DefaultManager;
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
                // Reset in finally so an exception during binding cannot leave every later user
                // rating ignored.
                isApplyingBinding = false;
            }
        }
        private void SfRating_ValueChanged(object sender, ValueEventArgs e)
        {
            if (isApplyingBinding)
                return;
            // Stored before the check below, so Global.totalassign keeps the new rating even when
            // the save is refused.
            Global.totalassign = (int)e.Value;
            // A null comment is treated as no lead selected yet, since every other field sent
            // comes from the same Global state.
            if (Global.long_comment == null)
            {
                DependencyService.Get<Interface.Toast>().Show("Tap on the card first");
             
                return;
            }
            
            ExistingDataUpdate();
            
        }
        public void ExistingDataUpdate()
        {
            // Every field comes from Global rather than this cell's binding context, so the record
            // reflects whichever lead last filled Global.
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
                IsDuplicate=Global.isDuplicate,
                Totalassign=Global.totalassign


            };
            AddItem(item);
           

        }
        async Task AddItem(tblReferrals itemupdate)
        {
            
            // The save is awaited here and a failure is shown to the user.
            try
            {
                await manager.SaveTaskAsync(itemupdate);
            }
            catch (Exception)
            {
                DependencyService.Get<Interface.Toast>().Show("Could not save the rating");
            }

           
        }
        void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
        }
        
    }
}
