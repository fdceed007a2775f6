/*
 * Loads the signed-in client's preference record into three switches on a settings page and writes
 * the switch states back, with shared Global fields passing values between the two steps. On
 * appearing, RefreshItems fetches records with sync on, copies the first record's string flags
 * into Global and sets the switches from them. performUpdate reads the switches back into the same
 * Global fields and saves a record built from them. A downgrade handler shows an alert and saves a
 * support request, and ActivityIndicatorScope shows a spinner while work runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using galbero.Models;
using galbero.Services;

namespace galbero.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilePreference : ContentPage
    {
		tblclientpreferenceManager manager;
        tblsupportrequestManager supportManager;
		public ProfilePreference()
        {
            InitializeComponent();
			manager = tblclientpreferenceManager.DefaultManager;
            supportManager = tblsupportrequestManager.DefaultManager;

			var refreshButton = new Button
            {
                Text = "Refresh"
            };
            refreshButton.HeightRequest = 30;
            refreshButton.Clicked += OnRefreshItems;
        }

		protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Syncing here means the first showing of the page pulls fresh data, while
            // OnRefreshItems reads without syncing.
            await RefreshItems(showActivityIndicator: true, syncItems: true);
        }

		public async void OnRefreshItems(object sender, EventArgs e)
        {
            await RefreshItems(showActivityIndicator: true, syncItems: false);
        }

		public void OnUpdateRequest(object sender, EventArgs e)
        {
			performUpdate(true,false);
        }

        async void performSupportRequest()
        {
            var addsupportrequest = new tblsupportrequest()
            {
                Requester = Global.UserID,
                Heading = "Downgrade Request",
                Body = Global.UserID,
                Status = "New"

            };
            // The Body field carries the user id, the same value as Requester.
            await AddsupportRequest(addsupportrequest);
        }

        async Task AddsupportRequest(tblsupportrequest itemupdate)
        {
            await supportManager.SaveTaskAsync(itemupdate);
        }
        public void OnDownGradeRequest(object sender, EventArgs e)
        {
            // The alert is not awaited, so the support request is saved without waiting for the
            // user to dismiss it.
            DisplayAlert("Sure, we will!", "Your downgrade request has been submitted, please allow us 24 hours to downgrade you service to Pay As You Go", "Got it!");
            performSupportRequest();
        }

		async void performUpdate(bool showActivityIndicator, bool syncItems)
		{
			using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
			{
				// Preferences are stored as the strings "true" and "false", not as booleans.
				if (EmailSwitch.IsToggled == true){
                    Global.sendemailpref = "true";
				}
				else
				{
                    Global.sendemailpref = "false";
				}

				if (NotifySwitch.IsToggled == true)
				{
					Global.sendenotificationpref = "true";
				}
				else
				{
					Global.sendenotificationpref = "false";
				}

                if (AutoAssignSwitch.IsToggled == true)
				{
					Global.sendautopref = "true";
				}
				else
				{
					Global.sendautopref = "false";
				}

				// Id and Clientemail come from Global, which RefreshItems fills, so a refresh must
				// run before an update; when no record existed the Id is null.
				var addclientpreference = new tblclientpreference()
				{
					Sendemail = Global.sendemailpref,
					Sendnotification = Global.sendenotificationpref,
                    Autoactivation = Global.sendautopref,
					Clientemail = Global.preferenceClientEmail,
					Id = Global.preferenceClientID
				};

				await UpdateClientPreference(addclientpreference);
			}
		}

        async Task UpdateClientPreference(tblclientpreference itemupdate)
        {
            await manager.SaveTaskAsync(itemupdate);
        }

        async Task RefreshItems(bool showActivityIndicator, bool syncItems)
        {
            using (new ActivityIndicatorScope(syncIndicator, showActivityIndicator))
            {
                // The manager returns the client's preference records, and only the first one is
                // used.
                var todoItems = await manager.GetTodoItemsAsync(syncItems);

                // With no records, every preference defaults to "true", the email is the user id
                // and the Id is null.
                if (todoItems.Count <= 0)
                {
                    Global.preferenceClientID = null;
                    Global.sendemailpref = "true";
                    Global.sendenotificationpref = "true";
                    Global.sendautopref = "true";
                    Global.preferenceClientEmail = Global.UserID;
                }
                else
                {
                    List<tblclientpreference> videos = todoItems.ToList();
                    // Any exception while reading the first record is caught and ignored, leaving
                    // the Global values as they were.
                    try
                    {
                        Global.sendemailpref = videos.ElementAt(0).Sendemail;
                        Global.sendenotificationpref = videos.ElementAt(0).Sendnotification;
                        Global.sendautopref = videos.ElementAt(0).Autoactivation;
                        Global.preferenceClientEmail = videos.ElementAt(0).Clientemail;
                        Global.preferenceClientID = videos.ElementAt(0).Id;
                    }
                    catch
                    {
                    }
                }

                // Only the exact string "true" turns a switch on, so null or any other value
                // leaves it off.
                if (Global.sendemailpref == "true")
                {
                    EmailSwitch.IsToggled = true;
                }
                else
                {
                    EmailSwitch.IsToggled = false;
                }

                if (Global.sendautopref == "true")
                {
	                AutoAssignSwitch.IsToggled = true;

                }
                else
                {
                    AutoAssignSwitch.IsToggled = false;

                }

				if (Global.sendenotificationpref == "true")
				{
					NotifySwitch.IsToggled = true;
				}
				else
				{
					NotifySwitch.IsToggled = false;
				}
			}
        }

        /// <summary>
        /// Shows the indicator when created and hides it on Dispose, but never sooner than 2
        /// seconds after creation. If the work takes 500 ms, the spinner stays until 2000 ms; if it
        /// takes 3 s, it hides right after Dispose.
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
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    // An already completed task means there is nothing to wait for, though Dispose
                    // checks showIndicator anyway.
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
                    // The continuation runs on the captured synchronization context so the
                    // indicator is changed on the UI thread, which requires Dispose to be called
                    // from a thread that has one.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }
    }
}
