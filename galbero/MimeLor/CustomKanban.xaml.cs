/*
 * Shows a drag-and-drop Kanban board of sprint cards whose data comes from the shared
 * Global.KanbanData list, and writes changes back through two service managers. The constructor
 * sets up the columns, their categories and the allowed category-to-category moves. OnAppearing
 * and OnSearchRequest set Global.KanbanSearch, fetch through the lead manager and rebind the
 * board. Each drag or tap handler copies the touched card's record into Global's lead fields. On a
 * finished drop, DragEnd also sets the category and its colour name, then ExistingDataUpdate and
 * performCRMRequest build a referral record and a CRM record from those same Global fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Syncfusion.XForms.PopupLayout;
using Syncfusion.SfKanban.XForms;
using Syncfusion.SfBusyIndicator.XForms;
using galbero.Interface;

namespace galbero.MimeLor
{
    [Preserve(AllMembers = true)]
    public partial class CustomKanban : ContentPage
    {
        #region Fields

        /// <summary>
        /// Board view model from the constructor; Handle_DragEnd adds cloned cards to it and
        /// CloneModel reads its LastOrderID.
        /// </summary>
        KanbanCustomViewModel model;
        /// <summary>
        /// Lead manager used both to fetch the board data and to save referral records.
        /// </summary>
        galbero.Models.tblviewCustomerLeadManager manager;
        galbero.Services.tblReferralsManager updatemanager;
        /// <summary>
        /// Saves the tblCRM record built by performCRMRequest after each update.
        /// </summary>
        galbero.Services.tblUpdateManager crmManager;

        #endregion

        #region Constructor

        /// <summary>
        /// Initialize a new instance of the <see cref="CustomKanban"/> class. 
        /// </summary>
        public CustomKanban()
        {
            // The managers are taken from their DefaultManager instances before
            // InitializeComponent; the named controls used below (listView, kanban, column1 to
            // column4) exist only after InitializeComponent runs.
            model = new KanbanCustomViewModel();
            manager = galbero.Models.tblviewCustomerLeadManager.DefaultManager;
            updatemanager = galbero.Services.tblReferralsManager.DefaultManager;
            crmManager = galbero.Services.tblUpdateManager.DefaultManager;
            InitializeComponent();
            // The value set here is also what OnAppearing and OnSearchRequest restore when there
            // is no search text.
            Global.KanbanSearch = "sprintsprint";
            // The drawer menu starts with a single entry; listView_ItemSelected rebuilds the same
            // one-entry list after every selection.
            List<string> list = new List<string>();
            list.Add("Add New Sprint Card");
            listView.ItemsSource = list;
            try
            {
                kanban.BindingContext = model;

                //Assigning categories to column
                column1.Categories = new List<object>() { "Back Log" };
                // A column can hold several categories, so a card moved into "Customer Issue"
                // lands in column3 alongside "Improvement Needed" and "Internal Issue".
                column2.Categories = new List<object>() { "Went Well", "Fanstatic" };
                column3.Categories = new List<object>() { "Improvement Needed", "Customer Issue", "Internal Issue" };
                column4.Categories = new List<object>() { "Action", "Close", "Delete" };

                //Kanban error bar setting.
                KanbanErrorBarSettings errorBarSettings = new KanbanErrorBarSettings();
                // One settings object is shared by all four columns, so changing it changes every
                // column's error bar.
                errorBarSettings.Height = 2;
                errorBarSettings.Color = Color.FromRgb(179, 71, 36);
                errorBarSettings.MaxValidationColor = Color.FromRgb(211, 51, 54);
                errorBarSettings.MinValidationColor = Color.FromRgb(67, 188, 131);

                //Assigning errorBar setting to kanban column.
                column1.ErrorbarSettings = column2.ErrorbarSettings = column3.ErrorbarSettings = column4.ErrorbarSettings = errorBarSettings;

                kanban.PlaceholderStyle = new KanbanPlaceholderStyle()
                {
                    SelectedBackgroundColor = Color.FromRgb(250, 199, 173)
                };

                //Workflow initialization.
                List<KanbanWorkflow> workflows = new List<KanbanWorkflow>();

                // Each workflow names a source category and the categories a card in it may be
                // dropped into; for example, a "Went Well" card may only go to "Close" or
                // "Delete".
                workflows.Add(new KanbanWorkflow("Back Log", new List<object>() { "Went Well", "Fanstatic", "Improvement Needed", "Action", "Close", "Delete" }));
                workflows.Add(new KanbanWorkflow("Went Well", new List<object>() { "Close", "Delete" }));
                workflows.Add(new KanbanWorkflow("Improvement Needed", new List<object>() { "Went Well", "Fanstatic", "Customer Issue", "Internal Issue", "Close", "Delete", "Abandoned", "Delete" }));
                workflows.Add(new KanbanWorkflow("Action", new List<object>() { "Improvement Needed", "Customer Issue", "Back Log", "Internal Issue" }));
                workflows.Add(new KanbanWorkflow("Customer Issue", new List<object>() { "Action", "Close", "Back Log", "Improvement Needed", "Delete" }));
                workflows.Add(new KanbanWorkflow("Internal Issue", new List<object>() { "Back Log", "Action", "Went Well", "Delete", "Close" }));
                // "Close" and "Delete" are given empty target lists.
                workflows.Add(new KanbanWorkflow("Close", new List<object>() { }));
                workflows.Add(new KanbanWorkflow("Fanstatic", new List<object>() { "Close", "Delete" }));
                workflows.Add(new KanbanWorkflow("Delete", new List<object>() { }));
                kanban.Workflows = workflows;
            }
            catch { }
        }

        #endregion

        #region Events

        /// <summary>
        /// Navigation button clicked event.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments</param>
        void hamburgerButton_Clicked(System.Object sender, System.EventArgs e)
        {
            // Opens or closes the side drawer that holds listView.
            this.navigationDrawer.ToggleDrawer();
        }
        private async void listView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Only string entries are handled; anything else returns before the menu reset below.
            if (!(e.SelectedItem is string)) return;
            // Of these strings, the shown list only ever contains "Add New Sprint Card"; the other
            // branches match other menu strings.
            if (e.SelectedItem.ToString() == "Add New Sprint Card")
            {
                await Navigation.PushModalAsync(new galbero.Leads.NewSprint());
            }
            else if (e.SelectedItem.ToString() == "Search")
            {
                this.OnSearchRequest(sender, e);
            }
            else if (e.SelectedItem.ToString() == "My Items")
            {
                // OnSearchRequest lowercases this, so the search key becomes "my tasks".
                txtSearch.Text = "My Tasks";
                this.OnSearchRequest(sender, e);
            }
            else if (e.SelectedItem.ToString() == "All Items")
            {
                // An empty box makes OnSearchRequest fall back to the default search key.
                txtSearch.Text = "";
                this.OnSearchRequest(sender, e);
            }
            else if (e.SelectedItem.ToString() == "Create Request")
            {
                await Navigation.PushModalAsync(new galbero.Leads.NewLead());
            }
            else if (e.SelectedItem.ToString() == "Profile")
            {
                await Navigation.PushModalAsync(new galbero.Profile.ProfilePage());
            }
            // Clearing and refilling the source drops the current selection, so picking the same
            // entry again raises ItemSelected again; this runs after any awaited modal push has
            // returned.
            listView.ItemsSource = null;
            listView.SelectedItem = -1;
            List<string> list = new List<string>();
            list.Add("Add New Sprint Card");
            listView.ItemsSource = list;
            // The drawer is toggled closed after every handled string selection.
            this.navigationDrawer.ToggleDrawer();
        }

        /// <summary>
        /// Runs each time the page becomes visible, including after a modal page pushed from the
        /// drawer is dismissed, so any search is reset and the board refetched.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            Global.KanbanSearch = "sprintsprint";
            await RefreshItems(true, true);
        }

        /// <summary>
        /// Blank text or the literal "nothing" resets the search key; any other text is stored
        /// lowercased, so "Alpha" becomes "alpha".
        /// </summary>
        async void OnSearchRequest(object sender, EventArgs e)
        {
            // The key is stored in Global rather than passed on, so RefreshItems and the fetch
            // read it from there.
            if (String.IsNullOrWhiteSpace(txtSearch.Text) || txtSearch.Text == "nothing") { Global.KanbanSearch = "sprintsprint"; }
            else { Global.KanbanSearch = txtSearch.Text.ToLower(); }
            // Both flags are passed as true; RefreshItems forwards only syncItems to the fetch.
            await RefreshItems(true, true);
        }

        /// <summary>
        /// Awaits the fetch, then checks Global.KanbanData: when it is null a toast is shown and
        /// the board keeps its current binding.
        /// </summary>
        private async Task RefreshItems(bool showActivityIndicator, bool syncItems)
        {
            await manager.GetTodoItemsAsync(syncItems);
            if (Global.KanbanData == null)
            {
                DependencyService.Get<Toast>().Show("No Sprint data found. Please create a new one");
                return;
            }
            else
            {
                // A fresh view model is bound, so the board is rebuilt from whatever
                // Global.KanbanData now holds.
                kanban.BindingContext = (new KanbanCustomViewModel());
                // All four columns are expanded after each rebind.
                this.column4.IsExpanded = true;
                this.column3.IsExpanded = true;
                this.column2.IsExpanded = true;
                this.column1.IsExpanded = true;
            }
        }

        private async void QuickTourClicked(object sender, EventArgs e)
        {
            // Closes and hides the popup before opening the new-lead page modally.
            popupLayout.IsOpen = false;
            popupLayout.IsVisible = false;
            await Navigation.PushModalAsync(new galbero.Leads.NewLead());
        }

        /// <summary>
        /// Writes the referral record first, then the CRM record, both built from the current
        /// Global fields.
        /// </summary>
        public void OnUpdateRequest(object sender, EventArgs e)
        {
            ExistingDataUpdate();
            performCRMRequest();
        }

        /// <summary>
        /// Builds a referral record purely from Global fields, so a drag or tap handler must have
        /// filled them first; the chosen category travels in Confirmationdate and its colour name
        /// in Credit_status.
        /// </summary>
        public void ExistingDataUpdate()
        {
            galbero.Models.tblReferrals datamodel = new galbero.Models.tblReferrals();
            datamodel.Id = Global.GlobalLeadID;
            datamodel.Agent_name = Global.agent_name;
            datamodel.Confirmationdate = Global.confirmationDate;
            datamodel.Sourcename = Global.leadSourceName;
            datamodel.UserCountry = Global.leadCountry;
            datamodel.Rating = Global.Rating;
            datamodel.Lead_name = Global.lead_name;
            datamodel.Lead_email = Global.lead_email;
            datamodel.Lead_contact = Global.lead_contact;
            datamodel.Postcode = Global.postcode;
            datamodel.City = Global.city;
            datamodel.Service_category = Global.service_category;
            datamodel.Service_subcategory = Global.service_subcategory;
            datamodel.Credit_status = Global.credit_status;
            datamodel.Long_comment = Global.long_comment;
            datamodel.Heading = Global.heading;
            datamodel.Assignedto = Global.assignedto;
            datamodel.IsDuplicate = Global.isDuplicate;
            datamodel.Totalassign = Global.totalassign;
            // The returned task is not awaited, so this method returns without waiting for the
            // save.
            AddItem(datamodel);
        }

        async Task AddItem(galbero.Models.tblReferrals itemupdate)
        {
            // Passes the referral record to the lead manager's SaveTaskAsync; nothing here awaits
            // its task.
            manager.SaveTaskAsync(itemupdate);
        }

        /// <summary>
        /// The CRM record reuses Global fields: ActionType gets the category name held in
        /// confirmationDate, Description the long comment and Status the user name.
        /// </summary>
        private void performCRMRequest()
        {
            galbero.Models.tblCRM datamodel = new galbero.Models.tblCRM();
            datamodel.LEADID = Global.GlobalLeadID;
            datamodel.ActionType = Global.confirmationDate;
            datamodel.Description = Global.long_comment;
            datamodel.Status = Global.UserName;
            AddCRMRequest(datamodel);
        }

        async Task AddCRMRequest(galbero.Models.tblCRM itemupdate)
        {
            // Passes the CRM record to the update manager's SaveTaskAsync; nothing here awaits its
            // task.
            crmManager.SaveTaskAsync(itemupdate);
        }

        void Handle_DragEnd(object sender, KanbanDragEndEventArgs e)
        {
            // A drop from a column titled "Menu" onto one titled "Order" cancels the move and adds
            // a copy instead, so the original stays in place.
            if (e.TargetColumn != null && e.SourceColumn.Title.ToString() == "Menu" && e.TargetColumn.Title.ToString() == "Order")
            {
                e.Cancel = true;
                // The counter is raised before cloning so the copy's OrderID shows the new number,
                // e.g. 4 becomes 5 and the copy reads "Order ID - #5".
                model.LastOrderID += 1;
                model.Cards.Add(this.CloneModel((e.Data as CustomKanbanModel), e.TargetCategory));
            }
            else if (e.TargetColumn != null && e.TargetCategory != null)
            {
                (e.Data as CustomKanbanModel).Category = e.TargetCategory;
            }
            // Without board data there is nothing to copy into Global, so no save happens.
            if (Global.KanbanData == null) return;
            // The card ID is used as a position in Global.KanbanData: an ID of 3 reads the fourth
            // record, and a fractional ID such as 2.0 is truncated to index 2.
            double obj = (e.Data as CustomKanbanModel).ID;
            Global.agent_name = Global.KanbanData.ElementAt((int)obj).Agent_name;
            Global.leadSourceName = Global.KanbanData.ElementAt((int)obj).Sourcename;
            Global.leadCountry = Global.KanbanData.ElementAt((int)obj).UserCountry;
            Global.Rating = Global.KanbanData.ElementAt((int)obj).Rating;
            Global.lead_name = Global.KanbanData.ElementAt((int)obj).Lead_name;
            // In the drag handlers the email field is set from the signed-in user's ID, not from
            // the record; only Kanban_ItemTapped copies the record's email.
            Global.lead_email = Global.UserID;
            Global.lead_contact = Global.KanbanData.ElementAt((int)obj).Lead_contact;
            Global.postcode = Global.KanbanData.ElementAt((int)obj).Postcode;
            Global.city = Global.KanbanData.ElementAt((int)obj).City;
            Global.service_category = Global.KanbanData.ElementAt((int)obj).Service_category;
            Global.service_subcategory = Global.KanbanData.ElementAt((int)obj).Service_subcategory;
            Global.credit_status = Global.KanbanData.ElementAt((int)obj).Credit_status;
            Global.long_comment = Global.KanbanData.ElementAt((int)obj).Long_comment;
            Global.heading = Global.KanbanData.ElementAt((int)obj).Heading;
            Global.isDuplicate = Global.KanbanData.ElementAt((int)obj).IsDuplicate;
            Global.totalassign = Global.KanbanData.ElementAt((int)obj).Totalassign;
            Global.assignedto = Global.KanbanData.ElementAt((int)obj).Assignedto;
            // Without a target category, confirmationDate keeps the value copied at drag start and
            // Credit_status keeps the record's own value.
            if (e.TargetColumn != null && e.TargetCategory != null)
            {
                Global.confirmationDate = (e.TargetCategory).ToString();
                // Maps the target category to a colour name that is saved as Credit_status; for
                // example, a drop into "Internal Issue" saves "OrangeRed".
                if (Global.confirmationDate == "Back Log")
                {
                    Global.credit_status = "LightSalmon";
                }
                else if (Global.confirmationDate == "Went Well")
                {
                    Global.credit_status = "LightGreen";
                }
                else if (Global.confirmationDate == "Fanstatic")
                {
                    Global.credit_status = "LightGreen";
                }
                else if (Global.confirmationDate == "Improvement Needed")
                {
                    Global.credit_status = "Orange";
                }
                else if (Global.confirmationDate == "Customer Issue")
                {
                    Global.credit_status = "LightCoral";
                }
                else if (Global.confirmationDate == "Internal Issue")
                {
                    Global.credit_status = "OrangeRed";
                }
                else if (Global.confirmationDate == "Action")
                {
                    Global.credit_status = "DeepSkyBlue";
                }
                else if (Global.confirmationDate == "Close")
                {
                    Global.credit_status = "LightBlue";
                }
                else
                {
                    // Any unlisted category, such as "Delete", gets the same colour name as "Back
                    // Log".
                    Global.credit_status = "LightSalmon";
                }
            }
            // The lead ID is set last, just before the two builders read it.
            Global.GlobalLeadID = Global.KanbanData.ElementAt((int)obj).Id;
            
            // Both saves run only after all Global fields above are set; moving these calls
            // earlier would save the previous card's values.
            ExistingDataUpdate();
            performCRMRequest();
        }
        void Handle_DragStart(object sender, KanbanDragStartEventArgs e)
        {
            // Copies the dragged card's record into Global before the drag moves, so handlers that
            // run later start from this card's values.
            if (Global.KanbanData == null) return;
            double obj = (e.Data as CustomKanbanModel).ID;
            Global.agent_name = Global.KanbanData.ElementAt((int)obj).Agent_name;
            Global.leadSourceName = Global.KanbanData.ElementAt((int)obj).Sourcename;
            Global.leadCountry = Global.KanbanData.ElementAt((int)obj).UserCountry;
            Global.Rating = Global.KanbanData.ElementAt((int)obj).Rating;
            Global.lead_name = Global.KanbanData.ElementAt((int)obj).Lead_name;
            Global.lead_email = Global.UserID;
            Global.lead_contact = Global.KanbanData.ElementAt((int)obj).Lead_contact;
            Global.postcode = Global.KanbanData.ElementAt((int)obj).Postcode;
            Global.city = Global.KanbanData.ElementAt((int)obj).City;
            Global.service_category = Global.KanbanData.ElementAt((int)obj).Service_category;
            Global.service_subcategory = Global.KanbanData.ElementAt((int)obj).Service_subcategory;
            Global.credit_status = Global.KanbanData.ElementAt((int)obj).Credit_status;
            Global.long_comment = Global.KanbanData.ElementAt((int)obj).Long_comment;
            Global.heading = Global.KanbanData.ElementAt((int)obj).Heading;
            Global.isDuplicate = Global.KanbanData.ElementAt((int)obj).IsDuplicate;
            Global.totalassign = Global.KanbanData.ElementAt((int)obj).Totalassign;
            Global.assignedto = Global.KanbanData.ElementAt((int)obj).Assignedto;
            // Unlike DragEnd, the record's own Confirmationdate is kept here, so an interrupted
            // drag leaves the stored category in Global.
            Global.confirmationDate = Global.KanbanData.ElementAt((int)obj).Confirmationdate;
            Global.GlobalLeadID = Global.KanbanData.ElementAt((int)obj).Id;

            // KeepItem leaves a "Menu" card in its source column while a copy is dragged, which
            // pairs with the clone logic in Handle_DragEnd.
            if ((((((e.Data as CustomKanbanModel).Category).ToString()) == "Menu"))) { e.KeepItem = true; }
        }

        void Handle_DragOver(object sender, KanbanDragOverEventArgs e)
        {
            // Dropping into a column titled "Menu" is refused while hovering, so cards can only
            // leave that column.
            if (e.TargetColumn.Title.ToString() == "Menu")
            {
                e.Cancel = true;
            }
            if (Global.KanbanData == null) return;
            // Repeats the same record-to-Global copy as DragStart on every drag-over event, using
            // the card ID as the list index.
            double obj = (e.Data as CustomKanbanModel).ID;
            Global.agent_name = Global.KanbanData.ElementAt((int)obj).Agent_name;
            Global.leadSourceName = Global.KanbanData.ElementAt((int)obj).Sourcename;
            Global.leadCountry = Global.KanbanData.ElementAt((int)obj).UserCountry;
            Global.Rating = Global.KanbanData.ElementAt((int)obj).Rating;
            Global.lead_name = Global.KanbanData.ElementAt((int)obj).Lead_name;
            Global.lead_email = Global.UserID;
            Global.lead_contact = Global.KanbanData.ElementAt((int)obj).Lead_contact;
            Global.postcode = Global.KanbanData.ElementAt((int)obj).Postcode;
            Global.city = Global.KanbanData.ElementAt((int)obj).City;
            Global.service_category = Global.KanbanData.ElementAt((int)obj).Service_category;
            Global.service_subcategory = Global.KanbanData.ElementAt((int)obj).Service_subcategory;
            Global.credit_status = Global.KanbanData.ElementAt((int)obj).Credit_status;
            Global.long_comment = Global.KanbanData.ElementAt((int)obj).Long_comment;
            Global.heading = Global.KanbanData.ElementAt((int)obj).Heading;
            Global.isDuplicate = Global.KanbanData.ElementAt((int)obj).IsDuplicate;
            Global.totalassign = Global.KanbanData.ElementAt((int)obj).Totalassign;
            Global.assignedto = Global.KanbanData.ElementAt((int)obj).Assignedto;
            Global.confirmationDate = Global.KanbanData.ElementAt((int)obj).Confirmationdate;
            Global.GlobalLeadID = Global.KanbanData.ElementAt((int)obj).Id;
        }

        /// <summary>
        /// Builds a new card with the given category and a fresh OrderID text, keeping the source
        /// card's ID so it still maps to the same Global.KanbanData index.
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

        /// <summary>
        /// Tapping a card only fills Global with that card's record, including the record's own
        /// email; nothing is saved here.
        /// </summary>
        void Kanban_ItemTapped(object sender, KanbanTappedEventArgs e)
        {
                if (Global.KanbanData == null) return;
                double obj = (e.Data as CustomKanbanModel).ID;
                Global.agent_name = Global.KanbanData.ElementAt((int)obj).Agent_name;
                Global.leadSourceName = Global.KanbanData.ElementAt((int)obj).Sourcename;
                Global.leadCountry = Global.KanbanData.ElementAt((int)obj).UserCountry;
                Global.Rating = Global.KanbanData.ElementAt((int)obj).Rating;
                Global.lead_name = Global.KanbanData.ElementAt((int)obj).Lead_name;
                Global.lead_email = Global.KanbanData.ElementAt((int)obj).Lead_email;
                Global.lead_contact = Global.KanbanData.ElementAt((int)obj).Lead_contact;
                Global.postcode = Global.KanbanData.ElementAt((int)obj).Postcode;
                Global.city = Global.KanbanData.ElementAt((int)obj).City;
                Global.service_category = Global.KanbanData.ElementAt((int)obj).Service_category;
                Global.service_subcategory = Global.KanbanData.ElementAt((int)obj).Service_subcategory;
                Global.credit_status = Global.KanbanData.ElementAt((int)obj).Credit_status;
                Global.long_comment = Global.KanbanData.ElementAt((int)obj).Long_comment;
                Global.heading = Global.KanbanData.ElementAt((int)obj).Heading;
                Global.isDuplicate = Global.KanbanData.ElementAt((int)obj).IsDuplicate;
                Global.totalassign = Global.KanbanData.ElementAt((int)obj).Totalassign;
                Global.assignedto = Global.KanbanData.ElementAt((int)obj).Assignedto;
                Global.confirmationDate = Global.KanbanData.ElementAt((int)obj).Confirmationdate;
                Global.GlobalLeadID = Global.KanbanData.ElementAt((int)obj).Id;
        }

        private void TapGestureRecognizer_Tapped2(object sender, EventArgs e)
        {
            try
            {
                // Opens the popup; any exception from showing it is swallowed.
                popupLayout.Show(false);
            }
            catch { }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Same popup-opening action as TapGestureRecognizer_Tapped2, for a second tap
                // target.
                popupLayout.Show(false);
            }
            catch { }
        }

        private void OnUpdateRequestPopUp(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
