// Stand-in for Syncfusion's SfCardLayout (Syncfusion.Cards.XForms), paid and not served: only the members galbero uses.
// A stack of cards (its children, added directly or through BindableLayout) of which one, at VisibleCardIndex, is on
// top; the text screen swipes to a card with Swipe(index) and taps the top card with Tap(). No drawing, no animation.
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.Cards
{
    /// <summary>The way a card is swiped off the top of the stack.</summary>
    public enum CardSwipeDirection
    {
        Left,
    }

    public class SfCardLayout : Layout<View>
    {
        int visibleCardIndex;

        public CardSwipeDirection SwipeDirection { get; set; } = CardSwipeDirection.Left;

        /// <summary>Index in Children of the card on top, the one a person sees.</summary>
        public int VisibleCardIndex
        {
            get => visibleCardIndex;
            set
            {
                if (visibleCardIndex == value)
                    return;
                visibleCardIndex = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The card on top was tapped.</summary>
        public event EventHandler<VisibleCardIndexChangedEventArgs> CardTapped;

        /// <summary>A swipe brought another card to the top.</summary>
        public event EventHandler<VisibleCardIndexChangedEventArgs> VisibleCardIndexChanged;

        /// <summary>Swipe cards away until the one at <paramref name="index"/> is on top; raises VisibleCardIndexChanged.</summary>
        public void Swipe(int index)
        {
            if (index < 0 || index >= Children.Count)
                throw new ArgumentOutOfRangeException(nameof(index), $"the card layout has {Children.Count} card(s)");
            if (index == VisibleCardIndex)
                return;
            VisibleCardIndex = index;
            VisibleCardIndexChanged?.Invoke(this, new VisibleCardIndexChangedEventArgs());
        }

        /// <summary>Tap the card on top; raises CardTapped.</summary>
        public void Tap()
        {
            if (Children.Count == 0)
                throw new InvalidOperationException("the card layout has no card");
            CardTapped?.Invoke(this, new VisibleCardIndexChangedEventArgs());
        }

        // Every card takes the whole area; they are stacked.
        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            foreach (var child in Children)
                if (child.IsVisible)
                    LayoutChildIntoBoundingRegion(child, new Rectangle(x, y, width, height));
        }
    }

    public class VisibleCardIndexChangedEventArgs : EventArgs
    {
    }
}
