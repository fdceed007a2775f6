// Stand-in for the event-argument types of Syncfusion's SfKanban (Syncfusion.SfKanban.XForms), paid and not served:
// only the members galbero uses.
using System;

namespace Syncfusion.SfKanban.XForms
{
    /// <summary>A card was tapped.</summary>
    public class KanbanTappedEventArgs : EventArgs
    {
        /// <summary>The tapped card's item from ItemsSource.</summary>
        public object Data { get; internal set; }
    }

    /// <summary>A card was picked up.</summary>
    public class KanbanDragStartEventArgs : EventArgs
    {
        public object Data { get; internal set; }

        /// <summary>True: the card stays where it is, a copy is dragged (the drop then moves nothing).</summary>
        public bool KeepItem { get; set; }
    }

    /// <summary>A card is being dragged over a column.</summary>
    public class KanbanDragOverEventArgs : EventArgs
    {
        public object Data { get; internal set; }

        public KanbanColumn TargetColumn { get; internal set; }

        /// <summary>True: the card may not be dropped on TargetColumn.</summary>
        public bool Cancel { get; set; }
    }

    /// <summary>A card was let go. TargetColumn and TargetCategory are null when the drop was refused.</summary>
    public class KanbanDragEndEventArgs : EventArgs
    {
        public object Data { get; internal set; }

        public KanbanColumn SourceColumn { get; internal set; }

        public KanbanColumn TargetColumn { get; internal set; }

        /// <summary>The category the card takes in TargetColumn.</summary>
        public object TargetCategory { get; internal set; }

        /// <summary>True: the card keeps its category.</summary>
        public bool Cancel { get; set; }
    }
}
