#pragma warning disable 4014

using galbero.notification;
using Microsoft.Azure.NotificationHubs;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace galbero.LogIn
{
    public partial class quicktour : ContentPage
    {
        public quicktour()
        {
            InitializeComponent();
            // Each new page starts again at the first image, whatever step an earlier page had
            // reached.
            Global.tourIndex = 0;
        }
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            
            LoadPicture();
        }

        
        /// <summary>
        /// Indexes 0 to 11 map to "q1b" through "q12b", so index 4 shows "q5b". Any other value
        /// leaves the current image as it is.
        /// </summary>
        void LoadPicture()
        {
            if(Global.tourIndex == 0)
            {
                mainImage.Source = "q1b";
            }
            else if (Global.tourIndex == 1)
            {
                mainImage.Source = "q2b";
            }
            else if (Global.tourIndex == 2)
            {
                mainImage.Source = "q3b";
            }
            else if (Global.tourIndex == 3)
            {
                mainImage.Source = "q4b";
            }
            else if (Global.tourIndex == 4)
            {
                mainImage.Source = "q5b";
            }
            else if (Global.tourIndex == 5)
            {
                mainImage.Source = "q6b";
            }
            else if (Global.tourIndex == 6)
            {
                mainImage.Source = "q7b";
            }
            else if (Global.tourIndex == 7)
            {
                mainImage.Source = "q8b";
            }
            else if (Global.tourIndex == 8)
            {
                mainImage.Source = "q9b";
            }
            else if (Global.tourIndex == 9)
            {
                mainImage.Source = "q10b";
            }
            else if (Global.tourIndex == 10)
            {
                mainImage.Source = "q11b";
            }
            else if (Global.tourIndex == 11)
            {
                mainImage.Source = "q12b";
            }
        }

        public void btnPreviousClick(object sender, EventArgs e)
        {
            // The first step is the lower bound, so Previous does nothing there and the index
            // never goes below zero.
            if (Global.tourIndex == 0)
            {
                return;
            }
            else
            {
                Global.tourIndex = Global.tourIndex - 1;
                LoadPicture();
            }
        }

        public void btnNextClick(object sender, EventArgs e)
        {
            // On the last step (11), Next reloads the same image and does not advance, so the
            // index never passes the last mapped image.
            if (Global.tourIndex == 11)
            {
                LoadPicture();
            }
            else
            {
                Global.tourIndex = Global.tourIndex + 1;
                LoadPicture();
            }
        }
        public async void OnUpdateRequest(object sender, EventArgs e)
        {
            Welcome page = new Welcome();
            await Navigation.PushModalAsync(page);
            // The page is hidden only after the Welcome page has been pushed as a modal.
            this.IsVisible = false;


        }
        /// <summary>
        /// Shows an indicator for the life of a using block. It stays visible for at least two
        /// seconds even if the block ends sooner.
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
                    // The delay starts when the scope is created. If the scope is disposed at 0.5
                    // s, the indicator hides at about 2 s; if it is disposed at 3 s, it hides
                    // right away.
                    indicatorDelay = Task.Delay(2000);
                    SetIndicatorActivity(true);
                }
                else
                {
                    indicatorDelay = Task.FromResult(0);
                }
            }

            void SetIndicatorActivity(bool isActive)
            {
                this.indicator.IsVisible = isActive;
                this.indicator.IsRunning = isActive;
            }

            public void Dispose()
            {
                if (showIndicator)
                {
                    // The hide runs on the synchronization context that is current when Dispose is
                    // called, so the indicator is updated from that context and not from a pool
                    // thread.
                    indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
        }
    }

    internal class RegisterClient
    {
        string POST_URL = null;
        public RegisterClient()
        {
        }
        /// <summary>
        /// Both the registration id and the handle are read from AppConstants. Tags are copied into
        /// an array, so a null tags sequence throws before Put is called.
        /// </summary>
        public async Task RegisterAsync(string handle, IEnumerable<string> tags)
        {
            string id = AppConstants.regId;

            var deviceUpdate = new galbero.notification.RegisterController.DeviceRegistration
            {
                Platform = "fcm",
                Handle = AppConstants.pnshandleId,
                Tags = tags.ToArray<string>()
            };
            var registerController = new galbero.notification.RegisterController();
            await registerController.Put(id, deviceUpdate);

        }

        class DeviceRegistration
        {
            public string Platform { get; set; }
            public string Handle { get; set; }
            public string[] Tags { get; set; }
        }
    }
}
