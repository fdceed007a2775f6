/*
 * Builds the chart data for a doughnut view, starting from eight built-in sample rows and default
 * values in Global.selectedimage and Global.selectedname. When Global.projectloadData is set, the
 * samples are discarded and replaced row by row from it, and the first row supplies the selected
 * image and name.
 */
using System.Collections.ObjectModel;
using System.Linq;
using galbero.Models;
using Syncfusion.SfSunburstChart.XForms;

namespace galbero.Circle
{
    public class MultipleCircleViewModel
    {
        public ObservableCollection<MultipleCircleModel> DoughnutSeriesData { get; set; }
        public MultipleCircleViewModel()
        {
            DoughnutSeriesData = new ObservableCollection<MultipleCircleModel>
            {

                new MultipleCircleModel("MOAI","calvalin", "Pre Sales", 62.7, "apresales"),
                new MultipleCircleModel("MOAI","calvalin", "Transition", 89.5, "atransition"),
                new MultipleCircleModel("MOAI","calvalin", "Transformation", 65.2, "atransformation"),
                new MultipleCircleModel("MOAI","calvalin", "Automation", 68.6, "aautomation"),
                new MultipleCircleModel("MOAI","calvalin", "Localization", 51.6, "alocalization"),
                new MultipleCircleModel("MOAI","calvalin", "SDE 3.0", 45.6, "asde30"),
                new MultipleCircleModel("MOAI","calvalin", "Improvement", 45.6, "aimprovement"),
                new MultipleCircleModel("MOAI","calvalin", "Sattelite NOC", 20.6, "asatnoc"),
            };
            // The defaults are written before the loaded data is checked, so they stay in place
            // when projectloadData is null or empty.
            Global.selectedimage = "calvalin";
            Global.selectedname = "MOAI";
            if (Global.projectloadData != null)
            {
                DoughnutSeriesData.Clear();
                // If projectloadData is empty, ElementAt(0) throws and the empty catch swallows
                // it, leaving the collection empty and the defaults unchanged. If a later row
                // throws, the rows added before it stay.
                try
                {
                    Global.selectedimage = Global.projectloadData.ElementAt(0).Nimage;
                    Global.selectedname = Global.projectloadData.ElementAt(0).Uname;
                    for (int i = 0; i < Global.projectloadData.Count; i++)
                    {
                        // Each loaded record maps to the constructor in the order Uname, Nimage,
                        // Item, Pnvalue, Pimage.
                        DoughnutSeriesData.Add(new MultipleCircleModel(Global.projectloadData.ElementAt(i).Uname, Global.projectloadData.ElementAt(i).Nimage, Global.projectloadData.ElementAt(i).Item, Global.projectloadData.ElementAt(i).Pnvalue, Global.projectloadData.ElementAt(i).Pimage));
                    }
                }
                catch { }
            }
        }
    }
}
