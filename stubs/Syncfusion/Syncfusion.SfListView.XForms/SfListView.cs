// Stand-in for Syncfusion's SfListView (Syncfusion.SfListView.XForms), paid and not served: only the members galbero
// uses. Lists the items of ItemsSource, grouped by DataSource.GroupDescriptors, each shown by the text its ItemTemplate
// would display; the text screen taps an item or a group header with Pick. No drawing, no scrolling.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum SelectionMode
    {
        Single,
        Multiple,
    }

    public enum AutoFitMode
    {
        None,
        DynamicHeight,
    }

    public enum DragStartMode
    {
        None,
        OnHold,
    }

    /// <summary>Lays the items out in SpanCount columns.</summary>
    public class GridLayout
    {
        public int SpanCount { get; set; } = 1;
    }

    public class ItemTappedEventArgs : EventArgs
    {
        /// <summary>The tapped item from ItemsSource.</summary>
        public object ItemData { get; internal set; }
    }

    public class GroupExpandCollapseChangedEventArgs : EventArgs
    {
    }

    // A Grid rather than a plain View: galbero's XAML sets Grid.ColumnSpacing on it (AgileSCRUM/SCRUMKanban.xaml:85,
    // MellaFen/Playbook.xaml:207), which Xamarin.Forms applies through Grid's own ColumnSpacing setter and so fails on
    // any element that is not a Grid. It never holds children: the items are shown by ToString.
    public class SfListView : Grid
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView));

        readonly HashSet<string> collapsed = new HashSet<string>();
        readonly List<object> selected = new List<object>();

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate { get; set; }

        public DataTemplate GroupHeaderTemplate { get; set; }

        public Syncfusion.DataSource.DataSource DataSource { get; set; } = new Syncfusion.DataSource.DataSource();

        public GridLayout LayoutManager { get; set; }

        public bool AllowGroupExpandCollapse { get; set; }

        public bool AllowKeyboardNavigation { get; set; }

        public bool IsStickyGroupHeader { get; set; }

        public AutoFitMode AutoFitMode { get; set; }

        public SelectionMode SelectionMode { get; set; } = SelectionMode.Single;

        public DragStartMode DragStartMode { get; set; }

        public double ItemSize { get; set; }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        /// <summary>A person collapsed a group by tapping its header.</summary>
        public event EventHandler<GroupExpandCollapseChangedEventArgs> GroupCollapsed;

        /// <summary>Collapses every group there is now.</summary>
        public void CollapseAll()
        {
            foreach (var group in Groups())
                collapsed.Add(group.Key);
        }

        /// <summary>
        /// Tap an item shown as <paramref name="item"/>: raises ItemTapped and selects it. Tapping a group header (its key)
        /// collapses or expands the group when AllowGroupExpandCollapse.
        /// </summary>
        public void Pick(string item)
        {
            var wanted = item?.Trim() ?? "";
            var groups = Groups();
            if (Grouped)
            {
                var group = groups.FirstOrDefault(g => Same(g.Key, wanted));
                if (group != null)
                {
                    if (!AllowGroupExpandCollapse)
                        return;
                    if (collapsed.Remove(group.Key))
                        return;
                    collapsed.Add(group.Key);
                    GroupCollapsed?.Invoke(this, new GroupExpandCollapseChangedEventArgs());
                    return;
                }
            }

            foreach (var group in groups.Where(g => !collapsed.Contains(g.Key)))
            {
                foreach (var data in group.Items)
                {
                    var texts = Texts(data);
                    if (!Same(string.Join(" ", texts), wanted) && !texts.Any(t => Same(t, wanted)) && !Same(data.ToString(), wanted))
                        continue;
                    if (SelectionMode == SelectionMode.Multiple && selected.Contains(data))
                        selected.Remove(data);
                    else
                    {
                        if (SelectionMode == SelectionMode.Single)
                            selected.Clear();
                        selected.Add(data);
                    }
                    ItemTapped?.Invoke(this, new ItemTappedEventArgs { ItemData = data });
                    return;
                }
            }
            throw new ArgumentException($"no item '{item}' shown in the list");
        }

        /// <summary>The items as a person sees them, one a line, under their group headers.</summary>
        public override string ToString()
        {
            var text = new StringBuilder();
            foreach (var group in Groups())
            {
                if (Grouped)
                {
                    Line(text, "[" + group.Key + "]");
                    if (collapsed.Contains(group.Key))
                    {
                        text.Append($" (collapsed, {group.Items.Count} item{(group.Items.Count == 1 ? "" : "s")})");
                        continue;
                    }
                }
                foreach (var data in group.Items)
                    Line(text, (Grouped ? "  " : "") + "- " + string.Join(" ", Texts(data)) + (selected.Contains(data) ? "  (selected)" : ""));
            }
            return text.Length == 0 ? "(empty list)" : text.ToString();
        }

        // ---- internals ----

        sealed class Group
        {
            public string Key;
            public readonly List<object> Items = new List<object>();
        }

        bool Grouped => DataSource?.GroupDescriptors.FirstOrDefault(d => !string.IsNullOrEmpty(d.PropertyName)) != null;

        // One level of grouping, by the first descriptor; groups in the order their first item comes.
        List<Group> Groups()
        {
            var items = ItemsSource?.Cast<object>().Where(i => i != null).ToList() ?? new List<object>();
            var groups = new List<Group>();
            var descriptor = DataSource?.GroupDescriptors.FirstOrDefault(d => !string.IsNullOrEmpty(d.PropertyName));
            if (descriptor == null)
            {
                var all = new Group { Key = "" };
                all.Items.AddRange(items);
                groups.Add(all);
                return groups;
            }
            foreach (var data in items)
            {
                var property = data.GetType().GetRuntimeProperties()
                    .FirstOrDefault(p => p.Name == descriptor.PropertyName && p.GetIndexParameters().Length == 0);
                var key = property?.GetValue(data)?.ToString() ?? "";
                var group = groups.FirstOrDefault(g => g.Key == key);
                if (group == null)
                    groups.Add(group = new Group { Key = key });
                group.Items.Add(data);
            }
            return groups;
        }

        // The texts the item's template shows (its visible labels), or the item's own text.
        List<string> Texts(object data)
        {
            var texts = new List<string>();
            try
            {
                var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(data, this) : ItemTemplate;
                var content = template?.CreateContent();
                var view = content as View ?? (content as ViewCell)?.View;
                if (view != null)
                {
                    view.BindingContext = data;
                    Collect(view, texts);
                }
            }
            catch (Exception)
            {
                texts.Clear();
            }
            if (texts.Count == 0)
                texts.Add(data.ToString());
            return texts;
        }

        static void Collect(Element element, List<string> texts)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            if (element is Label label && !string.IsNullOrWhiteSpace(label.Text))
                texts.Add(label.Text.Trim());
            foreach (var child in ((IElementController)element).LogicalChildren)
                Collect(child, texts);
        }

        static bool Same(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

        static void Line(StringBuilder text, string line)
        {
            if (text.Length > 0)
                text.Append('\n');
            text.Append(line);
        }
    }
}
