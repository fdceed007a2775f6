using galbero.Models;
using System.Collections.ObjectModel;
using System.Linq;

namespace galbero.Dashboard
{
    /// <summary>
    /// The rows of Global.SpecialVer whose Area is the current Global.transformationSelection, as
    /// the sunburst's data. Before the first load (or with no selection) the chart is empty.
    /// </summary>
    public class SunburstViewModel
    {
        public SunburstViewModel()
        {
            DataSource = new ObservableCollection<tbloaspecialver>();
            if (Global.SpecialVer == null || Global.transformationSelection == null)
                return;
            foreach (var item in Global.SpecialVer.Where(s => s.Area != null && s.Area.ToLower() == Global.transformationSelection.ToLower()))
                DataSource.Add(item);
        }

        public ObservableCollection<tbloaspecialver> DataSource { get; set; }
    }
}
