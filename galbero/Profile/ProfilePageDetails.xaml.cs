/*
 * An edit page for the signed-in user's profile: the entry controls are filled from the static
 * Global fields, the user edits them, and the changes are sent back through Agent_azureManager.
 * Focus handlers clear an entry when it is tapped and put the stored Global value back if it is
 * left blank, and the service category text entry is swapped with a picker while a category is
 * chosen. OnUpdateRequest checks the required fields, then saves a full Agent_azure record. After
 * the save it copies the edits into Global and rewrites the same keys in
 * Application.Current.Properties. RefreshItems reloads the first server record into Global and the
 * entries whenever Global.UserRefreshNeededIndex is true, showing an activity indicator for at
 * least two seconds.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using galbero.Services;
using galbero.Interface;
using galbero.Models;
using System.Net.Http;
using Newtonsoft.Json;
using System.Collections.ObjectModel;

using galbero.Effects;

namespace galbero.Profile
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProfilePageDetails : ContentPage
	{
        /// <summary>
        /// Set in the constructor from the shared DefaultManager; AddItem uses it to save and
        /// RefreshItems uses it to load, so neither can run before the constructor finishes.
        /// </summary>
        Agent_azureManager manager;

        public ProfilePageDetails()
        {
            InitializeComponent();

            Ename.Text = "";
            Eemail.Text = "";
            Ephoneno.Text = "";
            Epostcode.Text = "";
            Ecity.Text = "";
            Ecompanyname.Text = "";
            Eservicecat.Text = "";
            Eoperatingarea.Text = "";

            // Shows the cached profile from Global straight away, so the page has content before
            // any server refresh in OnAppearing.
            Ename.Text = Global.UserName;
            Eemail.Text = Global.UserID;
            Ephoneno.Text = Global.UserContact;
            Epostcode.Text = Global.UserPostCode;
            Ecity.Text = Global.UserCity;
            Epassword.Text = Global.UserPassword;
            Ecompanyname.Text = Global.CompanyName;
            Eservicecat.Text = Global.Businesscat1;
            Eoperatingarea.Text = Global.operatingArea;
            aboutYou.Text = Global.aboutYou;
            Eskill.Text = Global.skillSet;
            // The picker copies the text entry's font size, so the two controls look the same when
            // ServiceCatFocused and OnPickerSelection swap one for the other.
            Eservicecat1.FontSize = Eservicecat.FontSize;

            Ename.Text = Global.UserName;
            Eemail.Text = Global.UserID;
            Ephoneno.Text = Global.UserContact;
            Epostcode.Text = Global.UserPostCode;
            Ecity.Text = Global.UserCity;
            Epassword.Text = Global.UserPassword;
            Ecompanyname.Text = Global.CompanyName;
            Eservicecat.Text = Global.Businesscat1;
            Eoperatingarea.Text = Global.operatingArea;
            aboutYou.Text = Global.aboutYou;
            Eskill.Text = Global.skillSet;

            // The bank account entries are filled now but only shown once OnAccountDetailsClicked
            // runs; OnUpdateRequest sends their values either way.
            AccountBSB.Text = Global.accountBSB;
            AccountName.Text = Global.accountName;
            AccountNumber.Text = Global.accountNumber;

            manager = Agent_azureManager.DefaultManager;

            var btnRefreshButton = new Button
            {
                Text = "Refresh",
                HeightRequest = 30
            };
            btnRefreshButton.Clicked += OnRefreshItems;
        }

        /// <summary>
        /// Hides the category text entry and shows the picker in its place; OnPickerSelection
        /// reverses the swap once an item is chosen.
        /// </summary>
        public void ServiceCatFocused(object sender, EventArgs e)
        {

            Eservicecat.IsVisible = false;
            Eservicecat1.IsVisible = true;
        }




        /// <summary>
        /// Clears the company name so the user can type over it; EcompanynameFocusedNo below
        /// restores it if nothing was typed. Operating area, skill set and about-you use the same
        /// pair of handlers.
        /// </summary>
        public void EcompanynameFocused(object sender, EventArgs e)
        {
            Ecompanyname.Text = "";
        }
        /// <summary>
        /// Runs when focus is lost; empty or whitespace-only text is replaced by
        /// Global.CompanyName, so leaving the field without typing keeps the stored value rather
        /// than a blank.
        /// </summary>
        public void EcompanynameFocusedNo(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(Ecompanyname.Text))
            {
                Ecompanyname.Text = Global.CompanyName;
            }
        }

        public void EoperatingareaFocused(object sender, EventArgs e)
        {
            Eoperatingarea.Text = "";
        }
        public void EoperatingareaFocusedNo(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(Eoperatingarea.Text))
            {
                Eoperatingarea.Text = Global.operatingArea;
            }
        }


        public void EskillFocused(object sender, EventArgs e)
        {
            Eskill.Text = "";
        }
        public void EskillFocusedNo(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(Eskill.Text))
            {
                Eskill.Text = Global.skillSet;
            }
        }

        public void aboutYouFocused(object sender, EventArgs e)
        {
            aboutYou.Text = "";
        }
        public void aboutYouFocusedNo(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(aboutYou.Text))
            {
                aboutYou.Text = Global.aboutYou;
            }
        }



        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, so the guard keeps the indexer in range;
        /// with index 2 the third item is cast to string and becomes the category text.
        /// </summary>
        public void OnPickerSelection(object sender, EventArgs e)
        {
            if (Eservicecat1.SelectedIndex >= 0)
            {
                Eservicecat.Text = (string)Eservicecat1.ItemsSource[Eservicecat1.SelectedIndex];
                Eservicecat1.IsVisible = false;
                Eservicecat.IsVisible = true;

            }
        }

        /// <summary>
        /// Reloads from the server with the indicator shown and sync requested, but only while
        /// Global.UserRefreshNeededIndex is true.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            Eservicecat1.FontSize = Eservicecat1.FontSize;

            if (Global.UserRefreshNeededIndex == true)
            {
                await RefreshItems(true, true);
            }


            // The email entry is read-only because OnUpdateRequest never copies it back into
            // Global.UserID, and that Global value is the one saved under the "UserID" key.
            Eemail.IsEnabled = false;
        }


        /// <summary>
        /// Same flag check as OnAppearing, but it passes false for syncItems, so GetTodoItemsAsync
        /// is asked not to sync.
        /// </summary>
        public async void OnRefreshItems(object sender, EventArgs e)
        {
            if (Global.UserRefreshNeededIndex == true)
            {
                await RefreshItems(true, false);
            }
        }


        /// <summary>
        /// Shows the account fields and hides the button that revealed them; nothing on this page
        /// hides them again.
        /// </summary>
        public void OnAccountDetailsClicked(object sender, EventArgs e)
        {
            lblAccountDetails.IsVisible = true;
            AccountBSB.IsVisible = true;
            AccountName.IsVisible = true;
            AccountNumber.IsVisible = true;
            cmdAccountDetails.IsVisible = false;
        }
        public async void OnUpdateRequest(object sender, EventArgs e)
        {

            // Picker placeholder text such as "Select category" contains "select" in lower case,
            // so the stored Global.Businesscat1 is used instead. Null text becomes "" so ToLower
            // cannot throw.
            if ((Eservicecat.Text ?? "").ToLower().IndexOf("select") >= 0)
            {
                Eservicecat.Text = Global.Businesscat1;
            }
            // Nine fields are required; company name, about-you and the three account fields may
            // be left empty.
            if ((string.IsNullOrWhiteSpace(Ename.Text)) || (string.IsNullOrWhiteSpace(Eemail.Text)) || (string.IsNullOrWhiteSpace(Ephoneno.Text)) || (string.IsNullOrWhiteSpace(Epassword.Text)) || (string.IsNullOrWhiteSpace(Epostcode.Text)) || (string.IsNullOrWhiteSpace(Ecity.Text)) || (string.IsNullOrWhiteSpace(Eservicecat.Text)) || (string.IsNullOrWhiteSpace(Eskill.Text)) || (string.IsNullOrWhiteSpace(Eoperatingarea.Text)))
            {
                await DisplayAlert("Type Something!", "Mandatory field missing, can't continue!!", "Got it!");
                return;
            }

            // Id comes from Global.MainID, which is set by RefreshItems, so the save targets the
            // loaded record. Fields that this page cannot edit are taken from Global, so they are
            // sent back with their current values instead of as blanks.
            var MakeUpdate = new Agent_azure
            {
                Id = Global.MainID,
                Agent_name = Ename.Text,
                Agent_email = Eemail.Text,
                Passcode = Epassword.Text,
                Agent_contact = Ephoneno.Text,
                Agent_postcode = Epostcode.Text,
                Agent_city = Ecity.Text,
                ISBusiness = Global.IsBusiness,
                COMPANYName = Ecompanyname.Text,
                Businesscat1 = Eservicecat.Text,
                OperatingArea = Eoperatingarea.Text,
                Agent_credit_total = Global.Agent_credit_total,
                Agent_credit_pending = Global.Agent_credit_pending,
                REFERTotal = Global.ReferTotal,
                COMPANYStatus = Global.CompanyStatus,
                COMPANYTier = Global.CompanyTier,
                Businesscat2 = Global.Businesscat2,
                Businesscat3 = Global.Businesscat3,
                LEADTotal = Global.LeadTotal,

                AboutYou = aboutYou.Text,
                IsHiring = Global.isHiring,
                IsJobSeeking = Global.isJobSeeking,
                JobSeekingOptions = Global.jobSeekingOptions,
                SkillSet = Eskill.Text,

                Accountno = AccountNumber.Text,
                Accountbsb = AccountBSB.Text,
                Accountname = AccountName.Text

            };
            // Toast is resolved through DependencyService, so each platform has to register an
            // implementation of it.
            DependencyService.Get<Toast>().Show("Wait, while we update your awesome data...");
            lblText.FontSize = 20;
            lblText.Text = "Wait, while we update your awesome data...";

            // If SaveTaskAsync throws, the exception leaves this async void handler and none of
            // the Global or Properties updates below run.
            await AddItem(MakeUpdate);

            DependencyService.Get<Toast>().Show("Your awesome data updated!");
            lblText.Text = "Your awesome data updated!";
            // Marks the profile as stale, so the next OnAppearing or refresh reloads it from the
            // server.
            Global.UserRefreshNeededIndex = true;

            // Copies the edits into Global so other code reading these fields sees the saved
            // values. UserID is left alone because the email entry is disabled.
            Global.UserName = Ename.Text;
            Global.UserPassword = Epassword.Text;
            Global.UserContact = Ephoneno.Text;
            Global.UserPostCode = Epostcode.Text;
            Global.UserCity = Ecity.Text;
            Global.CompanyName = Ecompanyname.Text;
            Global.Businesscat1 = Eservicecat.Text;
            Global.operatingArea = Eoperatingarea.Text;
            Global.aboutYou = aboutYou.Text;
            Global.skillSet = Eskill.Text;
            Global.accountNumber = AccountNumber.Text;
            Global.accountBSB = AccountBSB.Text;
            Global.accountName = AccountName.Text;

            try
            {
                // Every key is removed first because IDictionary.Add throws on a key that already
                // exists; removing a key that is absent simply returns false. The empty catch
                // hides any failure.
                Xamarin.Forms.Application.Current.Properties.Remove("UserID");
                Xamarin.Forms.Application.Current.Properties.Remove("UserPassword");
                Xamarin.Forms.Application.Current.Properties.Remove("operatingArea");
                Xamarin.Forms.Application.Current.Properties.Remove("businesscat1");
                Xamarin.Forms.Application.Current.Properties.Remove("businesscat2");
                Xamarin.Forms.Application.Current.Properties.Remove("businesscat3");
                Xamarin.Forms.Application.Current.Properties.Remove("isBusiness");
                Xamarin.Forms.Application.Current.Properties.Remove("UserCity");
                Xamarin.Forms.Application.Current.Properties.Remove("UserContact");
                Xamarin.Forms.Application.Current.Properties.Remove("UserPostCode");
                Xamarin.Forms.Application.Current.Properties.Remove("CompanyName");
                Xamarin.Forms.Application.Current.Properties.Remove("CompanyTier");
                Xamarin.Forms.Application.Current.Properties.Remove("Agent_credit_total");
                Xamarin.Forms.Application.Current.Properties.Remove("ReferTotal");
                Xamarin.Forms.Application.Current.Properties.Remove("LeadTotal");

                Xamarin.Forms.Application.Current.Properties.Remove("Agent_credit_pending");
                Xamarin.Forms.Application.Current.Properties.Remove("aboutYou");
                Xamarin.Forms.Application.Current.Properties.Remove("skillSet");
                Xamarin.Forms.Application.Current.Properties.Remove("accountname");
                Xamarin.Forms.Application.Current.Properties.Remove("accountno");
                Xamarin.Forms.Application.Current.Properties.Remove("accountbsb");



                // Persists the removals before the keys are added back in the next block.
                await Xamarin.Forms.Application.Current.SavePropertiesAsync();
            }
            catch
            {
            }


            // Each Add runs in order, so if one throws, the keys after it are not written and this
            // block's save is skipped, with the empty catch hiding the failure. "IsLoggedIn" is
            // set through the indexer and so needs no removal.
            try
            {

                Global.UserLoggedIn = "yes";
                Xamarin.Forms.Application.Current.Properties["IsLoggedIn"] = true;

                Xamarin.Forms.Application.Current.Properties.Add("UserID", Global.UserID);
                Xamarin.Forms.Application.Current.Properties.Add("UserPassword", Global.UserPassword);
                Xamarin.Forms.Application.Current.Properties.Add("UserCity", Global.UserCity);
                Xamarin.Forms.Application.Current.Properties.Add("UserContact", Global.UserContact);
                Xamarin.Forms.Application.Current.Properties.Add("UserPostCode", Global.UserPostCode);
                Xamarin.Forms.Application.Current.Properties.Add("CompanyName", Global.CompanyName);
                Xamarin.Forms.Application.Current.Properties.Add("CompanyTier", Global.CompanyTier);
                Xamarin.Forms.Application.Current.Properties.Add("Agent_credit_total", Global.Agent_credit_total);
                Xamarin.Forms.Application.Current.Properties.Add("ReferTotal", Global.ReferTotal);
                Xamarin.Forms.Application.Current.Properties.Add("LeadTotal", Global.LeadTotal);
                Xamarin.Forms.Application.Current.Properties.Add("operatingArea", Global.operatingArea);
                Xamarin.Forms.Application.Current.Properties.Add("businesscat1", Global.Businesscat1);
                Xamarin.Forms.Application.Current.Properties.Add("businesscat2", Global.Businesscat2);
                Xamarin.Forms.Application.Current.Properties.Add("businesscat3", Global.Businesscat3);
                Xamarin.Forms.Application.Current.Properties.Add("isBusiness", Global.IsBusiness);

                Xamarin.Forms.Application.Current.Properties.Add("Agent_credit_pending", Global.Agent_credit_pending);
                Xamarin.Forms.Application.Current.Properties.Add("aboutYou", Global.aboutYou);
                Xamarin.Forms.Application.Current.Properties.Add("skillSet", Global.skillSet);
                Xamarin.Forms.Application.Current.Properties.Add("accountname", Global.accountName);
                Xamarin.Forms.Application.Current.Properties.Add("accountno", Global.accountNumber);
                Xamarin.Forms.Application.Current.Properties.Add("accountbsb", Global.accountBSB);

                await Xamarin.Forms.Application.Current.SavePropertiesAsync();
            }
            catch
            {
            }

            // Hides this page's content once both property blocks have run, whether or not they
            // succeeded.
            this.IsVisible = false;
        }

        /// <summary>
        /// Awaits the save, then hides the page; OnUpdateRequest hides it again at its end.
        /// </summary>
        async Task AddItem(Agent_azure item)
        {
            await manager.SaveTaskAsync(item);
            this.IsVisible = false;

        }

        /// <summary>
        /// showActivityIndicator is handed to ActivityIndicatorScope and syncItems to
        /// GetTodoItemsAsync. Every field this page shows, plus several it does not, is overwritten
        /// from the result.
        /// </summary>
        async Task RefreshItems(bool showActivityIndicator, bool syncItems)
        {
            using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))

            {
                // The early return is still inside the using block, so the indicator is shut down
                // even when nothing loads.
                if (Global.UserRefreshNeededIndex == false)
                {
                    return;
                }
                ObservableCollection<Agent_azure> todoItems = await manager.GetTodoItemsAsync(syncItems);
                // Only the first record is used. With three records, elements 1 and 2 are ignored;
                // with none, the else branch marks the page as "No such user".
                if (todoItems.Count > 0)
                {
                    List<Agent_azure> SearchTerm = todoItems.ToList();

                    Global.UserName = SearchTerm.ElementAt(0).Agent_name;
                    Global.UserReferBy = SearchTerm.ElementAt(0).ReferBy;
                    Global.UserID = SearchTerm.ElementAt(0).Agent_email;
                    Global.CompanyName = SearchTerm.ElementAt(0).COMPANYName;
                    Global.CompanyStatus = SearchTerm.ElementAt(0).COMPANYStatus;
                    Global.UserPostCode = SearchTerm.ElementAt(0).Agent_postcode;
                    Global.UserCity = SearchTerm.ElementAt(0).Agent_city;
                    Global.UserPassword = SearchTerm.ElementAt(0).Passcode;
                    // These values are turned into strings with ToString before being stored in
                    // Global; a null Agent_contact would throw here.
                    Global.Agent_credit_total = SearchTerm.ElementAt(0).Agent_credit_total.ToString();
                    Global.Agent_credit_pending = SearchTerm.ElementAt(0).Agent_credit_pending.ToString();
                    Global.ReferTotal = SearchTerm.ElementAt(0).REFERTotal.ToString();


                    Global.UserContact = SearchTerm.ElementAt(0).Agent_contact.ToString();
                    Global.LeadTotal = SearchTerm.ElementAt(0).LEADTotal;
                    Global.IsBusiness = SearchTerm.ElementAt(0).ISBusiness;

                    Global.Businesscat1 = SearchTerm.ElementAt(0).Businesscat1;
                    Global.Businesscat2 = SearchTerm.ElementAt(0).Businesscat2;
                    Global.Businesscat3 = SearchTerm.ElementAt(0).Businesscat3;
                    Global.operatingArea = SearchTerm.ElementAt(0).OperatingArea;

                    Global.aboutYou = SearchTerm.ElementAt(0).AboutYou;
                    Global.isHiring = SearchTerm.ElementAt(0).IsHiring;
                    Global.isJobSeeking = SearchTerm.ElementAt(0).IsJobSeeking;
                    Global.jobSeekingOptions = SearchTerm.ElementAt(0).JobSeekingOptions;
                    Global.skillSet = SearchTerm.ElementAt(0).SkillSet;


                    Global.accountNumber = SearchTerm.ElementAt(0).Accountno;
                    Global.accountName = SearchTerm.ElementAt(0).Accountname;
                    Global.accountBSB = SearchTerm.ElementAt(0).Accountbsb;



                    // Stores the record's Id so the next OnUpdateRequest saves to this same
                    // record.
                    Global.MainID = SearchTerm.ElementAt(0).Id;
                    Ename.Text = Global.UserName;
                    Eemail.Text = Global.UserID;
                    Ephoneno.Text = Global.UserContact;
                    Epostcode.Text = Global.UserPostCode;
                    Ecity.Text = Global.UserCity;
                    Epassword.Text = Global.UserPassword;
                    Ecompanyname.Text = Global.CompanyName;
                    Eservicecat.Text = Global.Businesscat1;
                    Eoperatingarea.Text = Global.operatingArea;
                    aboutYou.Text = Global.aboutYou;
                    Eskill.Text = Global.skillSet;
                    AccountBSB.Text = Global.accountBSB;
                    AccountName.Text = Global.accountName;
                    AccountNumber.Text = Global.accountNumber;
                    return;
                }


                else
                {

                    // Only four entries are changed; phone, postcode, password and the other
                    // fields keep whatever they held before.
                    Ename.Text = "No such user";
                    Ecity.Text = string.Empty;
                    Ecompanyname.Text = string.Empty;
                    Eservicecat.Text = string.Empty;

                    return;
                }



            }

        }

        /// <summary>
        /// Used in a using block: the constructor turns the indicator on and Dispose turns it off.
        /// The shutdown waits on a two-second delay that starts in the constructor, so the
        /// indicator stays on for at least two seconds. A half-second load hides it at about two
        /// seconds; a three-second load hides it almost at once.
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
                    // The delay starts counting here, not in Dispose, so time spent loading counts
                    // towards the two seconds.
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    // A task that has already completed; Dispose never uses it, because
                    // showIndicator is false on this path.
                    indicatorDelay = Task.FromResult(0);
                }
            }

            /// <summary>
            /// Sets both IsVisible and IsRunning so the indicator takes no space while it is idle.
            /// </summary>
            void SetIndicatorActivity(bool isActive)
            {
                indicator.IsVisible = isActive;
                indicator.IsRunning = isActive;
            }

            public void Dispose()
            {
                if (showIndicator)
                {
                    // TaskScheduler.FromCurrentSynchronizationContext runs the shutdown on the
                    // thread that called Dispose. It throws if that thread has no synchronization
                    // context, so the scope must be disposed from the UI thread.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }


    }
}
