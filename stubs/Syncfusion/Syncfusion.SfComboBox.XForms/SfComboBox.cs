// Stand-in for Syncfusion's SfComboBox (Syncfusion.SfComboBox.XForms), paid and not served: only the members galbero
// uses. A text box with a drop-down of ComboBoxSource (or DataSource) items; the text screen picks an item with Pick
// and, in editable mode, types with Type. Both raise SelectionChanged when the selection changes. No drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;

namespace Syncfusion.XForms.ComboBox
{
    public class SfComboBox : View
    {
        const int ShownChoices = 30;

        string text;
        int selectedIndex = -1;
        object selectedValue;
        bool typed;

        /// <summary>The strings to choose from.</summary>
        public IList<string> ComboBoxSource { get; set; }

        /// <summary>Objects to choose from (shown by their text) when ComboBoxSource is not set.</summary>
        public IEnumerable DataSource { get; set; }

        /// <summary>The text in the box: the chosen item, or what was typed.</summary>
        public string Text
        {
            get => text;
            set
            {
                if (text == value)
                    return;
                text = value;
                typed = false;
                OnPropertyChanged();
            }
        }

        /// <summary>Index of the chosen item, -1 when none.</summary>
        public int SelectedIndex => selectedIndex;

        /// <summary>The chosen item, null when none.</summary>
        public object SelectedValue => selectedValue;

        public Color TextColor { get; set; }

        public double TextSize { get; set; }

        /// <summary>Shown in the drop-down when the typed text matches no item.</summary>
        public string NoResultsFoundText { get; set; }

        public bool ShowDropDownHeaderView { get; set; }

        public double MaximumDropDownHeight { get; set; }

        /// <summary>True: a person can type in the box.</summary>
        public bool IsEditableMode { get; set; }

        /// <summary>True: typing narrows the drop-down to the matching items.</summary>
        public bool AllowFiltering { get; set; }

        public bool ShowSuggestionsOnFocus { get; set; }

        public event EventHandler SelectionChanged;

        /// <summary>Choose <paramref name="item"/> from the drop-down.</summary>
        public void Pick(string item)
        {
            var items = Items();
            var index = items.FindIndex(i => Same(Display(i), item));
            if (index < 0)
                throw new ArgumentException($"'{item}' is not among the combo box's {items.Count} item(s)");
            Select(index, items[index]);
        }

        /// <summary>Type <paramref name="text"/> into the box (editable mode only); an exact match selects that item, anything else clears the selection.</summary>
        public void Type(string text)
        {
            if (!IsEditableMode)
                throw new InvalidOperationException("the combo box is not editable");
            var items = Items();
            var index = items.FindIndex(i => Same(Display(i), text));
            if (index >= 0)
            {
                Select(index, items[index]);
                return;
            }
            Text = text;
            typed = true;
            if (selectedIndex != -1)
            {
                selectedIndex = -1;
                selectedValue = null;
                OnPropertyChanged(nameof(SelectedIndex));
                OnPropertyChanged(nameof(SelectedValue));
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The box's text, then the drop-down's items (narrowed to what was typed, when filtering).</summary>
        public override string ToString()
        {
            var items = Items();
            var shown = items;
            if (typed && AllowFiltering && !string.IsNullOrEmpty(text))
                shown = items.Where(i => (Display(i) ?? "").StartsWith(text, StringComparison.OrdinalIgnoreCase)).ToList();

            var result = new StringBuilder("[" + (text ?? "") + " v]");
            if (typed && shown.Count == 0)
                return result.Append(" (").Append(NoResultsFoundText ?? "no results").Append(')').ToString();
            result.Append(" choices: ");
            result.Append(shown.Count == 0 ? "(none)" : string.Join(" | ", shown.Take(ShownChoices).Select(Display)));
            if (shown.Count > ShownChoices)
                result.Append($" | ... ({shown.Count - ShownChoices} more)");
            return result.ToString();
        }

        void Select(int index, object value)
        {
            Text = Display(value);
            var changed = index != selectedIndex || !Equals(value, selectedValue);
            selectedIndex = index;
            selectedValue = value;
            if (!changed)
                return;
            OnPropertyChanged(nameof(SelectedIndex));
            OnPropertyChanged(nameof(SelectedValue));
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        List<object> Items()
        {
            if (ComboBoxSource != null)
                return ComboBoxSource.Cast<object>().ToList();
            return DataSource?.Cast<object>().ToList() ?? new List<object>();
        }

        static string Display(object item) => item?.ToString();

        static bool Same(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);
    }
}
