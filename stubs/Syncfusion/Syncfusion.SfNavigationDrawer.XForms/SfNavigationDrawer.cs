// Stand-in for Syncfusion's SfNavigationDrawer (Syncfusion.SfNavigationDrawer.XForms), paid and not served: only the
// members galbero uses. A Grid that always holds ContentView and, while the drawer is open, also DrawerHeaderView and
// DrawerContentView (on top), so a walk of its children shows what is on screen. No sliding, no drawing.
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.SfNavigationDrawer.XForms
{
    public class SfNavigationDrawer : Grid
    {
        View contentView;
        View drawerHeaderView;
        View drawerContentView;
        bool isOpen;

        public double DrawerWidth { get; set; }

        public double DrawerHeaderHeight { get; set; }

        /// <summary>The page's main content, always shown.</summary>
        public View ContentView
        {
            get => contentView;
            set => Replace(ref contentView, value);
        }

        /// <summary>Top of the drawer, shown while it is open.</summary>
        public View DrawerHeaderView
        {
            get => drawerHeaderView;
            set => Replace(ref drawerHeaderView, value);
        }

        /// <summary>Body of the drawer, shown while it is open.</summary>
        public View DrawerContentView
        {
            get => drawerContentView;
            set => Replace(ref drawerContentView, value);
        }

        /// <summary>Opens the drawer if it is closed, closes it if it is open.</summary>
        public void ToggleDrawer()
        {
            isOpen = !isOpen;
            Arrange();
        }

        /// <summary>The text screen's gesture: swipe the drawer in, or tap beside it to close it.</summary>
        public void Toggle() => ToggleDrawer();

        void Replace(ref View field, View value)
        {
            if (field != null)
                Children.Remove(field);
            field = value;
            Arrange();
        }

        // Children in z-order: the content, then (open only) the drawer header and body over it.
        void Arrange()
        {
            var wanted = new List<View>();
            if (contentView != null)
                wanted.Add(contentView);
            if (isOpen && drawerHeaderView != null)
                wanted.Add(drawerHeaderView);
            if (isOpen && drawerContentView != null)
                wanted.Add(drawerContentView);

            for (int i = Children.Count - 1; i >= 0; i--)
                if (!wanted.Contains(Children[i]))
                    Children.RemoveAt(i);
            for (int i = 0; i < wanted.Count; i++)
            {
                if (i < Children.Count && Children[i] == wanted[i])
                    continue;
                Children.Remove(wanted[i]);
                Children.Insert(i, wanted[i]);
            }
        }
    }
}
