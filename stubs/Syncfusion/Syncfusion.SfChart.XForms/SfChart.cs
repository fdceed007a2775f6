// Stand-in for Syncfusion's SfChart and its title, legend and axes (Syncfusion.SfChart.XForms), paid and not served: only the members galbero uses.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    /// <summary>A chart: a title and series of points taken from their ItemsSource. Series take the chart's BindingContext.</summary>
    [ContentProperty(nameof(Series))]
    public class SfChart : View
    {
        public SfChart()
        {
            Series.CollectionChanged += OnSeriesChanged;
        }

        public ObservableCollection<ChartSeries> Series { get; } = new ObservableCollection<ChartSeries>();

        public ChartTitle Title { get; set; } = new ChartTitle();
        public ChartLegend Legend { get; set; }
        public ChartAxis PrimaryAxis { get; set; }
        public ChartAxis SecondaryAxis { get; set; }

        private void OnSeriesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems == null)
                return;
            foreach (ChartSeries series in e.NewItems)
            {
                series.Chart = this;
                SetInheritedBindingContext(series, BindingContext);
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(Width) || propertyName == nameof(Height)
                || propertyName == nameof(WidthRequest) || propertyName == nameof(HeightRequest))
                foreach (var series in Series.OfType<DoughnutSeries>())
                    series.SizeChanged();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var series in Series)
                SetInheritedBindingContext(series, BindingContext);
        }

        /// <summary>The title, then one line per series with its points x=y.</summary>
        public override string ToString()
        {
            var lines = Series.Select(s => s.ToString()).ToList();
            if (!string.IsNullOrEmpty(Title?.Text))
                lines.Insert(0, Title.Text);
            return string.Join("\n", lines);
        }
    }

    /// <summary>The text over a chart.</summary>
    public class ChartTitle
    {
        public string Text { get; set; }
        public double FontSize { get; set; }
        public Color TextColor { get; set; }
        public Color BackgroundColor { get; set; }
    }

    /// <summary>The legend of a chart; ItemTemplate draws each legend item.</summary>
    public class ChartLegend
    {
        public ChartLegendOverflowMode OverflowMode { get; set; }
        public LegendPlacement DockPosition { get; set; }
        public DataTemplate ItemTemplate { get; set; }
    }

    /// <summary>What the legend does with items that do not fit on one line.</summary>
    public enum ChartLegendOverflowMode
    {
        Wrap,
    }

    /// <summary>Side of the chart where the legend sits.</summary>
    public enum LegendPlacement
    {
        Bottom,
    }

    /// <summary>An axis of a chart.</summary>
    public abstract class ChartAxis
    {
        public bool IsVisible { get; set; } = true;
    }

    /// <summary>An axis of categories: the x values as they come.</summary>
    public class CategoryAxis : ChartAxis
    {
    }

    /// <summary>A numeric axis; unset limits follow the data.</summary>
    public class NumericalAxis : ChartAxis
    {
        public double? Minimum { get; set; }
        public double? Maximum { get; set; }
        public double? Interval { get; set; }
    }
}
