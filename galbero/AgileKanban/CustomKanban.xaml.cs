/*
 * Shows lead records as cards on a four-column Syncfusion Kanban board, limits which status moves
 * are allowed, and saves a card's new status when it is dropped or its fields are edited in an
 * update frame. State passes through the static Global fields: the drag and tap handlers copy the
 * record at the card's ID position in Global.KanbanData into Global, and ExistingDataUpdate builds
 * a tblReferrals from those fields, saves it through manager, then sends a push. RefreshItems
 * reloads through manager and rebinds a new view model. Global.KanbanSearch holds the lowercased
 * search text, or "true" when the search box is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Syncfusion.SfKanban.XForms;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

using galbero.Models;
using galbero.Services;
using System.Text.RegularExpressions;

namespace galbero.AgileKanban
{
    [Preserve(AllMembers = true)]
    public partial class CustomKanban : ContentPage
    {
        /// <summary>
        /// Bound to the board in the constructor; Handle_DragEnd adds cloned cards to its Cards,
        /// and CloneModel reads its LastOrderID.
        /// </summary>
        KanbanCustomViewModel model;

        /// <summary>
        /// Loads the board data in RefreshItems and saves edited records in AddItem.
        /// </summary>
        tblviewCustomerLeadManager manager;
        tblReferralsManager updatemanager;
        /// <summary>
        /// Used only by AddCRMRequest.
        /// </summary>
        tblUpdateManager crmManager;

        public CustomKanban()
        {
            model = new KanbanCustomViewModel();
            manager = tblviewCustomerLeadManager.DefaultManager;
            updatemanager = tblReferralsManager.DefaultManager;
            crmManager = tblUpdateManager.DefaultManager;

            InitializeComponent();

            // Uses the same value that OnSearchRequest sets for an empty search box, so the board
            // starts with no search term.
            Global.KanbanSearch = "true";

            // The drawer shows these two entries; listView_ItemSelected rebuilds the same list
            // after each pick.
            List<string> DrawerListViewItems = new List<string>();
            DrawerListViewItems.Add("Add Use Case");
            DrawerListViewItems.Add("Search");
            listView.ItemsSource = DrawerListViewItems;

            // Any exception during the board setup below is swallowed, so the page still opens,
            // but the columns, error bars or workflows set after the failing step are left unset.
            try
            {
                this.kanban.BindingContext = this.model;

                // Each column groups several category values, so a card whose Category is "Hold"
                // appears in column2 together with "Working" and the three stages.
                column1.Categories = new List<object> { "Fresh" };
                column2.Categories = new List<object> { "Working", "Stage 1", "Stage 2", "Stage 3", "Hold" };
                column3.Categories = new List<object> { "Waiting", "Escalation", "Risk" };
                column4.Categories = new List<object> { "Completed", "Abandoned", "Delete" };

                // One settings instance is shared by all four columns, so a change to it affects
                // every column.
                var errorbar = new KanbanErrorBarSettings();
                errorbar.Height = 2.0d;
                errorbar.Color = Color.FromRgb(179, 71, 36);
                errorbar.MaxValidationColor = Color.FromRgb(211, 51, 54);
                errorbar.MinValidationColor = Color.FromRgb(67, 188, 131);
                column1.ErrorbarSettings = column2.ErrorbarSettings = column3.ErrorbarSettings = column4.ErrorbarSettings = errorbar;

                kanban.PlaceholderStyle = new KanbanPlaceholderStyle()
                {
                    SelectedBackgroundColor = Color.FromRgb(250, 199, 173)
                };

                // Each workflow names a source category and the categories a card in it may be
                // dropped into. For example, a "Risk" card can go only to Completed, Abandoned,
                // Waiting, Delete or Working. The three final categories have empty lists, so
                // cards in them cannot be moved.
                this.kanban.Workflows = new List<KanbanWorkflow>
                {
                    new KanbanWorkflow(
                        "Fresh",
                        new List<object>{ "Hold", "Working", "Stage 1", "Stage 2", "Stage 3", "Waiting", "Delete" }),

                    new KanbanWorkflow(
                        "Working",
                        new List<object>{ "Fresh", "Waiting", "Stage 1", "Stage 2", "Stage 3", "Hold", "Escalation", "Risk", "Completed", "Abandoned", "Delete" }),

                    new KanbanWorkflow(
                        "Stage 1",
                        new List<object>{ "Fresh", "Waiting", "Stage 2", "Stage 3", "Hold", "Escalation", "Risk", "Completed", "Abandoned", "Delete" }),

                    new KanbanWorkflow(
                        "Stage 2",
                        new List<object>{ "Fresh", "Waiting", "Stage 3", "Hold", "Escalation", "Risk", "Completed", "Abandoned", "Delete" }),
                    
                    new KanbanWorkflow(
                        "Stage 3",
                        new List<object>{ "Fresh",  "Waiting", "Hold",  "Escalation", "Risk", "Completed", "Abandoned", "Delete" }),
                    
                    new KanbanWorkflow(
                        "Hold",
                        new List<object>{ "Fresh", "Waiting", "Working", "Stage 1", "Stage 2", "Stage 3", "Escalation", "Risk", "Completed", "Abandoned", "Delete" }),

                    new KanbanWorkflow(
                        "Waiting",
                        new List<object>{ "Fresh", "Working", "Stage 1", "Stage 2", "Stage 3",  "Escalation", "Risk", "Completed", "Abandoned", "Delete" }),

                    new KanbanWorkflow(
                        "Escalation",
                        new List<object>{ "Fresh" ,  "Stage 1", "Stage 2", "Stage 3", "Completed", "Abandoned" , "Waiting", "Delete", "Working" }),
                    
                    new KanbanWorkflow(
                        "Risk",
                        new List<object>{  "Completed", "Abandoned", "Waiting", "Delete", "Working" }),

                    new KanbanWorkflow(
                        "Completed",
                        new List<object>()),

                    new KanbanWorkflow (
                        "Abandoned",
                        new List<object> ()),

                     new KanbanWorkflow (
                        "Delete",
                        new List<object> ()),
                };
            }
            catch { }
        }

        private void hamburgerButton_Clicked(object sender, EventArgs e)
        {
            // Opens or closes the side drawer that holds listView.
            navigationDrawer.ToggleDrawer();
        }

        private async void listView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing ItemsSource at the end of this handler raises the event again with no
            // string selected; this check makes that call return at once.
            if (!(e.SelectedItem is string)) return;
            if((e.SelectedItem).ToString() == "Add Use Case")
            {
                await Navigation.PushModalAsync(new galbero.Leads.NewLead());
            }
            else if ((e.SelectedItem).ToString() == "Search")
            {
                // Runs the search with whatever text is already in txtSearch.
                OnSearchRequest(sender, e);

            }
            else if ((e.SelectedItem).ToString() == "My Tasks")
            {
                txtSearch.Text = "My Tasks";
                OnSearchRequest(sender, e);

            }
            else if ((e.SelectedItem).ToString() == "All Tasks")
            {
                txtSearch.Text = "";
                OnSearchRequest(sender, e);

            }
            else if ((e.SelectedItem).ToString() == "Create Request")
            {
                await Navigation.PushModalAsync(new galbero.Leads.NewLead());
            }
            else if ((e.SelectedItem).ToString() == "Profile")
            {
                await Navigation.PushModalAsync(new galbero.Profile.ProfilePage());
            }

            // ItemsSource is cleared and rebuilt so the picked entry is no longer selected, which
            // lets the same entry be picked again and raise the event.
            listView.ItemsSource = null;
            listView.SelectedItem = -1;

            List<string> DrawerListViewItems = new List<string>();
            DrawerListViewItems.Add("Add Use Case");
            DrawerListViewItems.Add("Search");

            listView.ItemsSource = DrawerListViewItems;

            // Closes the drawer after each handled pick.
            navigationDrawer.ToggleDrawer();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Resets the search term each time the page appears, so a search from an earlier visit
            // is not reused.
            Global.KanbanSearch = "true";

            // The board is shown and the update frame hidden, so returning to the page always
            // starts on the board.
            kanban.IsVisible = true;
            UpdateFrame.IsVisible = false;
            Gaplabel.IsVisible = false;

            // Awaited so the hint toast appears only after the board has reloaded.
            await RefreshItems(true, true);
            DependencyService.Get<galbero.Interface.Toast>().Show("Drap and drop the card to change status or double tap to update");
        }

        private async void OnSearchRequest(object sender, EventArgs e)
        {
            UpdateFrame.IsVisible = false;
            kanban.IsVisible = true;
            Gaplabel.IsVisible = false;


            // A blank box and the literal text "nothing" are both treated as no search. Otherwise
            // the term is lowercased, so "Stage" is stored as "stage".
            if(string.IsNullOrWhiteSpace(txtSearch.Text) || txtSearch.Text == "nothing")
            {
                Global.KanbanSearch = "true";
            }
            else {
                Global.KanbanSearch = txtSearch.Text.ToLower();
            }
            // Reloads right away so the board reflects the new search term.
            await RefreshItems(true, true);
        }

        /// <summary>
        /// showActivityIndicator is not read; syncItems is passed through to the manager.
        /// </summary>
        async Task RefreshItems(bool showActivityIndicator, bool syncItems)
        {
            await manager.GetTodoItemsAsync(syncItems);

            // The null check relies on the manager call having filled Global.KanbanData; when it
            // is still null the current board is left as it is.
            if (Global.KanbanData == null)
            {
                DependencyService.Get<galbero.Interface.Toast>().Show("No KANBAN Board data found. Please create a new one");
            }
            else
            {
                // A new view model is bound each time rather than the model field, so the cards
                // are rebuilt from whatever the new instance loads.
                this.kanban.BindingContext = new KanbanCustomViewModel();
                // Expands all four columns so a column collapsed before the refresh is shown open
                // again.
                column4.IsExpanded = true;
                column3.IsExpanded = true;
                column2.IsExpanded = true;
                column1.IsExpanded = true;
            }
        }

        private async void QuickTourClicked(object sender,EventArgs e)
        {
            await Navigation.PushModalAsync(new galbero.Leads.NewLead());
        }

        public void OnUpdateRequest(object sender, EventArgs e)
        {
            // ExistingDataUpdate is async void and is not awaited, so performCRMRequest runs
            // before the save has finished.
            ExistingDataUpdate();
            performCRMRequest();
        }

        public async void ExistingDataUpdate()
        {
            // Every field is copied from Global, so one of the drag or tap handlers must have
            // filled Global for this lead first. Confirmationdate carries the status category
            // chosen in Handle_DragEnd.
            tblReferrals r = new tblReferrals();
            r.Id = Global.GlobalLeadID;
            r.Agent_name = Global.agent_name; r.Confirmationdate = Global.confirmationDate; r.Sourcename = Global.leadSourceName;
            r.UserCountry = Global.leadCountry;
            r.Rating = Global.Rating;
            r.Lead_name = Global.lead_name; r.Lead_email = Global.lead_email; r.Lead_contact = Global.lead_contact;
            r.Postcode = Global.postcode; r.City = Global.city; r.Service_category = Global.service_category;
            r.Service_subcategory = Global.service_subcategory;
            r.Credit_status = Global.credit_status; r.Long_comment = Global.long_comment; r.Heading = Global.heading;
            r.Assignedto = Global.assignedto; r.IsDuplicate = Global.isDuplicate;
            r.Totalassign = Global.totalassign;
            r.Bebefitcdc = Global.bebefitcdc; r.Descriptioncdc = Global.descriptioncdc; r.Actioncdc = Global.actioncdc; r.CreatedAt = Global.createdAt;

            // The save is awaited; if it fails, no push is sent.
            try
            {
                // Exceptions thrown by the save reach the catch below; the method then shows a
                // toast and returns before the push.
                await AddItem(r);
            }
            catch (Exception)
            {
                DependencyService.Get<galbero.Interface.Toast>().Show("Update could not be saved. Please try again");
                return;
            }

            SendPush wsPush = new SendPush();
            // Spaces are removed first and then every occurrence of "super,approver," is removed.
            // For example, "super, approver, sales" becomes "super,approver,sales" and then
            // "sales".
            String myskillsetvalue = Global.skillSet.Replace(" ", "");
            myskillsetvalue = myskillsetvalue.Replace("super,approver,", "");
            // With postcode "ab1", heading "Fix login", status "Hold" and user "u1", the message
            // is "AB1 : Fix login, Status changed to Hold by u1".
            await wsPush.Push("fcm", myskillsetvalue, Global.postcode.ToUpper()+" : " + Global.heading + ", Status changed to " + Global.confirmationDate + " by " + Global.UserID);
        }

        async Task AddItem(tblReferrals itemupdate)
        {
            // Saves through manager, not updatemanager; exceptions are passed to the caller.
            await manager.SaveTaskAsync(itemupdate);
        }

        void performCRMRequest()
        {
        }

        async Task AddCRMRequest(tblCRM itemupdate)
        {
            crmManager.SaveTaskAsync(itemupdate);
        }

        void Handle_DragEnd(object sender, KanbanDragEndEventArgs e)
        {
            // Resets the tap flag, so a drag between two taps does not open the update frame.
            Global.DoubtapforKanban = 0;
            // Dropping a card from a "Menu" column onto an "Order" column cancels the move and
            // adds a copy instead. LastOrderID is increased first so that CloneModel reads the new
            // number.
            if (e.TargetColumn != null && e.SourceColumn.Title.ToString() == "Menu" && e.TargetColumn.Title.ToString() == "Order")
            {
                e.Cancel = true;
                model.LastOrderID++;
                model.Cards.Add(this.CloneModel(e.Data as CustomKanbanModel, e.TargetCategory));
            }
            else if (e.TargetColumn != null && e.TargetCategory != null)
            {
                ((CustomKanbanModel)(e.Data)).Category = e.TargetCategory;
            }


            // The card ID is used as a position in Global.KanbanData, so card IDs must match the
            // order of that list. A fractional ID is truncated by the int cast, and an ID outside
            // the list makes ElementAt throw.
            double x = ((CustomKanbanModel)(e.Data)).ID;
            Global.agent_name = Global.KanbanData.ElementAt((int)x).Agent_name;
            Global.leadSourceName = Global.KanbanData.ElementAt((int)x).Sourcename;
            Global.leadCountry = Global.KanbanData.ElementAt((int)x).UserCountry;
            Global.Rating = Global.KanbanData.ElementAt((int)x).Rating;
            Global.lead_name = Global.KanbanData.ElementAt((int)x).Lead_name; Global.lead_email = Global.KanbanData.ElementAt((int)x).Lead_email; Global.lead_contact = Global.KanbanData.ElementAt((int)x).Lead_contact;
            Global.postcode = Global.KanbanData.ElementAt((int)x).Postcode; Global.city = Global.KanbanData.ElementAt((int)x).City; Global.service_category = Global.KanbanData.ElementAt((int)x).Service_category;
            Global.service_subcategory = Global.KanbanData.ElementAt((int)x).Service_subcategory;
            Global.credit_status = Global.KanbanData.ElementAt((int)x).Credit_status; Global.long_comment = Global.KanbanData.ElementAt((int)x).Long_comment; Global.heading = Global.KanbanData.ElementAt((int)x).Heading;
            Global.isDuplicate = Global.KanbanData.ElementAt((int)x).IsDuplicate;
            Global.totalassign = Global.KanbanData.ElementAt((int)x).Totalassign;
            Global.assignedto = Global.KanbanData.ElementAt((int)x).Assignedto;
            Global.bebefitcdc = Global.KanbanData.ElementAt((int)x).Bebefitcdc;
            Global.descriptioncdc = Global.KanbanData.ElementAt((int)x).Descriptioncdc;
            Global.actioncdc = Global.KanbanData.ElementAt((int)x).Actioncdc;
            // The timestamp is always the current local time, not the record's own creation value.
            Global.createdAt = DateTime.Now.ToString();


            // A drop outside any column still copies the record into Global but saves nothing. For
            // example, card 3 dropped on "Hold" sets confirmationDate to "Hold" and saves element
            // 3 with that status.
            if (e.TargetColumn != null && e.TargetCategory != null)
            {
                Global.confirmationDate = e.TargetCategory.ToString();
                Global.GlobalLeadID = Global.KanbanData.ElementAt((int)x).Id;
                // The save is not awaited, so the handler returns before the update finishes.
                ExistingDataUpdate(); performCRMRequest();
            }
        }

        async void callPush()
        {
            SendPush wsPush = new SendPush();
            // The push target here is built from the postcode, cleaned the same way as the skill
            // set in ExistingDataUpdate.
            String myskillsetvalue = Global.postcode;
            myskillsetvalue = myskillsetvalue.Replace(" ", "");
            myskillsetvalue = myskillsetvalue.Replace("super,approver,", "");

            await wsPush.Push("fcm", myskillsetvalue, "Escalation or risk raised by " + Global.UserID + " - " + Global.heading + " (" + Global.postcode.ToUpper() + ")");
        }

        void Handle_DragStart(object sender, KanbanDragStartEventArgs e)
        {
            // Remove all double tap for view update
            Global.DoubtapforKanban = 0;
            // Copies the dragged record into Global before the drop, including its current status
            // and Id, which Handle_DragEnd does not copy.
            double x = ((CustomKanbanModel)(e.Data)).ID;
            Global.agent_name = Global.KanbanData.ElementAt((int)x).Agent_name;
            Global.leadSourceName = Global.KanbanData.ElementAt((int)x).Sourcename;
            Global.leadCountry = Global.KanbanData.ElementAt((int)x).UserCountry;
            Global.Rating = Global.KanbanData.ElementAt((int)x).Rating;
            Global.lead_name = Global.KanbanData.ElementAt((int)x).Lead_name; Global.lead_email = Global.KanbanData.ElementAt((int)x).Lead_email; Global.lead_contact = Global.KanbanData.ElementAt((int)x).Lead_contact;
            Global.postcode = Global.KanbanData.ElementAt((int)x).Postcode; Global.city = Global.KanbanData.ElementAt((int)x).City; Global.service_category = Global.KanbanData.ElementAt((int)x).Service_category;
            Global.service_subcategory = Global.KanbanData.ElementAt((int)x).Service_subcategory;
            Global.credit_status = Global.KanbanData.ElementAt((int)x).Credit_status; Global.long_comment = Global.KanbanData.ElementAt((int)x).Long_comment; Global.heading = Global.KanbanData.ElementAt((int)x).Heading;
            Global.isDuplicate = Global.KanbanData.ElementAt((int)x).IsDuplicate;
            Global.totalassign = Global.KanbanData.ElementAt((int)x).Totalassign;
            Global.assignedto = Global.KanbanData.ElementAt((int)x).Assignedto;
            Global.confirmationDate = Global.KanbanData.ElementAt((int)x).Confirmationdate;
            Global.GlobalLeadID = Global.KanbanData.ElementAt((int)x).Id;
            Global.bebefitcdc = Global.KanbanData.ElementAt((int)x).Bebefitcdc;
            Global.descriptioncdc = Global.KanbanData.ElementAt((int)x).Descriptioncdc;
            Global.actioncdc = Global.KanbanData.ElementAt((int)x).Actioncdc;
            Global.createdAt = DateTime.Now.ToString();

            // KeepItem leaves a "Menu" card in place while it is dragged, so dragging produces a
            // copy and the card does not leave its column.
            if (((CustomKanbanModel)(e.Data)).Category.ToString() == "Menu")
            {
                e.KeepItem = true;
            }
        }

        void Handle_DragOver(object sender, KanbanDragOverEventArgs e)
        {
            // Remove all double tap for view update
            Global.DoubtapforKanban = 0;
            // Cancelling here blocks a drop onto a "Menu" column.
            if (e.TargetColumn.Title.ToString() == "Menu")
            {
                e.Cancel = true;
            }

            // Runs on every drag-over event, copying the dragged record into Global again each
            // time.
            double x = ((CustomKanbanModel)(e.Data)).ID;
            Global.agent_name = Global.KanbanData.ElementAt((int)x).Agent_name;
            Global.leadSourceName = Global.KanbanData.ElementAt((int)x).Sourcename;
            Global.leadCountry = Global.KanbanData.ElementAt((int)x).UserCountry;
            Global.Rating = Global.KanbanData.ElementAt((int)x).Rating;
            Global.lead_name = Global.KanbanData.ElementAt((int)x).Lead_name; Global.lead_email = Global.KanbanData.ElementAt((int)x).Lead_email; Global.lead_contact = Global.KanbanData.ElementAt((int)x).Lead_contact;
            Global.postcode = Global.KanbanData.ElementAt((int)x).Postcode; Global.city = Global.KanbanData.ElementAt((int)x).City; Global.service_category = Global.KanbanData.ElementAt((int)x).Service_category;
            Global.service_subcategory = Global.KanbanData.ElementAt((int)x).Service_subcategory;
            Global.credit_status = Global.KanbanData.ElementAt((int)x).Credit_status; Global.long_comment = Global.KanbanData.ElementAt((int)x).Long_comment; Global.heading = Global.KanbanData.ElementAt((int)x).Heading;
            Global.isDuplicate = Global.KanbanData.ElementAt((int)x).IsDuplicate;
            Global.totalassign = Global.KanbanData.ElementAt((int)x).Totalassign;
            Global.assignedto = Global.KanbanData.ElementAt((int)x).Assignedto;
            Global.confirmationDate = Global.KanbanData.ElementAt((int)x).Confirmationdate;
            Global.GlobalLeadID = Global.KanbanData.ElementAt((int)x).Id;
            Global.bebefitcdc = Global.KanbanData.ElementAt((int)x).Bebefitcdc;
            Global.descriptioncdc = Global.KanbanData.ElementAt((int)x).Descriptioncdc;
            Global.actioncdc = Global.KanbanData.ElementAt((int)x).Actioncdc;
            Global.createdAt = DateTime.Now.ToString();
        }

        /// <summary>
        /// Copies the display fields into a new card with the target category. OrderID uses the
        /// current LastOrderID, which Handle_DragEnd has already increased, so a counter of 4
        /// becomes 5 and the card reads "Order ID - #5".
        /// </summary>
        private CustomKanbanModel CloneModel(CustomKanbanModel datamodel, object category)
        {
            // Remove all double tap for view update
            Global.DoubtapforKanban = 0;

            return new CustomKanbanModel()
            {
                ImageURL = datamodel.ImageURL,
                Category = category,
                ColorKey = datamodel.ColorKey,
                Description = datamodel.Description,
                ID = datamodel.ID,
                Tags = datamodel.Tags,
                Title = datamodel.Title,
                OrderID = "Order ID - #" + this.model.LastOrderID.ToString()
            };
        }

        /// <summary>
        /// Removes every character that is not a digit, so "+44 (0) 123" becomes "440123". A null
        /// argument makes Regex.Replace throw.
        /// </summary>
        public static string RemoveNonNumeric(string phone)
        {
            return Regex.Replace(phone, "[^0-9]+", "");
        }

        private void Kanban_ItemTapped(object sender, KanbanTappedEventArgs e)
        {
            // Fills Global from the tapped card, with the same ID-to-position rule as the drag
            // handlers, so that a later save in ButtonUpdate_Clicked has the full record.
            double x = (e.Data as CustomKanbanModel).ID;
            Global.agent_name = Global.KanbanData.ElementAt((int)x).Agent_name;
            Global.leadSourceName = Global.KanbanData.ElementAt((int)x).Sourcename;
            Global.leadCountry = Global.KanbanData.ElementAt((int)x).UserCountry;
            Global.Rating = Global.KanbanData.ElementAt((int)x).Rating;
            Global.lead_name = Global.KanbanData.ElementAt((int)x).Lead_name; Global.lead_email = Global.KanbanData.ElementAt((int)x).Lead_email; Global.lead_contact = Global.KanbanData.ElementAt((int)x).Lead_contact;
            Global.postcode = Global.KanbanData.ElementAt((int)x).Postcode; Global.city = Global.KanbanData.ElementAt((int)x).City; Global.service_category = Global.KanbanData.ElementAt((int)x).Service_category;
            Global.service_subcategory = Global.KanbanData.ElementAt((int)x).Service_subcategory;
            Global.credit_status = Global.KanbanData.ElementAt((int)x).Credit_status; Global.long_comment = Global.KanbanData.ElementAt((int)x).Long_comment; Global.heading = Global.KanbanData.ElementAt((int)x).Heading;
            Global.isDuplicate = Global.KanbanData.ElementAt((int)x).IsDuplicate;
            Global.totalassign = Global.KanbanData.ElementAt((int)x).Totalassign;
            Global.assignedto = Global.KanbanData.ElementAt((int)x).Assignedto;
            Global.confirmationDate = Global.KanbanData.ElementAt((int)x).Confirmationdate;
            Global.GlobalLeadID = Global.KanbanData.ElementAt((int)x).Id;
            Global.bebefitcdc = Global.KanbanData.ElementAt((int)x).Bebefitcdc;
            Global.descriptioncdc = Global.KanbanData.ElementAt((int)x).Descriptioncdc;
            Global.actioncdc = Global.KanbanData.ElementAt((int)x).Actioncdc;
            // Unlike the drag handlers, this stores only the long date, with no time.
            Global.createdAt = DateTime.Now.ToLongDateString();



            funnelupdate.Text = Global.long_comment;
            // Both suffix spellings are removed before display, so a stored "12.5MUSD" is shown as
            // "12.5".
            funnelValue.Text = Global.lead_email.Replace("MUSD", "").Replace("MSUD","");
            funnelPredication.Text = Global.totalassign.ToString();
            updateImage.Source = Global.postcode;

                txtlongcomment.Text = Global.long_comment;
                txtdesc.Text = Global.descriptioncdc;
                txtaction.Text = Global.actioncdc;
                txtbenefit.Text = Global.bebefitcdc;

            // The flag works as a two-tap toggle: the first tap sets it to 18 and keeps the board
            // shown, and the next tap on any card opens the update frame and resets it. The drag
            // handlers reset it to 0 in between.
            if (Global.DoubtapforKanban == 18)
            {
                Global.DoubtapforKanban = 0;
                kanban.IsVisible = false;
                UpdateFrame.IsVisible = true;
                Gaplabel.IsVisible = true;

            } else
            {
                kanban.IsVisible = true;
                UpdateFrame.IsVisible = false;
                Gaplabel.IsVisible = false;
                Global.DoubtapforKanban = 18;
             
            }
        }

        private void TapGestureRecognizer_Tapped2(object sender, EventArgs e)
        {
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
        }

        private void OnUpdateRequestPopUp(object sender, EventArgs e)
        {

        }

        private void ButtonUpdate_Clicked(object sender, EventArgs e)
        {
            // Non-digits are removed before parsing, so "3 days" becomes 3. Text with no digits
            // becomes an empty string, which fails to parse and leaves 0.
            funnelPredication.Text = RemoveNonNumeric(funnelPredication.Text);
            // Digits and dots are kept, so "$1,200.5" becomes "1200.5". An entry with more than
            // one dot is kept as it is.
            funnelValue.Text = Regex.Replace(funnelValue.Text, "[^0-9.]+", "");
            int parsedValue;
            if (!int.TryParse(funnelPredication.Text, out parsedValue))
            {
                parsedValue = 0;
            }

            // Blank boxes keep the values copied from the record when the card was tapped.
            if (!string.IsNullOrWhiteSpace(txtlongcomment.Text))
            {
                Global.long_comment = txtlongcomment.Text;
            }

            if (!string.IsNullOrWhiteSpace(txtdesc.Text))
            {
                Global.descriptioncdc = txtdesc.Text;
            }

            if (!string.IsNullOrWhiteSpace(txtaction.Text))
            {
                Global.actioncdc = txtaction.Text;
            }

            if (!string.IsNullOrWhiteSpace(txtbenefit.Text))
            {
                Global.bebefitcdc = txtbenefit.Text;
            }

            Global.totalassign = parsedValue;
            // The suffix is appended again after characters other than digits and the decimal
            // point are removed, so an entry of "12.5" is saved as "12.5MUSD".
            Global.lead_email = funnelValue.Text + "MUSD";



            // Runs after the long-comment box, so non-blank text here replaces that value and also
            // sets the heading.
            if (!string.IsNullOrWhiteSpace(funnelupdate.Text))
            {
                Global.long_comment = funnelupdate.Text;
                Global.heading = funnelupdate.Text;
            }

            // The save is not awaited, so the frame closes and the toast appears whether or not
            // the save succeeds.
            ExistingDataUpdate(); performCRMRequest();


            UpdateFrame.IsVisible = false;
            kanban.IsVisible = true;
            Gaplabel.IsVisible = false;

            Xamarin.Forms.DependencyService.Get<galbero.Interface.Toast>().Show("Your update will be visible next time you open funnel");
        }

        private void ButtonUpdate1_Clicked(object sender, EventArgs e)
        {
            // Closes the frame without saving; Global keeps the values copied by the last tap.
            UpdateFrame.IsVisible = false;
            kanban.IsVisible = true;
            Gaplabel.IsVisible = false;
        }



    }
}
