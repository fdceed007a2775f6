// Stand-in for Syncfusion's KanbanColumn and its settings types (Syncfusion.SfKanban.XForms), paid and not served:
// only the members galbero uses.
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.SfKanban.XForms
{
    /// <summary>A column of the board; it holds the cards whose Category is one of its Categories.</summary>
    public class KanbanColumn : BindableObject
    {
        string title;
        IList<object> categories;
        bool isExpanded = true;

        public string Title
        {
            get => title;
            set { title = value; OnPropertyChanged(); }
        }

        public IList<object> Categories
        {
            get => categories;
            set { categories = value; OnPropertyChanged(); }
        }

        /// <summary>A collapsed column shows only its title and how many cards it holds.</summary>
        public bool IsExpanded
        {
            get => isExpanded;
            set { isExpanded = value; OnPropertyChanged(); }
        }

        /// <summary>False: its cards cannot be picked up.</summary>
        public bool AllowDrag { get; set; } = true;

        /// <summary>False: no card can be dropped onto it.</summary>
        public bool AllowDrop { get; set; } = true;

        public KanbanErrorBarSettings ErrorbarSettings { get; set; }

        internal bool Holds(object category)
        {
            if (categories == null || category == null)
                return false;
            foreach (var c in categories)
                if (SfKanban.SameCategory(c, category))
                    return true;
            return false;
        }
    }

    /// <summary>Look of the bar under a column header.</summary>
    public class KanbanErrorBarSettings
    {
        public double Height { get; set; }

        public Color Color { get; set; }

        public Color MaxValidationColor { get; set; }

        public Color MinValidationColor { get; set; }
    }

    /// <summary>Look of the place a dragged card would land.</summary>
    public class KanbanPlaceholderStyle
    {
        public Color SelectedBackgroundColor { get; set; }
    }

    /// <summary>The categories a card of <c>category</c> may be moved to.</summary>
    public class KanbanWorkflow
    {
        public KanbanWorkflow(object category, List<object> allowedTransitions)
        {
            Category = category;
            AllowedTransitions = allowedTransitions ?? new List<object>();
        }

        internal object Category { get; }

        internal List<object> AllowedTransitions { get; }
    }
}
