// Stand-in for Syncfusion's SfKanban (Syncfusion.SfKanban.XForms), paid and not served: only the members galbero uses.
// The board groups the cards of ItemsSource into its columns (a card goes to the column whose Categories hold its
// Category) and lets the text screen tap a card (Pick) and drag one (Drag). Taps on the board itself go to its
// Xamarin.Forms gesture recognizers, which the screen fires. No drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Text;
using Xamarin.Forms;

namespace Syncfusion.SfKanban.XForms
{
    public class SfKanban : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfKanban));

        // Columns made from the cards' categories when AutoGenerateColumns is on and Columns is empty,
        // kept per category so a column's state (IsExpanded) survives a refresh.
        readonly Dictionary<string, KanbanColumn> generated = new Dictionary<string, KanbanColumn>();

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>The columns, in order. Filled from XAML or code; never null.</summary>
        public ObservableCollection<KanbanColumn> Columns { get; } = new ObservableCollection<KanbanColumn>();

        /// <summary>With no Columns, one column per distinct card category is shown.</summary>
        public bool AutoGenerateColumns { get; set; }

        public DataTemplate CardTemplate { get; set; }

        public DataTemplate HeaderTemplate { get; set; }

        public KanbanPlaceholderStyle PlaceholderStyle { get; set; }

        /// <summary>Which categories a card of a given category may be dropped on; a category with no workflow may go anywhere.</summary>
        public IList<KanbanWorkflow> Workflows { get; set; }

        public event EventHandler<KanbanTappedEventArgs> ItemTapped;

        public event EventHandler<KanbanDragStartEventArgs> DragStart;

        public event EventHandler<KanbanDragOverEventArgs> DragOver;

        public event EventHandler<KanbanDragEndEventArgs> DragEnd;

        // ---- what the text screen drives ----

        /// <summary>Tap the card titled <paramref name="item"/> (in an expanded column): raises ItemTapped with its data.</summary>
        public void Pick(string item)
        {
            var card = FindCard(item, out var column);
            if (!column.IsExpanded)
                throw new InvalidOperationException($"card '{item}' is in the collapsed column '{column.Title}'");
            ItemTapped?.Invoke(this, new KanbanTappedEventArgs { Data = card });
        }

        /// <summary>
        /// Drag the card titled <paramref name="card"/> onto the column titled <paramref name="column"/>:
        /// DragStart, DragOver, DragEnd; unless a handler cancels, or the column or the workflows refuse it,
        /// the card takes the target column's category.
        /// </summary>
        public void Drag(string card, string column)
        {
            var data = FindCard(card, out var source);
            var target = FindColumn(column);
            if (!source.AllowDrag)
                throw new InvalidOperationException($"the column '{source.Title}' does not allow dragging");

            var start = new KanbanDragStartEventArgs { Data = data };
            DragStart?.Invoke(this, start);

            var over = new KanbanDragOverEventArgs { Data = data, TargetColumn = target };
            DragOver?.Invoke(this, over);

            var current = GetCategory(data);
            object category = null;
            var accepted = !over.Cancel && target.AllowDrop;
            if (accepted)
            {
                if (target.Holds(current))
                    category = current;
                else if (target.Categories != null)
                    category = target.Categories.FirstOrDefault(c => WorkflowAllows(current, c));
                // A column with categories none of which the workflow allows refuses the drop.
                if (category == null && target.Categories != null && target.Categories.Count > 0)
                    accepted = false;
            }

            var end = new KanbanDragEndEventArgs
            {
                Data = data,
                SourceColumn = source,
                TargetColumn = accepted ? target : null,
                TargetCategory = accepted ? category : null,
            };
            DragEnd?.Invoke(this, end);

            if (accepted && category != null && !end.Cancel && !start.KeepItem)
                SetCategory(data, category);
        }

        /// <summary>Each column's title and the titles of its cards, one column a line.</summary>
        public override string ToString()
        {
            var columns = VisibleColumns();
            if (columns.Count == 0)
                return "(kanban: no columns)";
            var cards = Cards().ToList();
            var text = new StringBuilder();
            foreach (var column in columns)
            {
                var inColumn = cards.Where(c => column.Holds(GetCategory(c))).Select(GetTitle).ToList();
                if (text.Length > 0)
                    text.Append('\n');
                text.Append(column.Title);
                if (!column.IsExpanded)
                    text.Append($" (collapsed, {inColumn.Count} card{(inColumn.Count == 1 ? "" : "s")})");
                else
                    text.Append(": ").Append(inColumn.Count == 0 ? "(no cards)" : string.Join(" | ", inColumn));
            }
            return text.ToString();
        }

        // ---- internals ----

        internal static bool SameCategory(object a, object b)
        {
            if (a == null || b == null)
                return false;
            return Equals(a, b) || string.Equals(a.ToString(), b.ToString(), StringComparison.Ordinal);
        }

        bool WorkflowAllows(object from, object to)
        {
            var flow = Workflows?.FirstOrDefault(w => SameCategory(w.Category, from));
            return flow == null || flow.AllowedTransitions.Any(t => SameCategory(t, to));
        }

        IEnumerable<object> Cards() => ItemsSource?.Cast<object>().Where(c => c != null) ?? Enumerable.Empty<object>();

        List<KanbanColumn> VisibleColumns()
        {
            if (Columns.Count > 0 || !AutoGenerateColumns)
                return Columns.ToList();
            var list = new List<KanbanColumn>();
            foreach (var category in Cards().Select(GetCategory).Where(c => c != null))
            {
                var key = category.ToString();
                if (!generated.TryGetValue(key, out var column))
                    generated[key] = column = new KanbanColumn { Title = key, Categories = new List<object> { category } };
                if (!list.Contains(column))
                    list.Add(column);
            }
            return list;
        }

        object FindCard(string title, out KanbanColumn column)
        {
            var columns = VisibleColumns();
            foreach (var card in Cards())
            {
                if (!string.Equals(GetTitle(card)?.Trim(), title?.Trim(), StringComparison.OrdinalIgnoreCase))
                    continue;
                column = columns.FirstOrDefault(c => c.Holds(GetCategory(card)));
                if (column != null)
                    return card;
            }
            throw new ArgumentException($"no card titled '{title}' on the board");
        }

        KanbanColumn FindColumn(string title)
        {
            return VisibleColumns().FirstOrDefault(c => string.Equals(c.Title?.Trim(), title?.Trim(), StringComparison.OrdinalIgnoreCase))
                ?? throw new ArgumentException($"no column titled '{title}' on the board");
        }

        static string GetTitle(object card)
        {
            if (card is KanbanModel model)
                return model.Title;
            return Property(card, "Title")?.GetValue(card)?.ToString() ?? card.ToString();
        }

        static object GetCategory(object card)
        {
            if (card is KanbanModel model)
                return model.Category;
            return Property(card, "Category")?.GetValue(card);
        }

        static void SetCategory(object card, object category)
        {
            if (card is KanbanModel model)
                model.Category = category;
            else
            {
                var property = Property(card, "Category");
                if (property != null && property.CanWrite && property.PropertyType.IsInstanceOfType(category))
                    property.SetValue(card, category);
            }
        }

        static PropertyInfo Property(object item, string name) =>
            item.GetType().GetRuntimeProperties().FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);
    }
}
