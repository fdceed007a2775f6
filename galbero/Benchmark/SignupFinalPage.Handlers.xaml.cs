/*
 * Event handlers for a Xamarin.Forms signup page, plus a static helper that removes every
 * non-digit from a phone string.
 */
using System;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace galbero.Benchmark
{
    public partial class SignupFinalPage 
    {
        public static string RemoveNonNumeric(string phone)
        {
            // Runs of non-digits are replaced with nothing, so "(555) 12-3" becomes "555123"; a
            // null phone makes Replace throw.
            Regex digitsOnly = new Regex(@"[^0-9]+");
            return digitsOnly.Replace(phone, "");
        }

        public async void OnUpdateRequest (object sender, EventArgs e)
        {
            // This only shows an alert; nothing is saved.
            await this.DisplayAlert("Under Development", "Wait matey! Calvalin Data Lake is not ready yet to save this data!", "No problem");

        }
        private async void OnBackClick(object sender, EventArgs e)
        {
            // Going back only hides the page; no navigation call is made.
            this.IsVisible = false;
        }
        public void BtnPrivacy_Click(object sender, EventArgs e)
        {
            Device.OpenUri(new System.Uri("https://www.calvalin.com/en"));           
        }
        void ComboBox_Focused(object sender, FocusEventArgs e)
        {
            // Focusing the combo box discards whatever text it held.
            comboBox.Text = "";
        }
    }
}
