/*
 * Shows a swipeable stack of map-data cards and copies the visible card's fields into static
 * Global values that other pages read. The cards are either every row with Engagement of at least
 * 1 or the rows whose Op, Cu, State or Operatorname contain a lowercased search text.
 * NotificationRefreshItems rebuilds Global.lMapData from Global.MapData, binds it to the card
 * layout and loads the current card. The card-index handler and ViewMoreClicked repeat the same
 * copy for whichever card is shown. Global.projectUpdateAll carries the filter between calls, with
 * "all" meaning no text filter. When a card's Isms is 1, benchmark figures are also copied from
 * the Global.msData row whose Ops matches the card's Op.
 */
using galbero.Benchmark;

using galbero.Interface;
using galbero.Models;
using galbero.Services;
using galbero.Views;
using Syncfusion.XForms.Buttons;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.LogIn
{
    public partial class ProjectUpdateView : ContentPage
    {
        /// <summary>
        /// Taken from each type's DefaultManager in the constructor.
        /// </summary>
        tblprojectupdateManager supportManager;
        tblmapdataManager mapdataManager;
        StackLayout MainBody, lbltop;
        Label lblstat, lblSorry;
        /// <summary>
        /// Its text becomes the filter in OnSearchRequest.
        /// </summary>
        Entry searchstring;
        /// <summary>
        /// ButtonUpdate is hidden by OnAppearing, searches and focus changes, and is shown only by
        /// the card-index handler.
        /// </summary>
        Button ButtonSearch, ButtonUpdate, viewMore, BenchmarkAnalysis;
        /// <summary>
        /// Passed to ActivityIndicatorScope for the length of each refresh.
        /// </summary>
        ActivityIndicator syncIndicator;
        /// <summary>
        /// Its items source is Global.lMapData, so VisibleCardIndex indexes that list directly.
        /// </summary>
        Syncfusion.XForms.Cards.SfCardLayout MainCardLayout;
        public ProjectUpdateView()
        {
            InitializeComponent();
            supportManager = tblprojectupdateManager.DefaultManager;
            mapdataManager = tblmapdataManager.DefaultManager;
            // Starts in show-all mode; because the value lives in Global, a later OnAppearing on
            // this page reapplies whatever search was last stored.
            Global.projectUpdateAll = "all";
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Cleared so no rating from an earlier card carries over; the refresh sets it again
            // when at least one card matches.
            Global.projectRating = "0";
            ButtonUpdate.IsVisible = false;
            await NotificationRefreshItems(true,true);
            DependencyService.Get<Toast>().Show("Swipe Cards right or left to view more or tap on the card to update");
        }

        async void OnSearchRequest(object sender, EventArgs e)
        {
            // Blank or whitespace text falls back to show-all. Other text is stored lowercased, so
            // text that lowercases to "all" matches the show-all value and gets the Engagement
            // filter rather than a text search.
            if (string.IsNullOrWhiteSpace(searchstring.Text))
            {
                Global.projectUpdateAll = "all";
            }
            else {
                Global.projectUpdateAll = searchstring.Text.ToLower();
            }

            await NotificationRefreshItems(true, true);
            // Hidden once the refresh has finished, so it stays hidden until the card-index
            // handler shows it.
            ButtonUpdate.IsVisible = false;
        }
        /// <summary>
        /// Rebuilds the card list from the current filter, then loads the visible card into the
        /// globals; showActivityIndicator decides whether the spinner appears.
        /// </summary>
        async Task NotificationRefreshItems(bool showActivityIndicator, bool syncItems)
        {
            Global.NotificationEntryCount = 0;
            // The scope shows the spinner now, and disposing it at the end of this block hides it
            // no sooner than two seconds after it appeared.
            using (var scope = new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                try
                {
                    // Any exception from clearing the old list is swallowed; FindAll replaces the
                    // list with a new one in either branch.
                    Global.lMapData.Clear();
                }
                catch { }
                if (Global.projectUpdateAll == "all")
                {
                    // Show-all mode keeps only rows with Engagement of 1 or more; the search
                    // branch does not check Engagement, so rows with Engagement 0 can appear
                    // there.
                    Global.lMapData = Global.MapData.FindAll(c => c.Engagement >= 1 );
                    BindableLayout.SetItemsSource(MainCardLayout, Global.lMapData);
                    Global.NotificationEntryCount = Global.lMapData.Count();
                }
                else
                {
                    // Trimmed here as well, because the value may be an earlier search stored in
                    // Global.
                    Global.projectUpdateAll = Global.projectUpdateAll.ToLower().Trim();
                    
                    // Case-insensitive substring match: searching "tx" keeps a row whose State is
                    // "TX" or whose Op contains "tx". All four fields are lowercased, so none of
                    // them may be null.
                    Global.lMapData = Global.MapData.FindAll(c => c.Op.ToLower().IndexOf(Global.projectUpdateAll) >= 0 || c.Cu.ToLower().IndexOf(Global.projectUpdateAll) >= 0 || c.State.ToLower().IndexOf(Global.projectUpdateAll) >= 0 || c.Operatorname.ToLower().IndexOf(Global.projectUpdateAll) >= 0);
                    BindableLayout.SetItemsSource(MainCardLayout, Global.lMapData);
                    Global.NotificationEntryCount = Global.lMapData.Count();
                    DependencyService.Get<Toast>().Show("Swipe Cards right or left to view more or tap on the card to update");
                }
                Global.NotificationEntryCount = Global.lMapData.Count();

                // With no matching card, only the sorry label changes and the globals keep the
                // values of the last card loaded.
                if (Global.NotificationEntryCount > 0)
                {
                    lblSorry.IsVisible = false;
                    // The index can still point into the previous list. For example, index 5
                    // against a new list of 3 cards becomes 2, and a negative index becomes 0.
                    if (MainCardLayout.VisibleCardIndex < 0)
                    {
                        MainCardLayout.VisibleCardIndex = 0;
                    }

                    if (MainCardLayout.VisibleCardIndex >= Global.lMapData.Count)
                    {
                        MainCardLayout.VisibleCardIndex = Global.lMapData.Count - 1;
                    }
                    // Several globals receive the same source field: Op fills projectID,
                    // ProjectOwner, ProjectOwnerID, operatorCode, projectComment and
                    // projectCompletion; State fills operatorName and projectTG; and
                    // Opportunitytype fills projectType and projectName.
                    Global.projectID = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
                    Global.ProjectOwner = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
                    Global.ProjectOwnerID = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
                    Global.projectCustomer = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Operatorname;
                    Global.operatorName = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).State;
                    Global.operatorCode = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
                    Global.projectType = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Opportunitytype;
                    Global.projectTG = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).State;
                    Global.projectName = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Opportunitytype;
                    Global.projectStatus = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Status;
                    Global.projectComment = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
                    Global.projectCompletion = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
                    Global.projectScope = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Opportunitydetails;
                    Global.GlobalProjectID = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Id;
                    Global.projectRating = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Isms.ToString();
                    // Benchmark globals are loaded only for cards whose Isms is 1; for other cards
                    // they keep whatever an earlier card left.
                    if (Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Isms == 1)
                    {
                        Global.projectRating = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Isms.ToString();
                        // Every msData row is visited; the figures are taken from the row whose
                        // Ops matches the card's Op.
                        for (int s = 0; s < Global.msData.Count; s++)
                        {
                            if (Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op != Global.msData.ElementAt(s).Ops)
                                continue;
                            // The loop does not stop at a match, so if several rows share the Ops
                            // the last one's figures remain. If none match, the previous values
                            // stay.
                            Global.physicalsites = Global.msData.ElementAt(s).Physical.ToString();
                            Global.logicalsites = Global.msData.ElementAt(s).Logical.ToString();
                            // Head counts, ticket volume, technologies and electromechanical are
                            // fixed values rather than data from the row, and opex repeats
                            // Costpersite as text.
                            Global.nochc = "100000";
                            Global.fieldhc = "100000";
                            Global.opex = Global.msData.ElementAt(s).Costpersite.ToString();
                            Global.ticketvolume = "100000";
                            Global.technologies = "2G 3G 4G";
                            Global.electromechanical = "None";
                            Global.automationindex = Global.msData.ElementAt(s).Automationindex.ToString();
                            Global.npsindex = Global.msData.ElementAt(s).Npsindex.ToString();
                            Global.nodeperfte = Global.msData.ElementAt(s).Nodeperfte;
                            Global.siteperfte = Global.msData.ElementAt(s).Sitesperfte;
                            Global.costpersite = Global.msData.ElementAt(s).Costpersite;
                        }
                    }
                }
                else { lblSorry.IsVisible = true; }
            }
        }

        /// <summary>
        /// Runs on each swipe, so the globals always describe the card currently shown, and shows
        /// "Update Now" for that card. It uses the same field mapping and benchmark loading as the
        /// refresh.
        /// </summary>
        private void MainCardLayout_VisibleCardIndexChanged(object sender, Syncfusion.XForms.Cards.VisibleCardIndexChangedEventArgs e)
        {
            // A search with no match leaves no card to read.
            if (Global.lMapData.Count == 0)
                return;
            // Clamped the same way as after a refresh before any field is read.
            if (MainCardLayout.VisibleCardIndex < 0)
            {
                MainCardLayout.VisibleCardIndex = 0;
            }

            if (MainCardLayout.VisibleCardIndex >= Global.lMapData.Count)
            {
                MainCardLayout.VisibleCardIndex = Global.lMapData.Count - 1;
            }
            // Same field mapping as the refresh, so after a swipe the globals describe the new
            // card.
            Global.projectID = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
            Global.ProjectOwner = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
            Global.ProjectOwnerID = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
            Global.projectCustomer = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Operatorname;
            Global.operatorName = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).State;
            Global.operatorCode = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
            Global.projectType = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Opportunitytype;
            Global.projectTG = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).State;
            Global.projectName = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Opportunitytype;
            Global.projectStatus = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Status;
            Global.projectComment = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
            Global.projectCompletion = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
            Global.projectScope = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Opportunitydetails;
            Global.GlobalProjectID = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Id;
            Global.projectRating = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Isms.ToString();
            // This is the only place the update button is made visible.
            ButtonUpdate.IsVisible = true;
            if (Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Isms == 1)
            {
                Global.projectRating = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Isms.ToString();
                for (int s = 0; s < Global.msData.Count; s++)
                {
                    // As in the refresh, the last matching msData row wins and a card with no
                    // match keeps the earlier figures.
                    if (Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op != Global.msData.ElementAt(s).Ops)
                        continue;
                    Global.physicalsites = Global.msData.ElementAt(s).Physical.ToString();
                    Global.logicalsites = Global.msData.ElementAt(s).Logical.ToString();
                    Global.nochc = "100000";
                    Global.fieldhc = "100000";
                    Global.opex = Global.msData.ElementAt(s).Costpersite.ToString();
                    Global.ticketvolume = "100000";
                    Global.technologies = "2G 3G 4G";
                    Global.electromechanical = "None";
                    Global.automationindex = Global.msData.ElementAt(s).Automationindex.ToString();
                    Global.npsindex = Global.msData.ElementAt(s).Npsindex.ToString();
                    Global.nodeperfte = Global.msData.ElementAt(s).Nodeperfte;
                    Global.siteperfte = Global.msData.ElementAt(s).Sitesperfte;
                    Global.costpersite = Global.msData.ElementAt(s).Costpersite;
                }
            }
        }

        async void performNotificationRequest(tblsupportrequest itemupdate)
        {
        }
        async Task AddsupportRequest(tbloaPerformance itemupdate)
        {
        }

        /// <summary>
        /// Pushes SingupIsBusiness without using the tapped item; the Global values still hold
        /// whichever card was last loaded.
        /// </summary>
        async void notificationListView_ItemTapped(object sender, SelectedItemChangedEventArgs e)
        {
            await Navigation.PushModalAsync(new SingupIsBusiness());
        }

        /// <summary>
        /// Shows an ActivityIndicator for the life of a using block, keeping it visible for at
        /// least two seconds.
        /// </summary>
        public class ActivityIndicatorScope : IDisposable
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
                    // The delay starts together with the indicator. A refresh taking 300 ms still
                    // leaves the spinner up until about 2000 ms, while one taking 3 s has it
                    // hidden right after disposal.
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    // A completed task keeps the field non-null; Dispose does nothing in this
                    // case.
                    indicatorDelay = Task.FromResult(0);
                }
            }

            private void SetIndicatorActivity(bool isActive)
            {
                this.indicator.IsVisible = isActive;
                this.indicator.IsRunning = isActive;
            }

            public void Dispose()
            {
                if (showIndicator)
                {
                    // Dispose does not wait: hiding is queued after the delay and run on the
                    // synchronization context current at disposal.
                    // FromCurrentSynchronizationContext throws when the calling thread has no
                    // context, so the scope must be disposed on the UI thread.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }

        /// <summary>
        /// Loads the visible card into the globals, adding OpsCode and OperatorName, then opens
        /// SignupFinalPage when Isms is 1 and SingupIsBusiness otherwise.
        /// </summary>
        async void ViewMoreClicked(object sender, EventArgs e)
        {
            // A search with no match leaves no card to read.
            if (Global.lMapData.Count == 0)
                return;
            if (MainCardLayout.VisibleCardIndex < 0)
            {
                MainCardLayout.VisibleCardIndex = 0;
            }

            if (MainCardLayout.VisibleCardIndex >= Global.lMapData.Count)
            {
                MainCardLayout.VisibleCardIndex = Global.lMapData.Count - 1;
            }
            Global.projectID = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
            Global.ProjectOwner = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
            Global.ProjectOwnerID = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
            Global.projectCustomer = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Operatorname;
            Global.operatorName = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).State;
            Global.operatorCode = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
            Global.projectType = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Opportunitytype;
            Global.projectTG = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).State;
            Global.projectName = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Opportunitytype;
            Global.projectStatus = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Status;
            Global.projectComment = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
            Global.projectCompletion = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
            Global.projectScope = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Opportunitydetails;
            Global.GlobalProjectID = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Id;
            Global.projectRating = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Isms.ToString();
            Global.OpsCode = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op;
            Global.OperatorName = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Operatorname;
            // Compares the string form of Isms, so only a value that prints exactly as "1" takes
            // this branch; the benchmark figures are loaded before SignupFinalPage is pushed.
            if (Global.projectRating == "1")
            {
                Global.projectRating = Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Isms.ToString();
                for (int s = 0; s < Global.msData.Count; s++)
                {
                    if (Global.lMapData.ElementAt(MainCardLayout.VisibleCardIndex).Op != Global.msData.ElementAt(s).Ops)
                        continue;
                    Global.physicalsites = Global.msData.ElementAt(s).Physical.ToString();
                    Global.logicalsites = Global.msData.ElementAt(s).Logical.ToString();
                    Global.nochc = "100000";
                    Global.fieldhc = "100000";
                    Global.opex = Global.msData.ElementAt(s).Costpersite.ToString();
                    Global.ticketvolume = "100000";
                    Global.technologies = "2G 3G 4G";
                    Global.electromechanical = "None";
                    Global.automationindex = Global.msData.ElementAt(s).Automationindex.ToString();
                    Global.npsindex = Global.msData.ElementAt(s).Npsindex.ToString();
                    Global.nodeperfte = Global.msData.ElementAt(s).Nodeperfte;
                    Global.siteperfte = Global.msData.ElementAt(s).Sitesperfte;
                    Global.costpersite = Global.msData.ElementAt(s).Costpersite;
                }
                await Navigation.PushModalAsync(new SignupFinalPage());
            }
            else
            {
                await Navigation.PushModalAsync(new SingupIsBusiness());
            }
        }
        /// <summary>
        /// Only shows an informational alert and stays on this page.
        /// </summary>
        async void GoBackClicked(object sender, EventArgs e)
        {
            await DisplayAlert("Exciting feature under development", "Wait a little bit, you will be able to build a dimensioning and TCO just in a click!", "Alrighty!");

        }  
        /// <summary>
        /// Only shows an informational alert; no analysis or navigation takes place.
        /// </summary>
        async void BenchmarkAnalysis_Clicked(object sender, EventArgs e)
        {
            await DisplayAlert("AI modules in progress", "Some exciting AI features are in training mode now, hold your breath for a while", "Alrighty");

        }
        /// <summary>
        /// The update button is hidden both when the search field gains focus and when it loses it.
        /// </summary>
        private void SfTextInputLayout_Focused(object sender, FocusEventArgs e)
        {
            ButtonUpdate.IsVisible = false;
        }

        private void SfTextInputLayout_Unfocused(object sender, FocusEventArgs e)
        {
            ButtonUpdate.IsVisible = false;
        }

 

    }
}
