/*
 * Fills an editable, filterable combo box with the Ops value of each Global.msData entry, and on a
 * selection copies that operator into shared Global fields. It then runs two awaited fetches,
 * marked by Global.cdcCall, before CallBenchmark.
 */
using galbero.Models;
using galbero.Services;
using Plugin.Connectivity;
using Syncfusion.XForms.Buttons;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Linq;
using Syncfusion.XForms.ProgressBar;
using Syncfusion.XForms.ComboBox;
using System.Collections.Generic;


namespace galbero.Benchmark
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignupFinalPage : ContentPage
    {
        Agent_azureManager manager;
        /// <summary>
        /// Both fields hold the same DefaultManager instance; only the Global.cdcCall value set
        /// before each call tells the two fetches apart.
        /// </summary>
        tblmsdatacdcManager cdcManager, cdcchangeManager;
        public SignupFinalPage()
        {
            InitializeComponent();

            manager = Agent_azureManager.DefaultManager;
            cdcManager = tblmsdatacdcManager.DefaultManager;
            cdcchangeManager = tblmsdatacdcManager.DefaultManager;

            List<String> ds = new List<String>();

            // Entries whose Ops.ToString() throws are skipped silently, so ds can hold fewer items
            // than Global.msData.
            for (int i = 0; Global.msData.Count> i; i++)
            {
                try
                {
                    ds.Add(Global.msData.ElementAt(i).Ops.ToString());
                }
                catch
                {
                }
            }
            // The dropdown shows the strings in ds, while DataSource and BindingContext point at
            // Global.msData itself.
            comboBox.ComboBoxSource = ds;
            comboBox.BindingContext = Global.msData;
            comboBox.DataSource = Global.msData;
            comboBox.MaximumDropDownHeight = 200;
            comboBox.IsEditableMode = true;
            comboBox.AllowFiltering = true;
            comboBox.ShowDropDownHeaderView = true;
            comboBox.ShowSuggestionsOnFocus = true;
        }

        public async void CityComboValue(object sender, EventArgs e)
        {
            // With no selection, SelectedIndex is -1, ElementAt throws and the empty catch ignores
            // it.
            try
            {
                Global.operatorName = Global.msData.ElementAt(comboBox.SelectedIndex).Ops.ToString().ToUpper();
                Global.operatorCode = Global.msData.ElementAt(comboBox.SelectedIndex).Ops.ToString();
                imgreference.Source = Global.operatorCode;

            }
            catch
            {
            }

            // Only a valid index sets Global.OpsCode and clears the typed filter text.
            if (comboBox.SelectedIndex >= 0)
            {
                Global.operatorName = Global.msData.ElementAt(comboBox.SelectedIndex).Ops.ToString().ToUpper();
                Global.operatorCode = Global.msData.ElementAt(comboBox.SelectedIndex).Ops.ToString();
                imgreference.Source = Global.operatorCode;
                Global.OpsCode = Global.operatorCode;
                comboBox.Text = "";
            }

            // The benchmark rows are fetched for Global.OpsCode, so the picked operator's rows are
            // fetched before the gauges are refilled, as on appearing.
            Global.cdcCall = "maincall";
            // Each fetch is awaited before Global.cdcCall changes, so the second call cannot start
            // under the first call's marker.
            await cdcManager.GetTodoItemsAsync(true);
            Global.cdcCall = "improvementcall";
            await cdcchangeManager.GetTodoItemsAsync(true);
            CallBenchmark();
            comboBox.Text = "";

        }
        
    }
}
