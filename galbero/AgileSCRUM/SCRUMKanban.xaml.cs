/*
 * Shows SCRUM records as a Kanban board and a list, and lets the user add, delete and update them
 * through a drawer menu and an entry box. RefreshItems fetches through the lead manager, reads the
 * records from Global.KanbanData, binds a fresh view model to both views and rebuilds one board
 * column per distinct Confirmationdate. Tapping or dragging a card copies the Global.KanbanData
 * record at the position given by the card's ID into many Global fields, which act as the current
 * selection read by the save methods. OnDelete, OnUpdateRequest and OnAdd build tblReferrals
 * records from those fields or from the entry text and save them through AddItem; the add and
 * delete paths then refresh. Global.GlobalLeadID holds "nothingselected" until a card is picked,
 * and the delete and update paths refuse to run while it does.
 */
using System;
using System.Threading.Tasks;
using galbero.Models;
using galbero.Services;
using Xamarin.Forms;
using Syncfusion.SfKanban.XForms;
using Xamarin.Forms.Xaml;
using System.Linq;
using System.Collections.Generic;
using galbero.Leads;
using galbero.Profile;

namespace galbero.AgileSCRUM
{
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class SCRUMKanban : ContentPage
    {
        /// <summary>
        /// View model created in the constructor; drag-copies into an Order column add to its Cards
        /// and take order numbers from its LastOrderID, while RefreshItems binds the views to fresh
        /// view models instead.
        /// </summary>
        KanbanCustomViewModel model;
        /// <summary>
        /// Used both to fetch the board through GetTodoItemsAsync and to save every tblReferrals
        /// add, update and delete.
        /// </summary>
        tblviewCustomerLeadManager manager;
        tblReferralsManager updatemanager;
        /// <summary>
        /// Saves the tblCRM entries written by performCRMRequest.
        /// </summary>
        tblUpdateManager crmManager;
        public SCRUMKanban()
        {
            model = new KanbanCustomViewModel();
            manager = tblviewCustomerLeadManager.DefaultManager;
            updatemanager = tblReferralsManager.DefaultManager;
            crmManager = tblUpdateManager.DefaultManager;
            // InitializeComponent must run first so listView and kanban, declared in XAML, exist
            // before the lines below use them.
            InitializeComponent();
           
            Global.KanbanSearch = "SCRUMSCRUM";
            // Sentinel meaning no card is selected; OnDelete and OnUpdateRequest check for it, and
            // OnAppearing resets it.
            Global.GlobalLeadID = "nothingselected";
            try
            {
                // The drawer menu offers two actions; listView_ItemSelected rebuilds this same
                // list after each choice.
                List<string> noroleList = new List<string>();
                noroleList.Add("Add New Card");
                noroleList.Add("Delete");
                listView.ItemsSource = noroleList;
                kanban.BindingContext = model;
            }
            catch { }
        }


        async void OnDelete()
        {
            // A null ID or the sentinel means no card has been tapped or dragged yet, so nothing
            // is saved.
            if (Global.GlobalLeadID == null || Global.GlobalLeadID == "nothingselected")
            {
                DependencyService.Get<Interface.Toast>().Show("Select a Card first");
                return;
            }

            // The record copies the selected card's fields from Global and keeps its Id; only
            // Confirmationdate differs, carrying the marker "delete" in place of the date.
            tblReferrals item = new tblReferrals()
            {
                Id = Global.GlobalLeadID,
                Agent_name = Global.agent_name,
                Confirmationdate = "delete",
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
                Totalassign = Global.totalassign,
            };

            // Awaiting the save before the refresh lets the reload see the change; a save error is
            // shown by AddItem and the refresh still runs.
            await AddItem(item);
            await RefreshItems(true, true);
        }
        void hamburgerButton_Clicked(object sender, EventArgs e)
        {
            //Handles hamburger button clicks and hides or opens the slideout drawer
            navigationDrawer.ToggleDrawer();
        }
        async void listView_ItemSelected(System.Object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
        {
            // Any non-string selection, such as null while the list is reset below, returns here
            // so no action re-runs.
            if (!(e.SelectedItem is string)) return;
            if (e.SelectedItem.ToString() == "Add New Card")
            {
                // OnAdd and OnDelete are async void and not awaited, so the menu is reset and the
                // drawer closed while their saves may still be running.
                OnAdd();

            }
            else if (e.SelectedItem.ToString() == "Delete")
            {
                OnDelete();
            }
            else if (e.SelectedItem.ToString() == "Profile")
            {
                await Navigation.PushModalAsync(new ProfilePage());
            }
            // Clearing and rebinding the list drops the highlight, so the same entry can be chosen
            // again next time.
            listView.ItemsSource = null;
            listView.SelectedItem = -1;
            List<string> noroleList = new List<string>();
            noroleList.Add("Add New Card");
            noroleList.Add("Delete");
            listView.ItemsSource = noroleList;
            // The drawer is open when a menu entry is picked, so this toggle closes it.
            navigationDrawer.ToggleDrawer();
        }


        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Resetting the selection each time the page shows makes delete and update wait for a
            // fresh card choice.
            Global.KanbanSearch = "SCRUMSCRUM";
            Global.GlobalLeadID = "nothingselected";
            await RefreshItems(true, true);
        }
        async void OnAdd()
        {
            // Empty or whitespace-only text makes no card.
            if (string.IsNullOrWhiteSpace(txtSearch.Text)) {
                DependencyService.Get<Interface.Toast>().Show("Type something");
                return;
            }

            DateTime thisDay = DateTime.Today;
            // Month and day are padded to two digits and joined with the year by spaces, so month
            // 3 and day 5 give "03 05 " followed by the four-digit year; RefreshItems uses this
            // string as the column title, so all cards added on one day share a column.
            String day = thisDay.Day.ToString("00");
            String month = thisDay.Month.ToString("00");
            String year = thisDay.Year.ToString();

            String todaysdate = month.ToString() + " " + day.ToString() + " " + year.ToString();

            // No Id is set, so this is the one save path without a record Id; the user's ID fills
            // the agent, name, email and assignee fields and the entry text becomes the comment.
            tblReferrals item = new tblReferrals()
            {
                Agent_name = Global.UserID,
                Confirmationdate = todaysdate,
                Sourcename = "scrumscrum",
                UserCountry = Global.leadCountry,
                Rating = Global.Rating,
                Lead_name = Global.UserID,
                Lead_email = Global.UserID,
                Lead_contact = Global.lead_contact,
                Postcode = Global.postcode,
                City = Global.city,
                Service_category = Global.service_category,
                Service_subcategory = Global.service_subcategory,
                Credit_status = Global.credit_status,
                Long_comment = txtSearch.Text,
                Heading = Global.heading,
                Assignedto = Global.UserID,
                IsDuplicate = "no",
                Totalassign = 0,
            };

            await AddItem(item);
            await RefreshItems(true, true);


        }
        async void OnSearchRequest(object sender, EventArgs e)
        {
          

            // The text is kept before the entry is cleared below, because the push message reads
            // it; the refreshes in between load Global.long_comment from the first card.
            string scrum = Global.long_comment = txtSearch.Text;
            Global.lead_email = Global.UserID;
            // OnAdd reads txtSearch.Text before its first await, so the entry can be cleared below
            // without losing the card text; it is not awaited, so the refresh below may start
            // before OnAdd's own save and refresh end.
            OnAdd();
            
            await RefreshItems(true, true);
            txtSearch.Text = "";


            SendPush sendPush = new SendPush();
            string namearray = Global.skillSet;
            // Spaces are removed, then the "super,approver," marker is cut out, so a skill set of
            // "super, approver, x, y" becomes "x,y", the recipient list for the push.
            string superapprover = namearray.Replace(" ", "");
            string approvers = superapprover.Replace("super,approver,", "");
            // The message carries the sender's user ID and the card text kept in scrum before the
            // entry was cleared.
            await sendPush.Push("fcm", approvers, "New Scrum from " + Global.UserID + " - " + scrum);


        }

        /// <summary>
        /// syncItems is passed through to the manager's fetch; the board is redrawn from whatever
        /// Global.KanbanData holds afterwards.
        /// </summary>
        async Task RefreshItems(bool showActivityIndicator, bool syncItems)
        {


            #region To Load all the SCRUMs
            // The fetch comes first and Global.KanbanData is read only after it; a null or empty
            // list shows a toast and returns with the board untouched.
            await manager.GetTodoItemsAsync(syncItems);
            if (Global.KanbanData == null)
            {
                DependencyService.Get<Interface.Toast>().Show("No SCRUM Board found. Please create a new one");
                return;
            }
            else if (Global.KanbanData.Count <= 0)
            {
                DependencyService.Get<Interface.Toast>().Show("No SCRUM Board found. Please create a new one");
                return;
            }
            // Any exception while binding or building columns is swallowed, leaving the board as
            // far as it got.
            try
            {
                #region Load the SCRUM items
                // A fresh view model is bound to both the board and the scrumView list on every
                // refresh, so both show the same Cards collection.
                KanbanCustomViewModel viewModel = new KanbanCustomViewModel();


                kanban.BindingContext = viewModel;
                kanban.AutoGenerateColumns = true;
                
                scrumView.BindingContext = viewModel;
                scrumView.ItemsSource = viewModel.Cards;

                // Columns are rebuilt from scratch with one column per date; records that share
                // a date share its column.
                this.kanban.Columns.Clear();
                for (int i = 0; i < Global.KanbanData.Count; i++)
                {
                    String dates = Global.KanbanData.ElementAt(i).Confirmationdate;
                    // Duplicate dates are skipped, so records dated "a", "b", "a" give two
                    // columns, in order of first appearance.
                    if (kanban.Columns.Any(c => c.Title == dates))
                        continue;
                    // Each column's only category is its date string, and the column takes part in
                    // no drag or drop.
                    kanban.Columns.Add(new KanbanColumn() { Title = dates, Categories = new List<object>(new object[] { dates }), AllowDrag = false, AllowDrop = false });
                }
                #endregion
            }
            catch { 
            
            }


            #endregion
        }

        private async void QuickTourClicked(object sender, EventArgs e)
        {
            // Opens the NewLead page modally on top of this page.
            await Navigation.PushModalAsync(new NewLead());
        }
        public void OnUpdateRequest(object sender, EventArgs e)
        {
            // Same no-selection guard as OnDelete.
            if (Global.GlobalLeadID == null || Global.GlobalLeadID == "nothingselected")
            {
                DependencyService.Get<Interface.Toast>().Show("Select a Card first");
                return;
            }
            // Both saves are started without being awaited, so the handler returns at once and no
            // refresh follows.
            ExistingDataUpdate();
            performCRMRequest();

        }

        public void ExistingDataUpdate()
        {
            // Rebuilds the selected record from the Global fields, keeping its Id and date, so the
            // saved record carries whatever those fields hold at this moment.
            tblReferrals item = new tblReferrals()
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
                Totalassign = Global.totalassign,
            };

            AddItem(item);
        }

        /// <summary>
        /// Shared by add, update and delete; any exception from the save is caught and shown in an
        /// alert instead of reaching the caller.
        /// </summary>
        async Task AddItem(tblReferrals itemupdate)
        {
            try
            {
                await manager.SaveTaskAsync(itemupdate);
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message, "OK");
            }
        }
        private void performCRMRequest()
        {
            // The CRM entry logs the selected card's Id, its date as ActionType, its comment as
            // Description and the current user name as Status.
            tblCRM item = new tblCRM()
            {
                LEADID = Global.GlobalLeadID,
                ActionType = Global.confirmationDate,
                Description = Global.long_comment,
                Status = Global.UserName
            };

            AddCRMRequest(item);
        }
        async Task AddCRMRequest(tblCRM itemupdate)
        {
            
            // The returned task is not awaited, so this method completes at once.
            crmManager.SaveTaskAsync(itemupdate);
        }
        void Handle_DragEnd(object sender, KanbanDragEndEventArgs e)
        {
            // A card dragged from a Menu column to an Order column is copied rather than moved:
            // the move is cancelled and a clone is added. The null check comes first, so the
            // column titles are read only when there is a target column.
            if (e.TargetColumn != null && (e.SourceColumn.Title.ToString() == "Menu") && e.TargetColumn.Title.ToString() == "Order")
            {
                e.Cancel = true;
                // LastOrderID is raised before CloneModel reads it, so with LastOrderID 4 the copy
                // is labelled "Order ID - #5".
                model.LastOrderID++;
                model.Cards.Add(CloneModel(e.Data as CustomKanbanModel, e.TargetCategory));
            }
            else if (e.TargetColumn != null && e.TargetCategory != null)
            {
                (e.Data as CustomKanbanModel).Category = e.TargetCategory;
            }

            // The card's ID is used as a position in Global.KanbanData, so IDs must match record
            // order; it is truncated to int, and an ID outside the list makes ElementAt throw.
            // Each field is copied into the Global selection, with lead_email set to the current
            // user instead of the record's own email.
            double i = (e.Data as CustomKanbanModel).ID;
            Global.agent_name = Global.KanbanData.ElementAt((int)i).Agent_name;
            Global.leadSourceName = Global.KanbanData.ElementAt((int)i).Sourcename;
            Global.leadCountry = Global.KanbanData.ElementAt((int)i).UserCountry;
            Global.Rating = Global.KanbanData.ElementAt((int)i).Rating;
            Global.lead_name = Global.KanbanData.ElementAt((int)i).Lead_name;
            Global.lead_email = Global.UserID;
            Global.lead_contact = Global.KanbanData.ElementAt((int)i).Lead_contact;
            Global.postcode = Global.KanbanData.ElementAt((int)i).Postcode;
            Global.city = Global.KanbanData.ElementAt((int)i).City;
            Global.service_category = Global.KanbanData.ElementAt((int)i).Service_category;
            Global.service_subcategory = Global.KanbanData.ElementAt((int)i).Service_subcategory;
            Global.credit_status = Global.KanbanData.ElementAt((int)i).Credit_status;
            Global.long_comment = Global.KanbanData.ElementAt((int)i).Long_comment;
            Global.heading = Global.KanbanData.ElementAt((int)i).Heading;
            Global.isDuplicate = Global.KanbanData.ElementAt((int)i).IsDuplicate;
            Global.totalassign = Global.KanbanData.ElementAt((int)i).Totalassign;
            Global.assignedto = Global.KanbanData.ElementAt((int)i).Assignedto;
            Global.confirmationDate = Global.KanbanData.ElementAt((int)i).Confirmationdate;
            // GlobalLeadID is set last, replacing the sentinel so delete and update are allowed.
            Global.GlobalLeadID = Global.KanbanData.ElementAt((int)i).Id;
        }

        void Handle_DragStart(object sender, KanbanDragStartEventArgs e)
        {
            // Picking up a card selects it the same way a drop does, with lead_email set to the
            // current user.
            double i = (e.Data as CustomKanbanModel).ID;
            Global.agent_name = Global.KanbanData.ElementAt((int)i).Agent_name;
            Global.leadSourceName = Global.KanbanData.ElementAt((int)i).Sourcename;
            Global.leadCountry = Global.KanbanData.ElementAt((int)i).UserCountry;
            Global.Rating = Global.KanbanData.ElementAt((int)i).Rating;
            Global.lead_name = Global.KanbanData.ElementAt((int)i).Lead_name;
            Global.lead_email = Global.UserID;
            Global.lead_contact = Global.KanbanData.ElementAt((int)i).Lead_contact;
            Global.postcode = Global.KanbanData.ElementAt((int)i).Postcode;
            Global.city = Global.KanbanData.ElementAt((int)i).City;
            Global.service_category = Global.KanbanData.ElementAt((int)i).Service_category;
            Global.service_subcategory = Global.KanbanData.ElementAt((int)i).Service_subcategory;
            Global.credit_status = Global.KanbanData.ElementAt((int)i).Credit_status;
            Global.long_comment = Global.KanbanData.ElementAt((int)i).Long_comment;
            Global.heading = Global.KanbanData.ElementAt((int)i).Heading;
            Global.isDuplicate = Global.KanbanData.ElementAt((int)i).IsDuplicate;
            Global.totalassign = Global.KanbanData.ElementAt((int)i).Totalassign;
            Global.assignedto = Global.KanbanData.ElementAt((int)i).Assignedto;
            Global.confirmationDate = Global.KanbanData.ElementAt((int)i).Confirmationdate;
            Global.GlobalLeadID = Global.KanbanData.ElementAt((int)i).Id;

            // Cards in a Menu column stay in place while a copy is dragged, which pairs with the
            // copy made in Handle_DragEnd.
            if ((e.Data as CustomKanbanModel).Category.ToString() == "Menu")
            {
                e.KeepItem = true;


            }
        }

        void Handle_DragOver(object sender, KanbanDragOverEventArgs e)
        {
            // Hovering over a Menu column cancels the drag-over there, so cards can't be dropped
            // into Menu.
            if (e.TargetColumn.Title.ToString() == "Menu")
            {
                e.Cancel = true;
              
            }
            // The selection is reloaded on every drag-over event, so it follows the dragged card.
            double i = (e.Data as CustomKanbanModel).ID;
            Global.agent_name = Global.KanbanData.ElementAt((int)i).Agent_name;
            Global.leadSourceName = Global.KanbanData.ElementAt((int)i).Sourcename;
            Global.leadCountry = Global.KanbanData.ElementAt((int)i).UserCountry;
            Global.Rating = Global.KanbanData.ElementAt((int)i).Rating;
            Global.lead_name = Global.KanbanData.ElementAt((int)i).Lead_name;
            Global.lead_email = Global.UserID;
            Global.lead_contact = Global.KanbanData.ElementAt((int)i).Lead_contact;
            Global.postcode = Global.KanbanData.ElementAt((int)i).Postcode;
            Global.city = Global.KanbanData.ElementAt((int)i).City;
            Global.service_category = Global.KanbanData.ElementAt((int)i).Service_category;
            Global.service_subcategory = Global.KanbanData.ElementAt((int)i).Service_subcategory;
            Global.credit_status = Global.KanbanData.ElementAt((int)i).Credit_status;
            Global.long_comment = Global.KanbanData.ElementAt((int)i).Long_comment;
            Global.heading = Global.KanbanData.ElementAt((int)i).Heading;
            Global.isDuplicate = Global.KanbanData.ElementAt((int)i).IsDuplicate;
            Global.totalassign = Global.KanbanData.ElementAt((int)i).Totalassign;
            Global.assignedto = Global.KanbanData.ElementAt((int)i).Assignedto;
            Global.confirmationDate = Global.KanbanData.ElementAt((int)i).Confirmationdate;
            Global.GlobalLeadID = Global.KanbanData.ElementAt((int)i).Id;
        }


        /// <summary>
        /// Copies the card's display fields with a new category; OrderID is built from
        /// model.LastOrderID, so callers raise it first.
        /// </summary>
        CustomKanbanModel CloneModel(CustomKanbanModel datamodel, object category)
        {
            return new CustomKanbanModel()
            {
                ImageURL = datamodel.ImageURL,
                Category = category,
                ColorKey = datamodel.ColorKey,
                Description = datamodel.Description,
                ID = datamodel.ID,
                Tags = datamodel.Tags,
                Title = datamodel.Title,
                OrderID = "Order ID - #" + model.LastOrderID.ToString()
            };
        }

        private void Kanban_ItemTapped(object sender, KanbanTappedEventArgs e)
        {
            // Unlike the drag and list handlers, a board tap keeps the record's own Lead_email
            // instead of the current user's ID.
            double i = (e.Data as CustomKanbanModel).ID;
            Global.agent_name = Global.KanbanData.ElementAt((int)i).Agent_name;
            Global.leadSourceName = Global.KanbanData.ElementAt((int)i).Sourcename;
            Global.leadCountry = Global.KanbanData.ElementAt((int)i).UserCountry;
            Global.Rating = Global.KanbanData.ElementAt((int)i).Rating;
            Global.lead_name = Global.KanbanData.ElementAt((int)i).Lead_name;
            Global.lead_email = Global.KanbanData.ElementAt((int)i).Lead_email;
            Global.lead_contact = Global.KanbanData.ElementAt((int)i).Lead_contact;
            Global.postcode = Global.KanbanData.ElementAt((int)i).Postcode;
            Global.city = Global.KanbanData.ElementAt((int)i).City;
            Global.service_category = Global.KanbanData.ElementAt((int)i).Service_category;
            Global.service_subcategory = Global.KanbanData.ElementAt((int)i).Service_subcategory;
            Global.credit_status = Global.KanbanData.ElementAt((int)i).Credit_status;
            Global.long_comment = Global.KanbanData.ElementAt((int)i).Long_comment;
            Global.heading = Global.KanbanData.ElementAt((int)i).Heading;
            Global.isDuplicate = Global.KanbanData.ElementAt((int)i).IsDuplicate;
            Global.totalassign = Global.KanbanData.ElementAt((int)i).Totalassign;
            Global.assignedto = Global.KanbanData.ElementAt((int)i).Assignedto;
            Global.confirmationDate = Global.KanbanData.ElementAt((int)i).Confirmationdate;
            Global.GlobalLeadID = Global.KanbanData.ElementAt((int)i).Id;




        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
        }

        void OnUpdateRequestPopUp(object sender, EventArgs e)
        {

        }

        void ScrumView_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            // Tapping a row in the scrumView list selects its record through the same
            // ID-to-position lookup as the board.
            double i = (e.ItemData as CustomKanbanModel).ID;
            Global.agent_name = Global.KanbanData.ElementAt((int)i).Agent_name;
            Global.leadSourceName = Global.KanbanData.ElementAt((int)i).Sourcename;
            Global.leadCountry = Global.KanbanData.ElementAt((int)i).UserCountry;
            Global.Rating = Global.KanbanData.ElementAt((int)i).Rating;
            Global.lead_name = Global.KanbanData.ElementAt((int)i).Lead_name;
            Global.lead_email = Global.UserID;
            Global.lead_contact = Global.KanbanData.ElementAt((int)i).Lead_contact;
            Global.postcode = Global.KanbanData.ElementAt((int)i).Postcode;
            Global.city = Global.KanbanData.ElementAt((int)i).City;
            Global.service_category = Global.KanbanData.ElementAt((int)i).Service_category;
            Global.service_subcategory = Global.KanbanData.ElementAt((int)i).Service_subcategory;
            Global.credit_status = Global.KanbanData.ElementAt((int)i).Credit_status;
            Global.long_comment = Global.KanbanData.ElementAt((int)i).Long_comment;
            Global.heading = Global.KanbanData.ElementAt((int)i).Heading;
            Global.isDuplicate = Global.KanbanData.ElementAt((int)i).IsDuplicate;
            Global.totalassign = Global.KanbanData.ElementAt((int)i).Totalassign;
            Global.assignedto = Global.KanbanData.ElementAt((int)i).Assignedto;
            Global.confirmationDate = Global.KanbanData.ElementAt((int)i).Confirmationdate;
            Global.GlobalLeadID = Global.KanbanData.ElementAt((int)i).Id;



        }
    }
}
