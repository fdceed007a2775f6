// Stand-in for Syncfusion's DataSource and GroupDescriptor (Syncfusion.DataSource.Portable), paid and not served: only
// the members galbero uses. Holds how an SfListView groups its items: by the value of each GroupDescriptor's property.
using System.Collections.ObjectModel;

namespace Syncfusion.DataSource
{
    public class DataSource
    {
        /// <summary>The grouping, outermost first. Filled from XAML; never null.</summary>
        public ObservableCollection<GroupDescriptor> GroupDescriptors { get; } = new ObservableCollection<GroupDescriptor>();
    }

    public class GroupDescriptor
    {
        /// <summary>Name of the item property whose value is the group key.</summary>
        public string PropertyName { get; set; }
    }
}
