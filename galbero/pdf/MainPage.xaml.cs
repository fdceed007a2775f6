/*
 * Code-behind that fills its labels from static Global values, builds its view model and
 * subscribes to its RequestShowPdf event. When that event fires, it copies the entered amount into
 * Global.ServicePrice and then opens a PdfViewer modally.
 */
using System;
using Xamarin.Forms;

namespace galbero.pdf
{
    public partial class MainPage : ContentPage
    {
        MainPageViewModel _viewModel;
        public MainPage()
        {
            InitializeComponent();

            txtServiceHeading.Text = Global.service_category;
            txtaccountName.Text = Global.accountName;
            txtaccountBSB.Text = Global.accountBSB;
            txtaccountNo.Text = Global.accountNumber;
            // Only the button text depends on IsInvoice, because both branches set the same
            // heading.
            if(Global.IsInvoice)
            {
                lblHeading.Text = "Request a Network Number";
                ButtonHeading.Text = "Request a Network Number";
            }
            else
            {
                lblHeading.Text = "Request a Network Number";
                ButtonHeading.Text = "Request Network Number";
            }



            _viewModel = new MainPageViewModel();

            _viewModel.RequestShowPdf += ViewModel_RequestShowPdf;

            BindingContext = _viewModel;
        }

        void OnAction(object sender, EventArgs e)
        {
            Global.ServicePrice = txtamount.Text;

        }

        void ChangeAmount()
        {
            Global.ServicePrice = txtamount.Text;
        }

        async void ViewModel_RequestShowPdf(object sender, EventArgs e)
        {
            // Stored before the modal push, so the amount is already set when PdfViewer is
            // constructed.
            Global.ServicePrice = txtamount.Text;
            await Navigation.PushModalAsync(new PdfViewer());
        }
    }
}
