/*
 * Copies the global NOC summary into a flat list shaped for a sunburst chart, one row per summary
 * entry, all under one fixed root name. The view model makes this copy once, in its constructor.
 */
using galbero.Models;
using System.Linq;
using System.Collections.ObjectModel;

namespace galbero.Dashboard
{
    public class nocSunburstModel
    {
        public nocSunburstModel()
        {

        }
        public string Operatorname { get; set; }
        public string Topic { get; set; }
        public string Subtopic { get; set; }
        public double Valuename { get; set; }
    }
    public class nocSunburstViewModel
    {
        public nocSunburstViewModel()
        {
            DataSource = new ObservableCollection<nocSunburstModel>();
            DataSource.Clear();
            // Each entry maps Item to Topic, Subitem to Subtopic and Sunburst to the value, so
            // three summary entries give three rows.
            for (int i = 0; i < Global.NOCDataSummary.Count; i++)
                DataSource.Add(new nocSunburstModel
                {
                    Operatorname = "Northwind NOC",
                    Topic = Global.NOCDataSummary.ElementAt(i).Item,
                    Subtopic = Global.NOCDataSummary.ElementAt(i).Subitem,
                    Valuename = Global.NOCDataSummary.ElementAt(i).Sunburst,
                });
        }

        /// <summary>
        /// Holds the summary as it was at construction, so later changes to Global.NOCDataSummary
        /// need a new view model.
        /// </summary>
        public ObservableCollection<nocSunburstModel> DataSource { get; set; }
    }
}
