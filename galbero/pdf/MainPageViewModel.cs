using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using Xamarin.Forms;

namespace galbero.pdf
{
    /// <summary>
    /// Backs MainPage: makes the invoice or quote PDF from what the page gathered in Global, saves it
    /// on the device and asks the page to show it.
    /// </summary>
    public class MainPageViewModel
    {
        /// <summary>
        /// The file name and the text of the document made last; PdfViewer shows them.
        /// </summary>
        public static string LastFileName { get; private set; }
        public static string LastDocument { get; private set; }

        public bool UseCamera { get; set; }
        public bool UseSimpleTable { get; set; }

        public ICommand GenerateInvoiceCommand { get; }

        public event EventHandler RequestShowPdf;

        public MainPageViewModel()
        {
            GenerateInvoiceCommand = new Command(async () => await GenerateInvoice());
        }

        async Task GenerateInvoice()
        {
            // A Button runs its Command before its Clicked handler, and MainPage.OnAction stores the
            // hours (Global.ServicePrice) in Clicked; yielding first lets that handler run.
            await Task.Yield();

            string title = Global.IsInvoice ? "Invoice" : "Quote";
            string fileName = title + ".pdf";
            string text = title + "\n"
                + "Date: " + DateTime.Today.ToString("d") + "\n"
                + "Service Requested: " + Global.service_category + "\n"
                + "Hours Required: " + Global.ServicePrice + "\n"
                + "Account Name: " + Global.accountName + "\n"
                + "BSB/Bank Code: " + Global.accountBSB + "\n"
                + "Account No/IBAN: " + Global.accountNumber;

            var document = new PdfDocument();
            XGraphics graphics = XGraphics.FromPdfPage(document.AddPage());
            var font = new XFont("Arial", 12);
            double y = 40;
            foreach (string line in text.Split('\n'))
            {
                graphics.DrawString(line, font, XBrushes.Black, new XPoint(40, y));
                y += 20;
            }
            var stream = new MemoryStream();
            document.Save(stream, false);

            await DependencyService.Get<ISaveFileStreamCommand>().ExecuteAsync(new SaveFileStreamContext
            {
                FileName = fileName,
                Stream = stream,
                LaunchFile = true
            });

            LastFileName = fileName;
            LastDocument = text;
            RequestShowPdf?.Invoke(this, EventArgs.Empty);
        }
    }
}
