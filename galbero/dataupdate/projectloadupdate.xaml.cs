/*
 * Shows tblprojectload records in a Syncfusion data grid and writes edits back through
 * tblprojectloadManager. On appearing, the page resets the shared Global selection fields and
 * loads the items with sync. Tapping a cell or starting an edit records the row and column in
 * Global. Ending an edit rebuilds the record from that row of Global.projectloadData, with the
 * edited cell swapped in, then saves it and reloads the grid. Two buttons save a copy of the
 * selected row with Subitem set to "closed" or "new". A row must be tapped or edited first,
 * because every later step reads Global.editorIndexRow.
 */
using System;
using System.Threading.Tasks;
using galbero.Models;
using galbero.Services;
using galbero.Interface;
using Xamarin.Forms;
using System.Linq;

namespace galbero.dataupdate
{
    public partial class projectloadupdate : ContentPage
    {
        /// <summary>
        /// Set once in the constructor from DefaultManager; every save and load on this page goes
        /// through it.
        /// </summary>
        tblprojectloadManager manager;

        public projectloadupdate()
        {
            manager = tblprojectloadManager.DefaultManager;
            InitializeComponent();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Setting the row back to -1 makes both buttons refuse to act until a row is tapped
            // again after the page reappears.
            Global.editorIndexRow = -1; Global.editorIndex = -1;
            Global.projectLoadManagersel = "updatedata";
            await RefreshItems(true, true);
        }

        /// <summary>
        /// Saves, then replaces ItemsSource with a fresh fetch (sync false) so the grid shows the
        /// saved row; no activity indicator is shown here.
        /// </summary>
        async Task AddItem(tblprojectload item)
        {
            await manager.SaveTaskAsync(item);
            dataGrid.ItemsSource = await manager.GetTodoItemsAsync(false);
        }

        async Task RefreshItems(bool showActivityIndicator, bool syncItems)
        {
            // The using block makes Dispose run even if the fetch throws, so hiding the spinner is
            // still scheduled.
            using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                dataGrid.ItemsSource = await manager.GetTodoItemsAsync(syncItems);
            }
        }

        void DataGrid_ValueChanged(object sender, Syncfusion.SfDataGrid.XForms.ValueChangedEventArgs e)
        {
        }

        async void DataGrid_CurrentCellEndEdit(object sender, Syncfusion.SfDataGrid.XForms.GridCurrentCellEndEditEventArgs e)
        {
            // A null value ends the handler without saving anything.
            if (e.NewValue == null) return;
            string txtsubitem;
            string txtuname = "";
            string txtpimage = "";
            string txtnimage = "";
            int txtpnvalue = 0;
            string val  = e.NewValue.ToString(); int valn = 0;
             // valn is used only for column 4. Text that cannot be parsed, such as "abc", or that
             // is out of int range becomes 0 instead of throwing.
             try { valn = int.Parse(e.NewValue.ToString()); } catch{ valn = 0;}

            // editorIndex picks which field takes the edited value: 0 Uname, 1 Pimage, 2 Item, 3
            // Nimage, 4 Pnvalue. Every other field comes from the stored row. For example, editing
            // column 2 on stored row 1 takes Item from the edit and the rest from element 1. Any
            // other column index copies the stored row unchanged.
            if (Global.editorIndex == 0) {txtuname = val.ToString();} else {txtuname = Global.projectloadData.ElementAt(Global.editorIndexRow).Uname; }
            if (Global.editorIndex == 1) { txtpimage = val.ToString(); } else { txtpimage = Global.projectloadData.ElementAt(Global.editorIndexRow).Pimage; }
            if (Global.editorIndex == 2) { txtsubitem = val.ToString(); } else { txtsubitem = Global.projectloadData.ElementAt(Global.editorIndexRow).Item; }
            if (Global.editorIndex == 3) { txtnimage = val.ToString(); } else { txtnimage = Global.projectloadData.ElementAt(Global.editorIndexRow).Nimage; }
            if (Global.editorIndex == 4) { txtpnvalue = valn; } else { txtpnvalue = Global.projectloadData.ElementAt(Global.editorIndexRow).Pnvalue; }
           
            // Id and Subitem always come from the stored row, so the save targets the record that
            // was being edited.
            var items = new tblprojectload
            {
                Id = Global.projectloadData.ElementAt(Global.editorIndexRow).Id,
                Uname = txtuname,
                Item = txtsubitem,
                Subitem = Global.projectloadData.ElementAt(Global.editorIndexRow).Subitem,
                Nimage = txtnimage,
                Pimage = txtpimage,
                Pnvalue = txtpnvalue
            };
            await AddItem(items);
        }

         void DataGrid_SelectionChanged(object sender, Syncfusion.SfDataGrid.XForms.GridSelectionChangedEventArgs e)
        {
        }

        void DataGrid_CurrentCellBeginEdit(object sender, Syncfusion.SfDataGrid.XForms.GridCurrentCellBeginEditEventArgs e)
        {
            Global.editorIndexCol = e.Column.MappingName;
            // Grid row indices are shifted down by one to index Global.projectloadData, so
            // RowIndex 3 becomes 2. A RowIndex of 0 stays 0.
            Global.editorIndexRow = e.RowColumnIndex.RowIndex;
            if (Global.editorIndexRow > 0) Global.editorIndexRow--;
            // Stored for DataGrid_CurrentCellEndEdit, which uses it to choose the edited field.
            Global.editorIndex = e.RowColumnIndex.ColumnIndex;
        }


        void DataGrid_SelectionChanged_1(object sender, Syncfusion.SfDataGrid.XForms.GridSelectionChangedEventArgs e)
        {
        }

        void DataGrid_SelectionChanged_2(object sender, Syncfusion.SfDataGrid.XForms.GridSelectionChangedEventArgs e)
        {
        }

        void DataGrid_GridTapped(object sender, Syncfusion.SfDataGrid.XForms.GridTappedEventArgs e)
        {
    
            {
                // Uses the same row translation as begin-edit. A tap also sets GlobalLeadID from
                // that row's Id, which the buttons rely on.
                Global.editorIndexRow = e.RowColumnIndex.RowIndex;
                if (Global.editorIndexRow > 0) Global.editorIndexRow--;
                Global.editorIndex = e.RowColumnIndex.ColumnIndex;
                var txtuname = Global.projectloadData.ElementAt(Global.editorIndexRow).Uname;
                var txtpimage= Global.projectloadData.ElementAt(Global.editorIndexRow).Pimage; 
                var txtnimage = Global.projectloadData.ElementAt(Global.editorIndexRow).Nimage;
                var txtpnvalue = Global.projectloadData.ElementAt(Global.editorIndexRow).Pnvalue;
                Global.GlobalLeadID = Global.projectloadData.ElementAt(Global.editorIndexRow).Id;
               
            }
        }

        async void SignUp2_Clicked(object sender, EventArgs e)
        {
            // -1 is the value OnAppearing sets, so this catches a press made before any row is
            // tapped.
            if (Global.editorIndexRow == -1)
            {
                DependencyService.Get<Toast>().Show("Select an item first");
                return;
            }
            var subitem = Global.projectloadData.ElementAt(Global.editorIndexRow).Item;
            var uname = Global.projectloadData.ElementAt(Global.editorIndexRow).Uname;
            var pimage = Global.projectloadData.ElementAt(Global.editorIndexRow).Pimage;
            var nimage = Global.projectloadData.ElementAt(Global.editorIndexRow).Nimage;
            var pnvalue = Global.projectloadData.ElementAt(Global.editorIndexRow).Pnvalue;
            Global.GlobalLeadID = Global.projectloadData.ElementAt(Global.editorIndexRow).Id;

            // Keeps the selected row's Id, so the save applies to that record with Subitem changed
            // to "closed".
            var items = new tblprojectload
            {
                Id = Global.GlobalLeadID,
                Uname = uname, 
                Item = subitem,
                Subitem = "closed",
                Nimage = nimage,
                Pimage = pimage,
                Pnvalue = pnvalue
            };
            await AddItem(items);
        }
        async void SignUp3_Clicked(object sender, EventArgs e)
        {
            if (Global.editorIndexRow == -1)
            {
                DependencyService.Get<Toast>().Show("Select an item first");
                return;
            }
            var subitem = Global.projectloadData.ElementAt(Global.editorIndexRow).Item;
            var uname = Global.projectloadData.ElementAt(Global.editorIndexRow).Uname;
            var pimage = Global.projectloadData.ElementAt(Global.editorIndexRow).Pimage;
            var nimage = Global.projectloadData.ElementAt(Global.editorIndexRow).Nimage;
            var pnvalue = Global.projectloadData.ElementAt(Global.editorIndexRow).Pnvalue;
            Global.GlobalLeadID = Global.projectloadData.ElementAt(Global.editorIndexRow).Id;

            // Unlike SignUp2_Clicked, Id is not assigned here, so the saved record carries the
            // type's default Id and Subitem "new".
            var items = new tblprojectload
            {
                Uname = uname,
                Item = subitem,
                Subitem = "new",
                Nimage = nimage,
                Pimage = pimage,
                Pnvalue = pnvalue
            };
            await AddItem(items);
        }

        /// <summary>
        /// Shows an activity indicator while a using block runs and hides it when the block is
        /// disposed.
        /// </summary>
        class ActivityIndicatorScope : IDisposable
        {
            bool showIndicator;
            ActivityIndicator indicator;
            Task indicatorDelay;

            public ActivityIndicatorScope(ActivityIndicator indicator, bool showIndicator)
            {
                this.indicator = indicator;
                this.showIndicator = showIndicator;

                if (showIndicator)
                {
                    // The delay starts at construction, and Dispose hides the indicator only after
                    // it finishes. The spinner therefore stays up at least 2 seconds: a 500 ms
                    // load hides at about 2000 ms, while a 3 s load hides right after Dispose.
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    // Gives a finished task so the field is never null; Dispose leaves the
                    // indicator alone in this case.
                    indicatorDelay = Task.FromResult(0);
                }
            }

            void SetIndicatorActivity(bool isActive)
            {
                indicator.IsVisible = isActive;
                indicator.IsRunning = isActive;
            }

            public void Dispose()
            {
                if (showIndicator)
                {
                    // The continuation runs on the synchronization context current at Dispose, so
                    // IsVisible and IsRunning are set from that context rather than from a
                    // thread-pool thread.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());

                }
            }
        }
    }
}
