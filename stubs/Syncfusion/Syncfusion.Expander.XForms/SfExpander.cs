// Stand-in for Syncfusion's SfExpander (Syncfusion.Expander.XForms), paid and not served: only the members galbero uses.
using System;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.XForms.Expander
{
    /// <summary>A Header that is always shown and a Content shown only while IsExpanded; tapping the header toggles it.</summary>
    public class SfExpander : Layout<View>
    {
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(
            nameof(IsExpanded), typeof(bool), typeof(SfExpander), false,
            propertyChanged: (b, o, n) => ((SfExpander)b).Arrange());

        private View header;
        private View content;

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        public View Header
        {
            get => header;
            set { header = value; Arrange(); }
        }

        public View Content
        {
            get => content;
            set { content = value; Arrange(); }
        }

        public IconPosition HeaderIconPosition { get; set; }
        public Color IconColor { get; set; }
        public Color HeaderBackgroundColor { get; set; }

        public event EventHandler<ExpandedAndCollapsedEventArgs> Expanded;
        public event EventHandler<ExpandedAndCollapsedEventArgs> Collapsed;

        /// <summary>A person taps the header: the content opens (Expanded) or closes (Collapsed).</summary>
        public void Tap()
        {
            if (!IsEnabled)
                throw new InvalidOperationException("the expander is disabled");
            IsExpanded = !IsExpanded;
            if (IsExpanded)
                Expanded?.Invoke(this, new ExpandedAndCollapsedEventArgs());
            else
                Collapsed?.Invoke(this, new ExpandedAndCollapsedEventArgs());
        }

        /// <summary>The children are the header, then the content while expanded.</summary>
        private void Arrange()
        {
            Children.Clear();
            if (header != null)
                Children.Add(header);
            if (content != null && IsExpanded)
                Children.Add(content);
        }

        public override string ToString() => IsExpanded ? "expanded" : "collapsed";

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            foreach (var child in Children.Where(c => c.IsVisible))
            {
                var h = child.Measure(width, double.PositiveInfinity, MeasureFlags.IncludeMargins).Request.Height;
                LayoutChildIntoBoundingRegion(child, new Rectangle(x, y, width, h));
                y += h;
            }
        }
    }

    /// <summary>Event data of SfExpander.Expanded and Collapsed.</summary>
    public class ExpandedAndCollapsedEventArgs : EventArgs
    {
    }

    /// <summary>Side of the header where the expand icon sits.</summary>
    public enum IconPosition
    {
        Start,
    }
}
