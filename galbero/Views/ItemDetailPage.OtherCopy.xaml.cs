using System;
using System.Collections.Generic;
using galbero.Models;
using Wibci.LogicCommand;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Plugin.Connectivity;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Net;

using Xamarin.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Linq;

namespace galbero.Views
{	
	
	[XamlCompilation(XamlCompilationOptions.Compile)]

	public partial class ItemDetailPage : ContentPage
	{
        public object People { get; set; }

        Microsoft.WindowsAzure.MobileServices.MobileServiceClient client;    

        public LogicCommandAsync DeleteCommand { get; set; }
        public LogicCommandAsync UpdateCommand { get; set; }

        public LogicCommandAsync QuoteCommand { get; set; }

        public LogicCommandAsync InvoiceCommand { get; set; }

        public LogicCommandAsync EmailCommand { get; set; }
        public LogicCommandAsync BuyCommand { get; set; }

        public LogicCommandAsync AssignCommand { get; set; }
       
        FavoritePerson Item;
        HttpClientHandler Handler;

        bool isRefreshing;
		/// <summary>
		/// Shows an activity indicator for the life of a using block and hides it no earlier than 2
		/// s after it appeared, so quick work does not make it flicker.
		/// </summary>
		class ActivityIndicatorScope : IDisposable
		{
			private bool showIndicator;
			private ActivityIndicator indicator;
			private Task indicatorDelay;

			public ActivityIndicatorScope(ActivityIndicator indicator, bool showIndicator)
			{
				this.indicator = indicator;
				this.showIndicator = showIndicator;

				if (showIndicator)
				{
					// The indicator stays up at least 2 s from creation. Work that ends after 300
					// ms still shows it for 2000 ms, while work taking 5 s hides it at disposal.
					indicatorDelay = Task.Delay(2000);
					SetIndicatorActivity(true);
				}
				else
				{
					indicatorDelay = Task.FromResult(0);
				}
			}

			private void SetIndicatorActivity(bool isActive)
			{
				indicator.IsVisible = isActive;
				indicator.IsRunning = isActive;
			}

			/// <summary>
			/// Dispose must run on a thread with a synchronization context, normally the UI thread,
			/// or FromCurrentSynchronizationContext throws.
			/// </summary>
			public void Dispose()
			{
				if (showIndicator)
				{
					indicatorDelay.ContinueWith(t => SetIndicatorActivity(false), TaskScheduler.FromCurrentSynchronizationContext());
				}
			}
		}

		
		HttpClient httpClient;
		public HttpClient HttpClient
		{
			// Created on first use and then reused for the life of the page.
			get { return httpClient == null ? httpClient = new HttpClient() : httpClient; }
		}

		async Task<List<TimelineItem>> GetUsersAsync()
		{

			HttpRequestMessage msg = new HttpRequestMessage(HttpMethod.Get,"https://www.salesportal.example/api/usertimeline?reference="+Item.reference);

            // Throws if "accesstoken" is not in the application properties, and Item must already
            // be set by LoadData.
            msg.Headers.Authorization = new AuthenticationHeaderValue("Bearer" , App.Current.Properties["accesstoken"].ToString());

            var response = await HttpClient.SendAsync(msg);
			var result = await response.Content.ReadAsStringAsync();

			var data = new List<TimelineItem>();

			// A non-success reply returns an empty list without throwing.
			if (response.IsSuccessStatusCode)
			{
				try
				{
					data = await Task.Run(() => Newtonsoft.Json.JsonConvert.DeserializeObject<List<TimelineItem>>(result));
				}
				catch
				{
					// Fallback for a body that does not parse as timeline items: it is read as
					// FavoritePerson entries, keeping only Name. If this parse also fails, the
					// exception reaches the caller.
					List<FavoritePerson> userold = await Task.Run(() => Newtonsoft.Json.JsonConvert.DeserializeObject<List<FavoritePerson>>(result));

					foreach (FavoritePerson userno in userold)
					{
						data.Add(new TimelineItem { Name = userno.Name });
					}
				}
			}

			return data;
		}

		void LoadData()
		{

			// A null context returns early. Any other non-FavoritePerson context makes this cast
			// throw.
			Item = (FavoritePerson)BindingContext;
            if (Item == null)
            {
                return;
            }
                  Page currentpage = this;

            r5star.IsVisible = false;
            r4star.IsVisible = false;
            r3star.IsVisible = false;
            r2star.IsVisible = false;
            r1star.IsVisible = false;

            // Converted leads get Bullet1 images that stay hidden. Other leads show Bullet2 images
            // stepped left in 50-unit steps: r1 at -50 up to r5 at -250.
            if (Item.Conversion == true) {
                r5star.Source = "Bullet1.png";
                r4star.Source = "Bullet1.png";
                r3star.Source = "Bullet1.png";
                r2star.Source = "Bullet1.png";
                r1star.Source = "Bullet1.png";

                  } else { 
                r5star.Source = "Bullet2.png";
                r4star.Source = "Bullet2.png";
                r3star.Source = "Bullet2.png";
                r2star.Source = "Bullet2.png";
                r1star.Source = "Bullet2.png";
                r5star.IsVisible = true;
                r4star.IsVisible = true;
                r3star.IsVisible = true;
                r2star.IsVisible = true;
                r1star.IsVisible = true;

                r5star.Margin = new Thickness(-250, 0, 0, 0);
                r4star.Margin = new Thickness(-200, 0, 0, 0);
                r3star.Margin = new Thickness(-150, 0, 0, 0);
                r2star.Margin = new Thickness(-100, 0, 0, 0);
                r1star.Margin = new Thickness(-50, 0, 0, 0); 
            }
   
                     // Rebuilt on every LoadData call. It reads the Item field when it runs, not
                     // when it is created.
                     InvoiceCommand = new LogicCommandAsync(
                     async (p) =>
                     {
                         // This alert is not awaited, so the 2 s delay starts while it is still
                         // open, and the PDF page is pushed whether or not it was dismissed.
                         currentpage.DisplayAlert("ALERT ", "Opening Invoice PDF - Please Wait for several Seconds", "OK");
                         await Task.Delay(2000);
                         Device.BeginInvokeOnMainThread(async () =>
                         {
                             try
                             {
                                 await Application.Current.MainPage.Navigation.PushAsync(new PDFWebDisplayPage(Item.reference, "invoice"));


                             }
                             catch (Exception ex)
                             {
                                 System.Diagnostics.Debug.WriteLine("Item Error ->" + ex.ToString());
                             }
                         });
                     });

                    bool lead_action_permission = false;
                    try
                    {
                        // The read runs inside Task.Run, so its continuation does not need the UI
                        // thread, and blocking on Result here does not wait on the thread it
                        // blocks. Any failure, including a null record, is caught below and leaves
                        // the buttons in their markup state.
                        FavoritePerson fp = Task.Run(async () => await App.leadTableByuser.GetItemByuser(Item.reference.ToString())).Result;
                        // For example, a lead_rating of 4 shows as "4.0 out of 5".
                        lblRating.Text = string.Format("{0:0.0}", float.Parse(Item.lead_rating.ToString())) + " out of 5";

                        // The single & evaluates both sides, so a null lead_action throws even
                        // when update_status is false. With update_status true, any of the four
                        // actions swaps the first toolbar icon. A page without toolbar items
                        // throws here and is caught below.
                        if ((fp.update_status == true) & (fp.lead_action.ToLower() == "assigned"))
                        {
                            this.ToolbarItems[0].IconImageSource = "alert_icon.png";
                        }

                        if ((fp.update_status == true) & (fp.lead_action.ToLower() == "rated"))
                        {
                            this.ToolbarItems[0].IconImageSource = "alert_icon.png";
                        }

                        if ((fp.update_status == true) & (fp.lead_action.ToLower() == "accepted"))
                        {
                            this.ToolbarItems[0].IconImageSource = "alert_icon.png";
                        }

                        if ((fp.update_status == true) & (fp.lead_action.ToLower() == "declined"))
                        {
                            this.ToolbarItems[0].IconImageSource = "alert_icon.png";
                        }

                        // Action rights go to the user the lead is assigned to (matched against
                        // "my_id" ignoring case), or to anyone when the lead is unassigned and
                        // either last_unit_sold is true or lead_source is 2. Everyone else only
                        // sees the agent name.
                        if ((fp.assignedto != null) && (fp.assignedto.ToLower() == App.Current.Properties["my_id"].ToString().ToLower()))
                        {
                            agent_name.IsVisible = true;
                            agent_name.Text = fp.agent_name.ToString();
                            lead_action_permission = true;
                        }
                        else if ((fp.assignedto == null) & (fp.last_unit_sold == true))
                        {
                            agent_name.IsVisible = true;
                            agent_name.Text = fp.supplier_agent_name.ToString();
                            lead_action_permission = true;
                        }
                        else if ((fp.lead_source == 2) & (fp.assignedto == null))
                        {
                            agent_name.IsVisible = true;
                            agent_name.Text = fp.supplier_agent_name;
                            lead_action_permission = true;
                        }
                        else
                        {
                            agent_name.IsVisible = true;
                            agent_name.Text = fp.agent_name.ToString();

                        }
                        agent_name.IsVisible = true;
                        if (lead_action_permission)
                        {
                            if ((fp.lead_action.ToLower() == "assigned") & (Item.assignedto != null))
                            {
                                ButtonAcceptUpdate.Text = "Accept Lead";

                                status_comment.IsVisible = false;
                                status_picker.IsVisible = false;
                                ButtonJustUpdate.IsVisible = false;
                                ButtonAcceptUpdate.IsVisible = true;

                            }

                            else if (((fp.lead_action.ToLower() == "assigned") | (fp.lead_action.ToLower() == "rated")) & (Item.assignedto != null))
                            {
                                if ((fp.deliveryStatus.ToLower() != "sold"))
                                {
                                    ButtonAcceptUpdate.IsVisible = true;
                                    ButtonJustUpdate.IsVisible = true;
                                    ButtonAcceptUpdate.Text = "Accept Lead";
                                    ButtonJustUpdate.Text = "Update Status";
                                }
                            }
                            else if ((fp.lead_action.ToLower() == "accepted") & (Item.assignedto != null))
                            {
                                if ((fp.deliveryStatus.ToLower() != "sold"))
                                {
                                    ButtonAcceptUpdate.Text = "Decline Lead";
                                    ButtonJustUpdate.Text = "Update Status";
                                    ButtonAcceptUpdate.IsVisible = true;
                                    ButtonJustUpdate.IsVisible = true;
                                }

                            }
                            else if ((fp.lead_action.ToLower() == "declined") & (Item.assignedto != null))
                            {
                                ButtonAcceptUpdate.Text = "Accept Lead";
                                ButtonAcceptUpdate.IsVisible = true;
                                ButtonJustUpdate.IsVisible = false;

                            }

                            else
                            {
                                ButtonAcceptUpdate.IsVisible = false;
                                ButtonJustUpdate.Text = "Update Status";
                            }

                        }
                        else
                        {
                            if ((fp.lead_action.ToLower() == "assigned") & (Item.assignedto == null))
                            {
                                ButtonAcceptUpdate.Text = "Accept Lead";

                                status_comment.IsVisible = false;
                                status_picker.IsVisible = false;
                                ButtonJustUpdate.IsVisible = false;
                                ButtonAcceptUpdate.IsVisible = false;
                            }

                            else if (((fp.lead_action.ToLower() == "assigned") ) & (Item.assignedto == null))
                            {
                                if ((fp.deliveryStatus.ToLower() != "sold"))
                                {
                                    ButtonAcceptUpdate.IsVisible = true;
                                    ButtonJustUpdate.IsVisible = false;
                                    ButtonAcceptUpdate.Text = "Accept Lead";
                                }
                            }
                            else
                            {
                                ButtonAcceptUpdate.IsVisible = false;
                                ButtonJustUpdate.Text = "Update Status";
                            }

                        }


                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine("AdvanceQuery Service call -" + Item.reference.ToString() + " -> " + ex.Message + "   " + ex.StackTrace);

                    }

		}
		
		/// <summary>
		/// Redirects are not followed by the handler create_emailpdf uses. A 3xx reply therefore
		/// comes back as the response, and because IsSuccessStatusCode covers only 200–299, it
		/// shows the failure alert.
		/// </summary>
		public ItemDetailPage()
		{
              Handler = new HttpClientHandler();
            Handler.AllowAutoRedirect = false;

            InitializeComponent();   

            timelineListView.ItemTemplate = new DataTemplate(() =>
            {

                Grid layout = new Grid();
                layout.RowSpacing = 0;
                layout.ColumnSpacing = 0;
                layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });
                layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
                layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)});
               
                layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                Label date = new Label { HorizontalOptions = LayoutOptions.Center, FontSize = 15 };
                date.SetBinding(Label.TextProperty, "CreatedAt");
                layout.Children.Add(date);

                Label status = new Label {Margin = new Thickness(20,0), FontSize = 15, TextColor = Color.FromHex("#ff3467")};
                status.SetBinding(Label.TextProperty, "Status");
                Grid.SetColumn(status, 2);
                layout.Children.Add(status);

                Label actionType = new Label { Margin = new Thickness(20, 0), FontSize = 12, TextColor = Color.FromHex("#ff3467") };
                Grid.SetRow(actionType, 1);
                Grid.SetColumn(actionType, 2);
                actionType.SetBinding(Label.TextProperty, "ActionType");
              
                layout.Children.Add(actionType);



                Label description = new Label { Margin = new Thickness(20, 0), FontSize = 12 };
                Grid.SetRow(description, 2);
                Grid.SetColumn(description, 2);
                description.SetBinding(Label.TextProperty, "Description");
                layout.Children.Add(description);

                BoxView verticalBoxView = new BoxView { BackgroundColor = Color.FromHex("#ff3467"), HorizontalOptions = LayoutOptions.Center, IsVisible = true, VerticalOptions = LayoutOptions.Fill, WidthRequest = 3 };
                Grid.SetRowSpan(verticalBoxView, 2);
                Grid.SetColumn(verticalBoxView, 1);
                layout.Children.Add(verticalBoxView);

                BoxView verticalBoxView1 = new BoxView { BackgroundColor = Color.FromHex("#ff3467"), HorizontalOptions = LayoutOptions.Center, IsVisible = true, VerticalOptions = LayoutOptions.Fill, WidthRequest = 3 };
                Grid.SetRowSpan(verticalBoxView1, 3);
                Grid.SetColumn(verticalBoxView1, 1);
                layout.Children.Add(verticalBoxView1);


                Image circleImage = new Image { HeightRequest = 4, WidthRequest = 4, Source ="Bullet.png" };
                Grid.SetColumn(circleImage, 1);
                layout.Children.Add(circleImage);

                return new ViewCell { View = layout };
            });

            syncIndicator.IsRunning = true;
            syncIndicator.IsVisible = true;
            syncIndicator.IsEnabled = true;
            
            LoadData();
            
            syncIndicator.IsRunning = false;
            syncIndicator.IsVisible = false;
            syncIndicator.IsEnabled = false;

            // Asks about email and sends the lead PDF through create_emailpdf; it deletes nothing.
            DeleteCommand = new LogicCommandAsync(
			async (p) =>
			{
						
				bool answer = await DisplayAlert("Question?", "Are you sure you want to Send this Information via Email?", "Yes", "No");
				
				if (answer) {
                    
					Device.BeginInvokeOnMainThread (async () => 
						{ 
							try{
                                create_emailpdf();
							}
							catch(Exception ex)
							{
                                System.Diagnostics.Debug.WriteLine("Item Error ->" + ex.ToString());
							}
						});
                }
			});
            // The confirmation is asked first, and the checks below run whatever the answer; only
            // the final write depends on it.
            UpdateCommand = new LogicCommandAsync(
            async (p) =>
            {

           
            bool answer = await DisplayAlert("Question?", "Are you sure you want to Just Update Lead Status ?", "Yes", "No");
                    
            // Assigned leads need a picker index other than 0. A null comment becomes one space,
            // so the saved comment is never null for them.
            if (((FavoritePerson)BindingContext).assignedto != null)
            {
                if (status_picker.SelectedIndex == 0)
                {
                    await DisplayAlert("Warning", "Please select the DeliveryStatus", "OK");
                    return;
                }

                if (status_comment.Text ==null)
                {
                    status_comment.Text = " ";
                }
            }

                // The comment check applies only while response_message is "Yes" or null. Since
                // assigned leads with index 0 have already returned, in practice it applies only
                // to unassigned ones.
                if ((response_message.Text == "Yes") || (response_message.Text==null)) { 

                    if ((status_picker.SelectedIndex == 0) && ((status_comment.Text ?? "").Trim().Replace(System.Environment.NewLine, "").Length ==0 )){
                            await DisplayAlert("Warning", "Please fill in your Comment before updating it", "OK");
                            return;
                        }
                    }
                        

                if (answer) {
                    
                    Device.BeginInvokeOnMainThread (async () => 
                        { 
                            try{
                                FavoritePerson fp = await App.leadTableByuser.GetItemByuser(Item.reference.ToString());
                                // Rated leads have picker index 2 forced before the selected item
                                // is saved as deliveryStatus.
                                if (((FavoritePerson)BindingContext).lead_action.ToLower() == "rated")
                                {
                                    status_picker.SelectedIndex = 2;
                                }
                                fp.update_status = true;
                                // With no selection (index -1), SelectedItem is null and ToString
                                // throws. The error is logged and nothing is saved.
                                fp.deliveryStatus =  status_picker.SelectedItem.ToString();
                                fp.lead_comment = status_comment.Text;
                                await App.leadTableByuser.UpdateItemByuser(fp);
                                await Application.Current.MainPage.Navigation.PopAsync();
                            }
                            catch(Exception ex)
                            {
                                System.Diagnostics.Debug.WriteLine("Item Error ->" + ex.ToString());
                            }
                        });
                }
            });
			AssignCommand = new LogicCommandAsync(

			async (p) =>
			{
            
                
				bool answer = await DisplayAlert("Question?", "Are you sure you want to Accept/Decline the Lead?", "Yes", "No");
				
				if (answer) {
                    string email_status = "Accepted";
                    string status = "Accept";
                    if (ButtonAcceptUpdate.Text.ToString() =="Decline Lead")
                    {
                        email_status = "Declined";
                        status = "Decline";

                        // Trim already removes newlines, so a comment of only spaces or line
                        // breaks counts as empty. For example, "  \n " blocks the decline.
                        if ((status_comment.Text ?? "").Trim().Replace(System.Environment.NewLine, "").Length == 0)
                        {
                            await DisplayAlert("Warning", "Please fill in your Comment for Declining this Lead", "OK");
                            return;
                        }
                    }
                    if (status_picker.SelectedIndex == 0)
                    {
                        status_picker.SelectedIndex = 2;
                    }
                    // Assigned or rated leads post the choice shown on the button. Accepted leads
                    // always post a decline, whatever the button says. Any other action returns
                    // with nothing sent or saved.
                    if ((((FavoritePerson)BindingContext).lead_action.ToString().ToLower() == "assigned") | (((FavoritePerson)BindingContext).lead_action.ToString().ToLower() == "rated"))
                        {
                            object accestoken = App.Current.Properties["accesstoken"];
                        HttpResponseMessage httpResponse = new HttpResponseMessage();
                            string url = "https://www.salesportal.example/api/assign/" + TokenRefresh.acessToken();
                            using (var httpClient = new HttpClient())
                            {
                            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accestoken.ToString());
                            var sendData = new Assingins_lead 
                                    {
                                        email = " ",
                                        lead_reference = ((FavoritePerson)BindingContext).reference.ToString(),
                                        email_status = email_status,
                                        lead_comments = status_comment.Text,
                                        name="",
                                        status = status
                                    };
                                string serialisedData = Newtonsoft.Json.JsonConvert.SerializeObject(sendData);
                                StringContent stringContent = new StringContent(serialisedData, System.Text.Encoding.UTF8, "application/json");

                                httpResponse = httpClient.PostAsync(url, stringContent).Result;
                                // Success is judged by the status code's enum name. Only 201
                                // Created passes; a 200 OK shows the service alert and stops
                                // before the local record is touched.
                                if (httpResponse.StatusCode.ToString().ToLower().Contains("created"))
                                {
                                    this.ToolbarItems.Clear();
                                    if (ButtonAcceptUpdate.Text.ToString() == "Accept Lead") {
                                        await DisplayAlert("Information", "Lead has been accepted successfully", "Thanks");
                                    }
                                    else
                                    {
                                        await DisplayAlert("Information", "Lead has been Declined successfully", "Thanks");

                                    }
                                    ButtonAcceptUpdate.IsVisible = false;
                                    status_comment.IsVisible = false;
                                    status_picker.IsVisible = false;
                                    ButtonJustUpdate.IsVisible = false;

                                }
                                else
                                {
                                    await DisplayAlert("Alert", "Problem in accessing the service", "Thanks");
                                    return;
                                }
                            }

                        } else if (((FavoritePerson)BindingContext).lead_action.ToString().ToLower() == "accepted")
                        {
                            object accestoken = App.Current.Properties["accesstoken"];
                            HttpResponseMessage httpResponse = new HttpResponseMessage();
                            string url = "https://www.salesportal.example/api/assign/" + TokenRefresh.acessToken();
                            using (var httpClient = new HttpClient())
                            {
                                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + accestoken.ToString());
                                var sendData = new Assingins_lead
                                {
                                    email = " ",
                                    lead_reference = ((FavoritePerson)BindingContext).reference.ToString(),
                                    email_status = "Declined",
                                    lead_comments = status_comment.Text,
                                    name = "",
                                    status = "Decline"
                                };
                                string serialisedData = Newtonsoft.Json.JsonConvert.SerializeObject(sendData);
                                StringContent stringContent = new StringContent(serialisedData, System.Text.Encoding.UTF8, "application/json");

                                httpResponse = httpClient.PostAsync(url, stringContent).Result;
                                if (httpResponse.StatusCode.ToString().ToLower().Contains("created"))
                                {
                                    this.ToolbarItems.Clear();
                                    
                                    await DisplayAlert("Information", "Lead has been Declined successfully", "Thanks");
                                    ButtonAcceptUpdate.IsVisible = false;
                                    status_comment.IsVisible = false;
                                    status_picker.IsVisible = false;
                                    ButtonJustUpdate.IsVisible = false;

                                }
                                else
                                {
                                    await DisplayAlert("Alert", "Problem in accessing the service", "Thanks");
                                    return;
                                }
                            }
                        }
                        else
                        {
                            return;
                        }
                        // Reached only after a 201 reply. The local lead record is updated after
                        // the server call, never before it.
                        ButtonAcceptUpdate.IsVisible = false;
                        status_comment.IsVisible = false;
                        status_picker.IsVisible = false;
                        ButtonJustUpdate.IsVisible = false;
                    try
                    {
                        
                        FavoritePerson fp = await App.leadTableByuser.GetItemByuser(Item.reference.ToString());
                        System.Diagnostics.Debug.WriteLine("Name :" + App.Current.Properties["name"].ToString());
                        fp.update_status = true;
                       
                        if (ButtonAcceptUpdate.Text.ToString() == "Accept Lead") {
                            fp.deliveryStatus = "accepted";
                            fp.lead_action = "accepted";
                            fp.assignedto = fp.supplieremail;
                            fp.agent_name = fp.supplier_agent_name;

                            // A status starting with "amb" or "red" in any case, such as "Red",
                            // adds 1 to rating_status and sets complaint_status to 1.
                            if ((fp.status.ToLower().StartsWith("amb")) | (fp.status.ToLower().StartsWith("red")))
                            {
                                fp.rating_status += 1;
                                fp.complaint_status = 1;
                            }
                        }else
                        {
                            fp.deliveryStatus = "decline";
                            // With assignedto cleared, the assignee checks in LoadData treat the
                            // lead as unassigned.
                            fp.assignedto=null;
                            fp.lead_action = "declined";
                        }
                        await App.leadTableByuser.UpdateItemByuser(fp);
                        await Application.Current.MainPage.Navigation.PopAsync();
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Debug.WriteLine("leadTableByuser ->" + ex.ToString());
                        }
                    }
				});

            // The record is set to "quote" and saved before the PDF opens. Here the alert is
            // awaited, so the 2 s pause starts after it is dismissed.
            QuoteCommand = new LogicCommandAsync(

            async (p) =>
            {
                Page currentpage = this;
                bool answer = await DisplayAlert("Question?", "Are you sure you want to Send a Quote?", "Yes", "No");

                if (answer)
                {
                    
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        try
                        {
                            FavoritePerson fp = await App.leadTableByuser.GetItemByuser(Item.reference.ToString());
                            System.Diagnostics.Debug.WriteLine("Name :" + fp.lead_name.ToString());
                            fp.update_status = true;
                            fp.deliveryStatus = "quote";
                            fp.lead_action = "quote"; 
                            await App.leadTableByuser.UpdateItemByuser(fp);
                            await currentpage.DisplayAlert("ALERT ", "Opening Quote PDF - Please Wait for several Seconds ", "OK");
                            await Task.Delay(2000);
                              await Application.Current.MainPage.Navigation.PushAsync(new PDFWebDisplayPage(Item.reference, "quote"));
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Debug.WriteLine("Item Error ->" + ex.ToString());
                        }
                    });
                }
            });

            // Assigns the lead to the supplier, clears last_unit_sold and saves before opening
            // RatePage for the signature.
            BuyCommand = new LogicCommandAsync(
            async (p) =>
            {
                Page currentpage = this;
                bool answer = await DisplayAlert("Question?", "Are you sure you want to buy this Lead?", "Yes", "No");

                if (answer)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        try
                        {
                            FavoritePerson fp = await App.leadTableByuser.GetItemByuser(Item.reference.ToString());
                            System.Diagnostics.Debug.WriteLine("Name :" + fp.lead_name.ToString());
                            fp.update_status = true;
                            fp.deliveryStatus = "Assigned";
                            // "AssignedTo" equals none of the exact action names LoadData
                            // compares, so such a lead falls to the default button branches there.
                            fp.lead_action = "AssignedTo";
                            fp.agent_name = fp.supplier_agent_name;
                            fp.assignedto = fp.supplieremail;
                            fp.last_unit_sold = false;


                            await App.leadTableByuser.UpdateItemByuser(fp);
                            
                            await currentpage.DisplayAlert("Information", "Please Sign the Lead Confimation", "OK");

                            await Application.Current.MainPage.Navigation.PushAsync(new RatePage(Item.reference));
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Debug.WriteLine("Item Error ->" + ex.ToString());
                        }
                    });
                }
            });

            // The same status fields are written here and again by create_emailpdf on success, so
            // a sent email saves the record twice.
            EmailCommand = new LogicCommandAsync(

            async (p) =>
            {
                Page currentpage = this;
                bool answer = await DisplayAlert("Question?", "Are you sure you want to Email CAA/FORM?", "Yes", "No");

                if (answer)
                {
                    
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        try
                        {
                        FavoritePerson fp = await App.leadTableByuser.GetItemByuser(Item.reference.ToString());
                        System.Diagnostics.Debug.WriteLine("Item Page :" + fp.lead_contact.ToString());
                        fp.update_status = true;
                        fp.deliveryStatus = "email";
                        fp.lead_action = "emailed"; 
                        await App.leadTableByuser.UpdateItemByuser(fp);

                        create_emailpdf();
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Debug.WriteLine("Item Error ->" + ex.ToString());
                        }
                    });
                }
            });



        }

		/// <summary>
		/// Posts the lead reference and blocks until the reply arrives. On success, the record
		/// update and the alert are queued on the main thread. On failure, the alert is shown
		/// without being awaited.
		/// </summary>
		void create_emailpdf()
		{
            Page currentpage = this;
            var client = new HttpClient(Handler);

            var url = "https://www.salesportal.example/api/emailpdf/" + TokenRefresh.acessToken();

            var accestoken = App.Current.Properties["accesstoken"];

            HttpResponseMessage result = new HttpResponseMessage();

            client.DefaultRequestHeaders.Add("Authorization", "Bearer " + accestoken.ToString());

            var sendData = new PDf_data { reference = Item.reference };
            string serialisedData = Newtonsoft.Json.JsonConvert.SerializeObject(sendData);
            StringContent stringContent = new StringContent(serialisedData, System.Text.Encoding.UTF8, "application/json");

            result = client.PostAsync(url, stringContent).Result;

            if (result.IsSuccessStatusCode)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var response = result.Content.ReadAsStringAsync().Result;
                    FavoritePerson fp = await App.leadTableByuser.GetItemByuser(Item.reference.ToString());
                    fp.update_status = true;
                    fp.deliveryStatus = "email";
                    fp.lead_action = "emailed"; 
                    await App.leadTableByuser.UpdateItemByuser(fp);

                    await currentpage.DisplayAlert("ALERT ", "CAA/Form has been sent to your Email ", "OK");
                    await Task.Delay(2000);
                  
                     System.Diagnostics.Debug.WriteLine("Information " + response.ToString());
                });
            }
            else
            {
                currentpage.DisplayAlert("Alert", "API Problem in accessing the email", "OK");
            }
        }    
        

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            var isConnected = CrossConnectivity.Current.IsConnected;
            // The store runs only when the device reports a connection and the host answers.
            // Otherwise the page shows whatever is already local.
            var isReachable = await CrossConnectivity.Current.IsRemoteReachable("google.com");
            if ((isConnected) && (isReachable))
            {
                await App.leadTableByuser.Store();
            }
        }    

        /// <summary>
        /// Every new FavoritePerson context reruns LoadData, which resets the stars, buttons and
        /// InvoiceCommand.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is FavoritePerson)
            {
                LoadData();
            }
        }

		public async Task RefreshUsers()
		{
			isRefreshing = true;
			FavoritesPageModel4 fpm = new FavoritesPageModel4();
			fpm.People = null;
			try
			{
				EmptyView emp = new EmptyView();
							
			}
			catch (Exception ex)
			{
			}
			BindingContext = fpm.People;
           // The grouped data is queued for the main thread, so the indicator below is hidden
           // before the new binding context is set.
           Device.BeginInvokeOnMainThread(() => {
									
				var _Data = CreateDataGroup(table);
				fpm.People = _Data;
				BindingContext = fpm.People;
           });
            
            syncIndicator.IsRunning = false;
            syncIndicator.IsVisible = false;
            syncIndicator.IsEnabled = false;

        }


    }
}
