// Stand-in for Syncfusion's KanbanModel (Syncfusion.SfKanban.XForms), paid and not served: only the members galbero uses.
// A card of the board: SfKanban puts it in the column whose Categories hold its Category.
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Syncfusion.SfKanban.XForms
{
    public class KanbanModel : INotifyPropertyChanged
    {
        double id;
        string title;
        string imageUrl;
        object category;
        string description;
        object colorKey;
        string[] tags;

        public event PropertyChangedEventHandler PropertyChanged;

        public double ID { get => id; set => Set(ref id, value); }

        public string Title { get => title; set => Set(ref title, value); }

        public string ImageURL { get => imageUrl; set => Set(ref imageUrl, value); }

        public object Category { get => category; set => Set(ref category, value); }

        public string Description { get => description; set => Set(ref description, value); }

        public object ColorKey { get => colorKey; set => Set(ref colorKey, value); }

        public string[] Tags { get => tags; set => Set(ref tags, value); }

        void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            if (Equals(field, value))
                return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
