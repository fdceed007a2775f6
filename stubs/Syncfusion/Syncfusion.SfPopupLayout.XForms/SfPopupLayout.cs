// Stand-in for Syncfusion's SfPopupLayout and PopupView (Syncfusion.SfPopupLayout.XForms), paid and not served: only
// the members galbero uses. A Grid that always holds Content and, while the popup is open, its PopupView on top, so a
// walk of its children shows what is on screen. No animation, no drawing.
using Xamarin.Forms;

namespace Syncfusion.XForms.PopupLayout
{
    /// <summary>Which buttons the popup's footer has.</summary>
    public enum AppearanceMode
    {
        OneButton,
    }

    public class SfPopupLayout : Grid
    {
        View content;
        PopupView popupView = new PopupView();
        bool isOpen;

        public SfPopupLayout()
        {
            popupView.Owner = this;
        }

        /// <summary>The view the popup opens over, always shown.</summary>
        public View Content
        {
            get => content;
            set
            {
                if (content != null)
                    Children.Remove(content);
                content = value;
                Arrange();
            }
        }

        /// <summary>The popup itself, shown while IsOpen.</summary>
        public PopupView PopupView
        {
            get => popupView;
            set
            {
                if (popupView != null)
                {
                    Children.Remove(popupView);
                    popupView.Owner = null;
                }
                popupView = value;
                if (popupView != null)
                    popupView.Owner = this;
                Arrange();
            }
        }

        public bool IsOpen
        {
            get => isOpen;
            set
            {
                isOpen = value;
                Arrange();
            }
        }

        /// <summary>Opens the popup in the middle of the layout (full screen when <paramref name="isFullScreen"/>).</summary>
        public void Show(bool isFullScreen = false) => IsOpen = true;

        void Arrange()
        {
            if (content != null && !Children.Contains(content))
                Children.Insert(0, content);
            if (popupView == null)
                return;
            if (isOpen && !Children.Contains(popupView))
                Children.Add(popupView);
            else if (!isOpen && Children.Contains(popupView))
                Children.Remove(popupView);
        }
    }

    /// <summary>The popup window: a header, a body and a footer with an ACCEPT button (OneButton).</summary>
    public class PopupView : ContentView
    {
        internal SfPopupLayout Owner { get; set; }

        public AppearanceMode AppearanceMode { get; set; } = AppearanceMode.OneButton;

        /// <summary>The text screen's gesture: tap the ACCEPT button, which closes the popup.</summary>
        public void Tap()
        {
            if (Owner != null)
                Owner.IsOpen = false;
        }

        public override string ToString() => "[popup] ACCEPT";
    }
}
