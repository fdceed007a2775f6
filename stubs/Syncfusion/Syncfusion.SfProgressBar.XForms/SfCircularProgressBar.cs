// Stand-in for Syncfusion's SfCircularProgressBar (Syncfusion.SfProgressBar.XForms), paid and not served: only the
// members galbero uses. A ring showing Progress (0 to 100) around its Content (a Label in galbero). No drawing.
using System.Globalization;
using Xamarin.Forms;

namespace Syncfusion.XForms.ProgressBar
{
    public class SfCircularProgressBar : ContentView
    {
        public static readonly BindableProperty ProgressProperty =
            BindableProperty.Create(nameof(Progress), typeof(double), typeof(SfCircularProgressBar), 0d);

        public double Progress
        {
            get => (double)GetValue(ProgressProperty);
            set => SetValue(ProgressProperty, value);
        }

        public Color ProgressColor { get; set; }

        public override string ToString() => "(ring " + Progress.ToString("0.##", CultureInfo.InvariantCulture) + "%)";
    }
}
