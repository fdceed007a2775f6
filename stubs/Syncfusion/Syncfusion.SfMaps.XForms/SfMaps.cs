// Stand-in for Syncfusion's SfMaps, its shape-file layers and their settings (Syncfusion.SfMaps.XForms), paid and not served: only the members galbero uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;

namespace Syncfusion.SfMaps.XForms
{
    /// <summary>
    /// A map of layers. Each layer's shapes come from its shape file (not read here); what shows is its data: one
    /// shape per item of ItemsSource, coloured by the shape settings' mappings, and bubbles where BubbleMarkerSettings
    /// asks for them. Layers take the map's BindingContext.
    /// </summary>
    public class SfMaps : View
    {
        public SfMaps()
        {
            Layers.CollectionChanged += OnLayersChanged;
        }

        public ObservableCollection<ShapeFileLayer> Layers { get; } = new ObservableCollection<ShapeFileLayer>();
        public MapNavigationBar NavigationBar { get; set; }
        public bool EnablePanning { get; set; }
        public bool EnableZooming { get; set; }
        public double MinZoom { get; set; }
        public double MaxZoom { get; set; }
        public double ZoomLevel { get; set; } = 1;

        private void OnLayersChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (ShapeFileLayer layer in e.NewItems)
                    layer.InheritBindingContext(BindingContext);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var layer in Layers)
                layer.InheritBindingContext(BindingContext);
        }

        /// <summary>"map, zoom Z", then each layer and its shapes.</summary>
        public override string ToString() =>
            string.Join("\n", new[] { $"map, zoom {ZoomLevel.ToString(CultureInfo.InvariantCulture)}" }.Concat(Layers.Select(l => l.ToString())));
    }

    /// <summary>A layer of shapes read from a shape file (Uri), joined to the items of ItemsSource.</summary>
    public class ShapeFileLayer : BindableObject
    {
        public static readonly BindableProperty ShapesSourceProperty = BindableProperty.Create(
            nameof(ShapesSource), typeof(object), typeof(ShapeFileLayer), null);

        public object ShapesSource
        {
            get => GetValue(ShapesSourceProperty);
            set => SetValue(ShapesSourceProperty, value);
        }

        private ShapeSetting shapeSettings;

        /// <summary>The shape file.</summary>
        public string Uri { get; set; }
        public object ItemsSource { get; set; }
        /// <summary>Property of an item that names its shape.</summary>
        public string ShapeIDPath { get; set; }
        /// <summary>Field of the shape file that names a shape.</summary>
        public string ShapeIDTableField { get; set; }
        public bool ShowMapItems { get; set; }
        public bool EnableSelection { get; set; }
        public bool EnableDemarcation { get; set; }
        public bool IsActive { get; set; }
        public bool EnableTooltip { get; set; }

        public ShapeSetting ShapeSettings
        {
            get => shapeSettings;
            set
            {
                shapeSettings = value;
                if (value != null)
                    SetInheritedBindingContext(value, BindingContext);
            }
        }

        public MapBubbleSetting BubbleSettings { get; set; }
        public DataLabelSetting DataLabelSettings { get; set; }
        public TooltipSetting TooltipSettings { get; set; }
        public BubbleMarkerSetting BubbleMarkerSettings { get; set; }

        internal void InheritBindingContext(object context)
        {
            SetInheritedBindingContext(this, context);
            if (shapeSettings != null)
                SetInheritedBindingContext(shapeSettings, context);
        }

        /// <summary>The shape file, then one line per item: its shape's id, value and colour, and its bubble.</summary>
        public override string ToString()
        {
            var lines = new List<string> { "layer " + (Uri ?? "") };
            if (!(ItemsSource is IEnumerable items) || ItemsSource is string)
                return lines[0];
            foreach (var item in items)
            {
                var parts = new List<string>();
                var id = Maps.Text(Maps.Read(item, ShapeIDPath));
                if (id.Length > 0)
                    parts.Add(id);
                if (shapeSettings != null)
                {
                    var value = Maps.Text(Maps.Read(item, shapeSettings.ShapeValuePath));
                    if (value.Length > 0)
                        parts.Add(value);
                    var colour = Maps.Colour(shapeSettings.ColorMappings, Maps.Read(item, shapeSettings.ShapeColorValuePath));
                    if (colour != null)
                        parts.Add(colour);
                }
                if (BubbleMarkerSettings != null && BubbleMarkerSettings.ShowBubbles)
                {
                    var colour = Maps.Colour(BubbleMarkerSettings.ColorMappings, Maps.Read(item, BubbleMarkerSettings.ColorValuePath));
                    parts.Add("bubble " + Maps.Text(Maps.Read(item, BubbleMarkerSettings.ValuePath)) + (colour != null ? " " + colour : ""));
                }
                lines.Add("  " + string.Join(", ", parts));
            }
            return string.Join("\n", lines);
        }
    }

    /// <summary>How the shapes of a layer are filled: ShapeFill, or the colour whose mapping matches the item's ShapeColorValuePath value.</summary>
    public class ShapeSetting : BindableObject
    {
        public Color ShapeFill { get; set; }
        public string ShapeColorValuePath { get; set; }
        public string ShapeValuePath { get; set; }
        public ObservableCollection<EqualColorMapping> ColorMappings { get; } = new ObservableCollection<EqualColorMapping>();
    }

    /// <summary>Shape settings as galbero's map page declares them in XAML.</summary>
    public class MapShapeSetting : ShapeSetting
    {
        public static readonly BindableProperty PointColorMappingProperty = BindableProperty.Create(
            nameof(PointColorMapping), typeof(object), typeof(MapShapeSetting), null);

        public object PointColorMapping
        {
            get => GetValue(PointColorMappingProperty);
            set => SetValue(PointColorMappingProperty, value);
        }

        public string BubbleSizeField { get; set; }
        public string ColorField { get; set; }
        public Color StrokeColor { get; set; }
        public LabelSettings LabelSettings { get; set; }
    }

    /// <summary>The zoom range in which shape labels show, and their style.</summary>
    public class LabelSettings
    {
        public double LabelMaximumZoom { get; set; }
        public double LabelMinimumZoom { get; set; }
        public MapLabelStyle LabelStyle { get; set; }
    }

    /// <summary>Look of shape labels.</summary>
    public class MapLabelStyle
    {
        public bool ShowShadow { get; set; }
        public double Size { get; set; }
    }

    /// <summary>The tooltip of a layer's bubbles.</summary>
    public class MapBubbleSetting
    {
        public DataTemplate ToolTipTemplate { get; set; }
    }

    /// <summary>The zoom and reset buttons over a map.</summary>
    public class MapNavigationBar
    {
        public NavigationBarAlignment Alignment { get; set; }
        public NavigationBarPosition VerticalPosition { get; set; }
        public Color ZoomButtonColor { get; set; }
        public bool EnableTooltipTemplate { get; set; }
        public bool EnableShapeNameTooltip { get; set; }
        public MapNavigationButtonSetting ResetButtonSettings { get; set; }
        public MapNavigationButtonSetting ZoomInButtonSettings { get; set; }
        public MapNavigationButtonSetting ZoomOutButtonSettings { get; set; }
    }

    /// <summary>Look of one navigation button.</summary>
    public class MapNavigationButtonSetting
    {
        public Color ButtonColor { get; set; }
    }

    /// <summary>Horizontal place of the navigation bar.</summary>
    public enum NavigationBarAlignment
    {
        Near,
    }

    /// <summary>Vertical place of the navigation bar.</summary>
    public enum NavigationBarPosition
    {
        End,
    }

    /// <summary>Look of the labels drawn on shapes.</summary>
    public class DataLabelSetting
    {
        public double FontSize { get; set; }
        public Color TextColor { get; set; }
        public IntersectAction SmartLabelMode { get; set; }
    }

    /// <summary>What happens to a label that overlaps another.</summary>
    public enum IntersectAction
    {
        None,
        Hide,
    }

    /// <summary>A colour given to the items whose value equals Value.</summary>
    public class EqualColorMapping
    {
        public string Value { get; set; }
        public Color Color { get; set; }
        public string LegendLabel { get; set; }
    }

    /// <summary>The tooltip shown on a shape; its BindingContext is the shape's item.</summary>
    public class TooltipSetting : BindableObject
    {
        public static readonly BindableProperty StrokeColorProperty = BindableProperty.Create(
            nameof(StrokeColor), typeof(Color), typeof(TooltipSetting), Color.Default);

        public Color StrokeColor
        {
            get => (Color)GetValue(StrokeColorProperty);
            set => SetValue(StrokeColorProperty, value);
        }

        public bool ShowTooltip { get; set; }
        public double PointerLength { get; set; }
        public Color BackgroundColor { get; set; }
        public double StrokeWidth { get; set; }
        public string ValuePath { get; set; }
        /// <summary>How long the tooltip stays, in milliseconds.</summary>
        public double Duration { get; set; }
        public DataTemplate TooltipTemplate { get; set; }
    }

    /// <summary>Bubbles drawn on the shapes: sized by the item's ValuePath value, coloured by the mapping of its ColorValuePath value (else Fill).</summary>
    public class BubbleMarkerSetting
    {
        public bool ShowBubbles { get; set; }
        public string ValuePath { get; set; }
        public string ColorValuePath { get; set; }
        public double Opacity { get; set; } = 1;
        public Color Fill { get; set; }
        public ObservableCollection<EqualColorMapping> ColorMappings { get; } = new ObservableCollection<EqualColorMapping>();
    }

    /// <summary>A marker placed on a map.</summary>
    public class MapMarker
    {
    }

    /// <summary>Event data of a marker being selected.</summary>
    public class MarkerSelectedEventArgs : EventArgs
    {
    }

    internal static class Maps
    {
        public static object Read(object item, string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            foreach (var name in path.Split('.'))
            {
                if (item == null)
                    return null;
                var property = item.GetType().GetRuntimeProperty(name);
                if (property == null || property.GetIndexParameters().Length > 0)
                    return null;
                item = property.GetValue(item);
            }
            return item;
        }

        public static string Text(object value) =>
            value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : value?.ToString() ?? "";

        /// <summary>The legend label (else value) of the mapping matching <paramref name="value"/>; null if none does.</summary>
        public static string Colour(IEnumerable<EqualColorMapping> mappings, object value)
        {
            var text = Text(value);
            var mapping = mappings.FirstOrDefault(m => m.Value == text);
            return mapping == null ? null : mapping.LegendLabel ?? mapping.Value;
        }
    }
}
