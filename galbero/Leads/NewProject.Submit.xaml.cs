/*
 * Code-behind for a page that creates a project. Chip tap handlers pick a service category and
 * show its sub-category chips, and the combo box and picker handlers copy the user's choices into
 * static Global fields. OnAdd checks the login and the required fields, builds a tblprojectupdate
 * record, saves it through projectManager, sends an "fcm" push to a group taken from
 * Global.skillSet, and then resets the form. Global is the state the handlers share:
 * CityComboValue sets operatorName and operatorCode, and OnAdd reads them into postCode and the
 * record. performDeductAction adds to the referral count and the pending credit, then saves an
 * Agent_azure profile through deductionManager.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Plugin.Connectivity;
using galbero.Interface;
using galbero.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.WindowsAzure.MobileServices;

namespace galbero.Leads
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewProject : ContentPage
    {

		
		/// <summary>
		/// Selects category mchip1: it turns mchip1 DeepPink and every other category chip
		/// CadetBlue, shows only sub-chips chip10 to chip14, and stores mchip1.Text in
		/// Global.service_category for later steps.
		/// </summary>
		public  void mchip1c(object sender, EventArgs e)
		{
			// Setting false and then true leaves the sub-category panel visible whatever its state
			// was before.
			SubCategoryChip.IsVisible = false;
			SubCategoryChip.IsVisible = true;
			lblSubCategory.Text = "Awesome! Select a service type now";
			Global.service_category = mchip1.Text;
			mchip0.BackgroundColor = Color.CadetBlue;
			mchip1.BackgroundColor = Color.DeepPink;
			mchip2.BackgroundColor = Color.CadetBlue;
			mchip3.BackgroundColor = Color.CadetBlue;
			mchip4.BackgroundColor = Color.CadetBlue;
			mchip5.BackgroundColor = Color.CadetBlue;
			mchip6.BackgroundColor = Color.CadetBlue;
			mchip7.BackgroundColor = Color.CadetBlue;
			mchip8.BackgroundColor = Color.CadetBlue;
			mchip9.BackgroundColor = Color.CadetBlue;
			mchip10.BackgroundColor = Color.CadetBlue;
			mchip11.BackgroundColor = Color.CadetBlue;
			mchip12.BackgroundColor = Color.CadetBlue;
			chip00.IsVisible = false;
			chip01.IsVisible = false;
			chip02.IsVisible = false;
			chip10.IsVisible = true;
			chip11.IsVisible = true;
			chip12.IsVisible = true;
			chip13.IsVisible = true;
			chip14.IsVisible = true;
			chip20.IsVisible = false;
			chip21.IsVisible = false;
			chip22.IsVisible = false;
			chip30.IsVisible = false;
			chip31.IsVisible = false;
			chip32.IsVisible = false;
			chip33.IsVisible = false;
			chip34.IsVisible = false;
			chip35.IsVisible = false;
			chip36.IsVisible = false;
			chip37.IsVisible = false;
			chip38.IsVisible = false;
			chip39.IsVisible = false;
			chip310.IsVisible = false;
			chip40.IsVisible = false;
			chip41.IsVisible = false;
			chip42.IsVisible = false;
			chip50.IsVisible = false;
			chip51.IsVisible = false;
			chip52.IsVisible = false;
			chip53.IsVisible = false;
			chip54.IsVisible = false;
			chip60.IsVisible = false;
			chip61.IsVisible = false;
			chip62.IsVisible = false;
			chip70.IsVisible = false;
			chip71.IsVisible = false;
			chip72.IsVisible = false;
			chip80.IsVisible = false;
			chip81.IsVisible = false;
			chip82.IsVisible = false;
			chip83.IsVisible = false;
			chip84.IsVisible = false;
			chip85.IsVisible = false;
			chip86.IsVisible = false;
			chip90.IsVisible = false;
			chip91.IsVisible = false;
			chip100.IsVisible = false;
			chip101.IsVisible = false;
			chip102.IsVisible = false;
			chip103.IsVisible = false;
			chip110.IsVisible = false;
			chip111.IsVisible = false;
			chip112.IsVisible = false;
			chip113.IsVisible = false;
			chip120.IsVisible = false;
		}


		/// <summary>
		/// Same pattern as mchip1c for category mchip0, except that only sub-chips chip00 to chip02
		/// stay visible.
		/// </summary>
		public  void mchip0c(object sender, EventArgs e)
		{
			SubCategoryChip.IsVisible = false;
			SubCategoryChip.IsVisible = true;
			lblSubCategory.Text = "Awesome! Select a service type now";
			Global.service_category = mchip0.Text;
			mchip0.BackgroundColor = Color.DeepPink;
			mchip1.BackgroundColor = Color.CadetBlue;
			mchip2.BackgroundColor = Color.CadetBlue;
			mchip3.BackgroundColor = Color.CadetBlue;
			mchip4.BackgroundColor = Color.CadetBlue;
			mchip5.BackgroundColor = Color.CadetBlue;
			mchip6.BackgroundColor = Color.CadetBlue;
			mchip7.BackgroundColor = Color.CadetBlue;
			mchip8.BackgroundColor = Color.CadetBlue;
			mchip9.BackgroundColor = Color.CadetBlue;
			mchip10.BackgroundColor = Color.CadetBlue;
			mchip11.BackgroundColor = Color.CadetBlue;
			mchip12.BackgroundColor = Color.CadetBlue;

			chip00.IsVisible = true;
			chip01.IsVisible = true;
			chip02.IsVisible = true;
			chip10.IsVisible = false;
			chip11.IsVisible = false;
			chip12.IsVisible = false;
			chip13.IsVisible = false;
			chip14.IsVisible = false;
			chip20.IsVisible = false;
			chip21.IsVisible = false;
			chip22.IsVisible = false;
			chip30.IsVisible = false;
			chip31.IsVisible = false;
			chip32.IsVisible = false;
			chip33.IsVisible = false;
			chip34.IsVisible = false;
			chip35.IsVisible = false;
			chip36.IsVisible = false;
			chip37.IsVisible = false;
			chip38.IsVisible = false;
			chip39.IsVisible = false;
			chip310.IsVisible = false;
			chip40.IsVisible = false;
			chip41.IsVisible = false;
			chip42.IsVisible = false;
			chip50.IsVisible = false;
			chip51.IsVisible = false;
			chip52.IsVisible = false;
			chip53.IsVisible = false;
			chip54.IsVisible = false;
			chip60.IsVisible = false;
			chip61.IsVisible = false;
			chip62.IsVisible = false;
			chip70.IsVisible = false;
			chip71.IsVisible = false;
			chip72.IsVisible = false;
			chip80.IsVisible = false;
			chip81.IsVisible = false;
			chip82.IsVisible = false;
			chip83.IsVisible = false;
			chip84.IsVisible = false;
			chip85.IsVisible = false;
			chip86.IsVisible = false;
			chip90.IsVisible = false;
			chip91.IsVisible = false;
			chip100.IsVisible = false;
			chip101.IsVisible = false;
			chip102.IsVisible = false;
			chip103.IsVisible = false;
			chip110.IsVisible = false;
			chip111.IsVisible = false;
			chip112.IsVisible = false;
			chip113.IsVisible = false;
			chip120.IsVisible = false;
		}


		/// <summary>
		/// Clears the combo text on focus so the user can type a new city search.
		/// </summary>
		public  void OnComboFocused(object sender, EventArgs e)
		{
			comboBox.Text = "";

		}

		public  void ShowCombo(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// SelectedIndex is used both for SelectedValue and as a position in Global.cityList, so
		/// the list order must match the combo items. Any negative index, meaning nothing is
		/// selected, falls back to "Overall" and "global".
		/// </summary>
		public  void CityComboValue(object sender, EventArgs e)
		{
			if (comboBox.SelectedIndex >= 0)
			{
				Global.operatorName = comboBox.SelectedValue.ToString();
				Global.operatorCode = Global.cityList.ElementAt(comboBox.SelectedIndex).Code.ToString();
			}
            else
            {
				Global.operatorName = "Overall";
				Global.operatorCode = "global";

			}
		}

		void OnServiceTextChanged(object sender, EventArgs e)
        {
		}

		void ReadTextChanged(object sender, EventArgs e)
		{
			
		}
	



		public void EditorButtonClicked(object sender, EventArgs e)
		{
			leaddetails.Text = "";
		}

		/// <summary>
		/// Reads the item at SelectedIndex, so it expects a selection to exist when the event
		/// fires. The chosen text goes both into the serviceNeeded label and into
		/// Global.userserviceTypeselection.
		/// </summary>
		public void OnPickerSelection(object sender, EventArgs e)
		{
			serviceNeeded.Text = (string)serviceNeeded1.ItemsSource[serviceNeeded1.SelectedIndex];
			Global.userserviceTypeselection = serviceNeeded.Text;
		}




		/// <summary>
		/// Accepts every input; neither argument is read.
		/// </summary>
		public static bool ValidatePostCode(string phone, bool IsRequired)
		{
			return true;
		}

		public static bool ValidatePhoneNumber(string phone, bool IsRequired)
		{
			// An empty number passes only when it is optional. A non-empty number passes when at
			// least 8 digits remain after stripping; for example, "(02)
			// 1234-5678" leaves 10 digits and passes.
			if (string.IsNullOrEmpty(phone) && !IsRequired)
				return true;
			// Past this point, required and optional numbers both come down to the same check: at
			// least 8 digits. For example, "abc" strips to "" and fails.
			if (string.IsNullOrEmpty(phone) && IsRequired)
				return false;

			var phoneNumber = RemoveNonNumeric(phone);

			if (IsRequired)
			{ 
				if (phoneNumber.Length >= 8)
				return true;

				return false;
			}

			return phoneNumber.Length >= 8;

		}

		public static string RemoveNonNumeric(string phone)
		{
			// Removes every run of non-digit characters, so "+61 400 000" becomes "61400000".
			return System.Text.RegularExpressions.Regex.Replace(phone, @"[^0-9]+", "");
		}

		/// <summary>
		/// Runs only for a logged-in user. The form is cleared only after the save and the push
		/// have both finished.
		/// </summary>
		public async void OnAdd(object sender, EventArgs e)
        {
			if (!App.IsUserLoggedIn)
			{
				await DisplayAlert("Almost there!", "Please log in first", "Got it!");
				return;
			}
			// postCode is overwritten with the selected city before validation, so its check
			// passes whenever operatorName is not blank, including the "Overall" fallback.
			postCode.Text = Global.operatorName;
			if (string.IsNullOrWhiteSpace(LeadName.Text)  || string.IsNullOrWhiteSpace(leaddetails.Text)   || string.IsNullOrWhiteSpace(postCode.Text))
			           {
				await DisplayAlert("Almost there!", "Mandatory field missing, can't continue!!", "Got it!");
				return;
			}

			var day = DateTime.Now;
			// The ID is made of the day, the full month name, the year, a 12-hour time and an
			// AM/PM marker, followed by a random number from 1 to 499 (the upper bound of Next is
			// exclusive).
			string startDate = day.ToString("ddMMMMyyyyhhmmsstt");
			int randomNumber;
			Random rnd = new Random();
			randomNumber = rnd.Next(1, 500);

			string randomString = randomNumber.ToString();

			Global.projectID =  startDate+randomString;
			

			string heading = leaddetails.Text;

            // Keeps the first 99 characters when the text is longer than 100, so a 150-character
            // text becomes 99 and a text of exactly 100 stays 100.
            if (heading.Length > 100)
            {
				heading = heading.Substring(0, 99);
			}



			lblStat.Text = "Working..";

			// Customer is operatorName with its spaces removed. Type, Tg, Status and Completion
			// come from Global values set elsewhere.
			var leadAd = new galbero.Models.tblprojectupdate
			{
				Projectid = Global.projectID,
				Customer = Global.operatorName.Replace(" ", ""),
				Customercode = Global.operatorCode,
				Type = Global.projectType,
				Tg = Global.projectTG,
				Projectname = LeadName.Text,
				Status = Global.projectStatus,    
				Comment = "New Project Created",
				Owner = Global.UserName,
				Rating = "0",
				Completion = Global.projectCompletion,
				Scope = heading,
				Ownerid = Global.UserID+",owner@appowner.example,Member.one@partner.example, member.one@partner.example, member.two@partner.example, member.three@partner.example"
			};


			DependencyService.Get<Toast>().Show("Creating your Project..");
			// The indicator is shown while the save is awaited and is released when the scope
			// ends.
			using (new ActivityIndicatorScope(syncIndicator, true))
			{
				await AddItem(leadAd);
			}


			var pushObj = new SendPush();
			// Removes the spaces first and then the literal "super,approver," prefix, so "super,
			// approver, plumbing" becomes "plumbing".
			string sendgroup = Global.skillSet.Replace(" ", "").Replace("super,approver,","");


			// send push out

			await pushObj.Push("fcm", sendgroup, "New project added by "+ Global.UserID+" - " +heading);



			LeadName.Text = string.Empty;
			LeadEmail.Text = string.Empty;
			postCode.Text = string.Empty;
			leaddetails.Text = string.Empty;
			// Clears the chosen service selections so that the next submission starts from the
			// category chips.
			Global.service_subcategory = "";
			Global.userserviceTypeselection = "";
			lblSubCategory.Text = "Select a type";
			lblStat.Text = "Awesome job! Submit another project or go back!";
			CategoryChip.IsVisible = true;
			SubCategoryChip.IsVisible = false;

			DependencyService.Get<Toast>().Show("Project successfully created. ");
		}

		/// <summary>
		/// Awaits the manager's save, so OnAdd continues only after the save has completed.
		/// </summary>
		async Task AddItem(galbero.Models.tblprojectupdate item)
		{
			await projectManager.SaveTaskAsync(item);
		}

		/// <summary>
		/// Hides both chip panels once a category has been chosen, which frees screen space while
		/// the name is typed.
		/// </summary>
		void OnNameFocused(object sender, EventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(Global.service_category))
			{
			CategoryChip.IsVisible = false;
				SubCategoryChip.IsVisible = false;
			}

		}
		/// <summary>
		/// Example: with ReferTotal "3", Agent_credit_pending "10" and refervalue blank, ReferTotal
		/// becomes "4" and pending becomes "18".
		/// </summary>
		private async void performDeductAction()
        {
			if (string.IsNullOrWhiteSpace(Global.ReferTotal))
			{
				Global.ReferTotal = "0";
			}
			if (string.IsNullOrWhiteSpace(Global.Agent_credit_pending))
			{
				Global.Agent_credit_pending = "0";
			}


			int creditpending;
			int leadtotal;
			// TryParse sets this to 0 when it fails, so the initial 8 does not survive; the 8 is
			// put back explicitly below.
			int reductionvalue = 8;
			if (!int.TryParse(Global.ReferTotal, out creditpending))
			{
				creditpending = 0;
			}
			Global.ReferTotal = (creditpending + 1).ToString();
			var status = int.TryParse(Global.Agent_credit_pending, out leadtotal);
			if (!status)
			{
				leadtotal = 0;
			}

			if (!int.TryParse(Global.refervalue, out reductionvalue))
			{
				reductionvalue = 8;
			}

			Global.Agent_credit_pending = (leadtotal + reductionvalue).ToString();
			
			// Copies the whole profile from Global, with the two updated counters, under Id =
			// Global.MainID so the save applies to that agent's row.
			var itemupdate = new galbero.Models.Agent_azure
			{
				Id = Global.MainID,
				Agent_credit_total = Global.Agent_credit_total,
				Agent_name = Global.UserName,
				ReferBy = Global.UserReferBy,
				Agent_email = Global.UserID,
				Passcode = Global.UserPassword,
				Agent_contact = Global.UserContact,
				Agent_postcode = Global.UserPostCode,
				Agent_city = Global.UserCity,
				ISBusiness = Global.IsBusiness,
				COMPANYName = Global.CompanyName,
				Businesscat1 = Global.Businesscat1,
				OperatingArea = Global.operatingArea,

				Agent_credit_pending = Global.Agent_credit_pending,
				REFERTotal = Global.ReferTotal,
				COMPANYStatus = Global.CompanyStatus,
				COMPANYTier = Global.CompanyTier,
				Businesscat2 = Global.Businesscat2,
				Businesscat3 = Global.Businesscat3,
				LEADTotal = Global.LeadTotal,
				AboutYou = Global.aboutYou,
				IsHiring = Global.isHiring,
				IsJobSeeking = Global.isJobSeeking,
				JobSeekingOptions = Global.jobSeekingOptions,
				SkillSet = Global.skillSet,
				Accountname = Global.accountName,
				Accountno = Global.accountNumber,
				Accountbsb = Global.accountBSB
			};


			// azure credit deduct

			using (new ActivityIndicatorScope(syncIndicator, true))
			{
				await DeductCredit(itemupdate);

			}


		}

		async Task DeductCredit(galbero.Models.Agent_azure itemupdate)
		{
			// Opens its own indicator scope, so the indicator shows even when this method is
			// called from somewhere other than performDeductAction.
			using (new ActivityIndicatorScope(syncIndicator, true))
			{
				await deductionManager.SaveTaskAsync(itemupdate);
			}
		}

		/// <summary>
		/// Clears the description each time the editor gets focus, which also discards text already
		/// typed.
		/// </summary>
		public void  OnEditorFocus(object sender, EventArgs e)
		{
			leaddetails.Text = "";
		}

		/// <summary>
		/// Closes the page by hiding it rather than navigating away.
		/// </summary>
		async void OnClose(object sender, EventArgs e)
		{

			this.IsVisible = false;
		}
	}
}
