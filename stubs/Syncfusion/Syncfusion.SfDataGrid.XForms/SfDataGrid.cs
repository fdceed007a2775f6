// Stand-in for Syncfusion's SfDataGrid and GridTextColumn (Syncfusion.SfDataGrid.XForms), paid and not served: only the members galbero uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Xamarin.Forms;

namespace Syncfusion.SfDataGrid.XForms
{
    /// <summary>
    /// A table: a header row (row 0) with each column's HeaderText, then one row per item of ItemsSource (rows 1..n),
    /// each cell showing the item's property named by the column's MappingName. Editing a cell writes that property.
    /// </summary>
    public class SfDataGrid : View
    {
        public object ItemsSource { get; set; }
        public ObservableCollection<GridTextColumn> Columns { get; } = new ObservableCollection<GridTextColumn>();

        public bool AutoGenerateColumns { get; set; }
        public bool AllowEditing { get; set; }
        public bool AllowResizingColumn { get; set; }
        public ColumnSizer ColumnSizer { get; set; }
        public NavigationMode NavigationMode { get; set; }
        public SelectionMode SelectionMode { get; set; }
        public TapAction EditTapAction { get; set; }
        public ImeOptions ImeOptions { get; set; }

        public event EventHandler<GridCurrentCellBeginEditEventArgs> CurrentCellBeginEdit;
        public event EventHandler<GridCurrentCellEndEditEventArgs> CurrentCellEndEdit;
        public event EventHandler<ValueChangedEventArgs> ValueChanged;
        public event EventHandler<GridSelectionChangedEventArgs> SelectionChanged;
        public event EventHandler<GridTappedEventArgs> GridTapped;

        private List<object> Rows() =>
            ItemsSource is IEnumerable items && !(ItemsSource is string) ? items.Cast<object>().ToList() : new List<object>();

        /// <summary>
        /// A person edits a cell: "ROW COLUMN VALUE", ROW the data row (1 = first item; row 0 is the header), COLUMN the
        /// column's index (0 = first) or MappingName, VALUE the new text. Raises CurrentCellBeginEdit, writes the value
        /// into the item's property, raises CurrentCellEndEdit with the new value, then ValueChanged.
        /// </summary>
        public void Type(string text)
        {
            var parts = (text ?? "").Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2)
                throw new ArgumentException("expected \"ROW COLUMN VALUE\"");
            var rows = Rows();
            var row = ParseRow(parts[0], rows.Count, allowHeader: false);
            var column = ParseColumn(parts[1]);
            var value = parts.Length > 2 ? parts[2] : "";
            var gridColumn = Columns[column];
            if (!IsEnabled || !AllowEditing || !gridColumn.AllowEditing)
                throw new InvalidOperationException($"column \"{Header(gridColumn)}\" cannot be edited");

            var index = new RowColumnIndex(row, column);
            CurrentCellBeginEdit?.Invoke(this, new GridCurrentCellBeginEditEventArgs(gridColumn, index));

            var item = rows[row - 1];
            object newValue = value;
            var written = false;
            var property = string.IsNullOrEmpty(gridColumn.MappingName) ? null : item.GetType().GetRuntimeProperty(gridColumn.MappingName);
            if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0
                && TryConvert(value, property.PropertyType, out var converted))
            {
                property.SetValue(item, converted);
                newValue = converted;
                written = true;
            }

            CurrentCellEndEdit?.Invoke(this, new GridCurrentCellEndEditEventArgs(newValue));
            if (written)
                ValueChanged?.Invoke(this, new ValueChangedEventArgs());
        }

        /// <summary>A person taps a cell: "ROW COLUMN" as for Type (row 0 is the header). Raises GridTapped.</summary>
        public void Pick(string item)
        {
            var parts = (item ?? "").Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2)
                throw new ArgumentException("expected \"ROW COLUMN\"");
            if (!IsEnabled)
                throw new InvalidOperationException("the grid is disabled");
            var row = ParseRow(parts[0], Rows().Count, allowHeader: true);
            var column = ParseColumn(parts[1]);
            GridTapped?.Invoke(this, new GridTappedEventArgs(new RowColumnIndex(row, column)));
        }

        private static int ParseRow(string text, int count, bool allowHeader)
        {
            var first = allowHeader ? 0 : 1;
            if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var row) || row < first || row > count)
                throw new ArgumentException($"row \"{text}\" is not a row of the grid ({first}..{count})");
            return row;
        }

        private int ParseColumn(string text)
        {
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var column))
            {
                if (column < 0 || column >= Columns.Count)
                    throw new ArgumentException($"column {column} is not a column of the grid (0..{Columns.Count - 1})");
                return column;
            }
            var byName = Columns.ToList().FindIndex(c => string.Equals(c.MappingName, text, StringComparison.OrdinalIgnoreCase));
            if (byName < 0)
                throw new ArgumentException($"no column \"{text}\"");
            return byName;
        }

        private static bool TryConvert(string text, Type type, out object value)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            value = null;
            if (target == typeof(string) || target == typeof(object))
            {
                value = text;
                return true;
            }
            if (string.IsNullOrEmpty(text))
                return target != type; // an empty cell clears a nullable property
            try
            {
                value = target.GetTypeInfo().IsEnum ? Enum.Parse(target, text, true) : Convert.ChangeType(text, target, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
            {
                return false;
            }
        }

        private static string Header(GridTextColumn column) => column.HeaderText ?? column.MappingName ?? "";

        private static string Cell(object item, GridTextColumn column)
        {
            if (item == null || string.IsNullOrEmpty(column.MappingName))
                return "";
            var property = item.GetType().GetRuntimeProperty(column.MappingName);
            var value = property == null || property.GetIndexParameters().Length > 0 ? null : property.GetValue(item);
            return value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : value?.ToString() ?? "";
        }

        /// <summary>The header row, then each data row with its number (the ROW of Type and Pick).</summary>
        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("#: ").Append(string.Join(" | ", Columns.Select(Header)));
            var rows = Rows();
            for (var i = 0; i < rows.Count; i++)
                text.Append('\n').Append(i + 1).Append(": ").Append(string.Join(" | ", Columns.Select(c => Cell(rows[i], c))));
            return text.ToString();
        }
    }

    /// <summary>A column of text cells showing the items' MappingName property.</summary>
    public class GridTextColumn
    {
        public string MappingName { get; set; }
        public string HeaderText { get; set; }
        public bool AllowEditing { get; set; } = true;
    }

    /// <summary>A cell's place: RowIndex counts the header as row 0; ColumnIndex counts from 0.</summary>
    public struct RowColumnIndex
    {
        public RowColumnIndex(int rowIndex, int columnIndex)
        {
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }

        public int RowIndex { get; }
        public int ColumnIndex { get; }
    }

    /// <summary>Event data of SfDataGrid.CurrentCellBeginEdit.</summary>
    public class GridCurrentCellBeginEditEventArgs : EventArgs
    {
        public GridCurrentCellBeginEditEventArgs(GridTextColumn column, RowColumnIndex rowColumnIndex)
        {
            Column = column;
            RowColumnIndex = rowColumnIndex;
        }

        public GridTextColumn Column { get; }
        public RowColumnIndex RowColumnIndex { get; }
    }

    /// <summary>Event data of SfDataGrid.CurrentCellEndEdit.</summary>
    public class GridCurrentCellEndEditEventArgs : EventArgs
    {
        public GridCurrentCellEndEditEventArgs(object newValue) { NewValue = newValue; }

        /// <summary>The edited cell's value (the typed text where it could not be stored in the property).</summary>
        public object NewValue { get; }
    }

    /// <summary>Event data of SfDataGrid.ValueChanged.</summary>
    public class ValueChangedEventArgs : EventArgs
    {
    }

    /// <summary>Event data of SfDataGrid.SelectionChanged.</summary>
    public class GridSelectionChangedEventArgs : EventArgs
    {
    }

    /// <summary>Event data of SfDataGrid.GridTapped.</summary>
    public class GridTappedEventArgs : EventArgs
    {
        public GridTappedEventArgs(RowColumnIndex rowColumnIndex) { RowColumnIndex = rowColumnIndex; }

        public RowColumnIndex RowColumnIndex { get; }
    }

    /// <summary>How the columns share the grid's width.</summary>
    public enum ColumnSizer
    {
        Star,
    }

    /// <summary>What the keyboard moves through.</summary>
    public enum NavigationMode
    {
        Cell,
    }

    /// <summary>What a tap selects.</summary>
    public enum SelectionMode
    {
        None,
    }

    /// <summary>Which tap starts editing a cell.</summary>
    public enum TapAction
    {
        OnTap,
        OnDoubleTap,
    }

    /// <summary>The action key of the editing keyboard.</summary>
    public enum ImeOptions
    {
        Done,
    }
}
