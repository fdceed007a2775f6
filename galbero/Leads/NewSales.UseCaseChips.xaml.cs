/*
 * Drives a two-level service picker on the NewSales page. Tapping a main chip records its text as
 * Global.service_category, highlights that chip and shows only the sub chips that belong to it.
 * Tapping a sub chip records its text as Global.service_subcategory and hides the sub-chip panel.
 * The two levels share state only through Global and through the visibility of SubCategoryChip and
 * the chip controls, so a sub-chip handler is meant to run after a main-chip handler has revealed
 * its chip. Every handler ignores sender and e and reads its own named control, so each one is
 * tied by name to one chip in the XAML.
 */
using System;
using galbero.Leads;
using galbero.Models;
using Xamarin.Forms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.Expander;
using System.Net.Mail;

namespace galbero.Leads
{
    public partial class NewSales : ContentPage
    {


        #region Main Chips
        /// <summary>
        /// Selects main chip 10. Its text becomes the category, it turns DeepPink while the other
        /// main chips listed go back to CadetBlue, and of the sub chips only chip100 through
        /// chip103 are left visible. Selecting a main category leaves Global.service_subcategory
        /// untouched, so a value from an earlier sub pick stays there until a sub chip is tapped
        /// again.
        /// </summary>
        public void mchip10c(object sender, EventArgs e)
        {
            // The panel is hidden and then shown again within one handler; it ends visible, with
            // the sub chips set below.
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // The category is whatever text the chip displays, so changing the chip's label in
            // XAML changes the stored value too.
            Global.service_category = mchip10.Text;
            // Replaces any "Service Selected: ..." text left by an earlier sub-chip tap and
            // prompts for a new pick.
            lblSubCategory.Text = "Awesome! Select a service type now";
            // Each main chip is reset explicitly rather than tracking the previous selection, so
            // exactly one of mchip0 to mchip12 is DeepPink after this block, whichever was
            // highlighted before.
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;
            mchip8.BackgroundColor = Color.CadetBlue;
            mchip9.BackgroundColor = Color.CadetBlue;
            // The DeepPink color on the chosen chip is the only visual marker of the current
            // category.
            mchip10.BackgroundColor = Color.DeepPink;
            mchip11.BackgroundColor = Color.CadetBlue;
            mchip12.BackgroundColor = Color.CadetBlue;
            // Sub chips of the other categories are hidden one by one. A new sub chip added to the
            // XAML has to be added to this list in all three main handlers, or it keeps whatever
            // visibility it last had when the category changes.
            chip00.IsVisible = false;
            chip01.IsVisible = false;
            chip02.IsVisible = false;
            chip10.IsVisible = false;
            chip11.IsVisible = false;
            chip12.IsVisible = false;
            chip13.IsVisible = false;
            chip14.IsVisible = false;
            chip20.IsVisible = false;
            chip21.IsVisible = false;
            chip22.IsVisible = false;
            chip30.IsVisible = false;
            chip31.IsVisible = false;
            chip32.IsVisible = false;
            chip33.IsVisible = false;
            chip34.IsVisible = false;
            chip35.IsVisible = false;
            chip36.IsVisible = false;
            chip37.IsVisible = false;
            chip38.IsVisible = false;
            chip39.IsVisible = false;
            chip310.IsVisible = false;
            chip40.IsVisible = false;
            chip41.IsVisible = false;
            chip42.IsVisible = false;
            chip50.IsVisible = false;
            chip51.IsVisible = false;
            chip52.IsVisible = false;
            chip53.IsVisible = false;
            chip54.IsVisible = false;
            chip60.IsVisible = false;
            chip61.IsVisible = false;
            chip62.IsVisible = false;
            chip70.IsVisible = false;
            chip71.IsVisible = false;
            chip72.IsVisible = false;
            chip80.IsVisible = false;
            chip81.IsVisible = false;
            chip82.IsVisible = false;
            chip83.IsVisible = false;
            chip84.IsVisible = false;
            chip85.IsVisible = false;
            chip86.IsVisible = false;
            chip90.IsVisible = false;
            chip91.IsVisible = false;
            // For example, tapping mchip10 leaves exactly four sub chips visible in the panel:
            // chip100, chip101, chip102 and chip103.
            chip100.IsVisible = true;
            chip101.IsVisible = true;
            chip102.IsVisible = true;
            chip103.IsVisible = true;
            chip110.IsVisible = false;
            chip111.IsVisible = false;
            chip112.IsVisible = false;
            chip113.IsVisible = false;
            chip120.IsVisible = false;
        }

        /// <summary>
        /// Selects main chip 11 the same way as mchip10c, with chip111 to chip113 as its visible
        /// sub chips.
        /// </summary>
        public void mchip11c(object sender, EventArgs e)
        {
            // Three assignments in a row; the panel ends visible.
            SubCategoryChip.IsVisible = true;
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // The same text-as-value rule as in mchip10c applies: the stored category is mchip11's
            // displayed label.
            Global.service_category = mchip11.Text;
            lblSubCategory.Text = "Awesome! Select a service type now";
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;
            mchip8.BackgroundColor = Color.CadetBlue;
            mchip9.BackgroundColor = Color.CadetBlue;
            mchip10.BackgroundColor = Color.CadetBlue;
            mchip11.BackgroundColor = Color.DeepPink;
            mchip12.BackgroundColor = Color.CadetBlue;
            chip00.IsVisible = false;
            chip01.IsVisible = false;
            chip02.IsVisible = false;
            chip10.IsVisible = false;
            chip11.IsVisible = false;
            chip12.IsVisible = false;
            chip13.IsVisible = false;
            chip14.IsVisible = false;
            chip20.IsVisible = false;
            chip21.IsVisible = false;
            chip22.IsVisible = false;
            chip30.IsVisible = false;
            chip31.IsVisible = false;
            chip32.IsVisible = false;
            chip33.IsVisible = false;
            chip34.IsVisible = false;
            chip35.IsVisible = false;
            chip36.IsVisible = false;
            chip37.IsVisible = false;
            chip38.IsVisible = false;
            chip39.IsVisible = false;
            chip310.IsVisible = false;
            chip40.IsVisible = false;
            chip41.IsVisible = false;
            chip42.IsVisible = false;
            chip50.IsVisible = false;
            chip51.IsVisible = false;
            chip52.IsVisible = false;
            chip53.IsVisible = false;
            chip54.IsVisible = false;
            chip60.IsVisible = false;
            chip61.IsVisible = false;
            chip62.IsVisible = false;
            chip70.IsVisible = false;
            chip71.IsVisible = false;
            chip72.IsVisible = false;
            chip80.IsVisible = false;
            chip81.IsVisible = false;
            chip82.IsVisible = false;
            chip83.IsVisible = false;
            chip84.IsVisible = false;
            chip85.IsVisible = false;
            chip86.IsVisible = false;
            chip90.IsVisible = false;
            chip91.IsVisible = false;
            // chip100 to chip103 are hidden here, so switching from category 10 to 11 swaps the
            // visible set rather than adding to it.
            chip100.IsVisible = false;
            chip101.IsVisible = false;
            chip102.IsVisible = false;
            chip103.IsVisible = false;
            // chip110 stays hidden under this category, so only three sub chips appear: chip111,
            // chip112 and chip113.
            chip110.IsVisible = false;
            chip111.IsVisible = true;
            chip112.IsVisible = true;
            chip113.IsVisible = true;
            chip120.IsVisible = false;
        }

        /// <summary>
        /// Selects main chip 12 the same way, with chip120 as its only visible sub chip.
        /// </summary>
        public void mchip12c(object sender, EventArgs e)
        {
            // The panel is set hidden here and shown again further down after the colors change,
            // so it is visible by the time the handler returns.
            SubCategoryChip.IsVisible = true;
            SubCategoryChip.IsVisible = false;
            lblSubCategory.Text = "Awesome! Select a service type now";
            // The label and category assignments are independent of each other, so their order
            // here has no effect.
            Global.service_category = mchip12.Text;
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;
            mchip8.BackgroundColor = Color.CadetBlue;
            mchip9.BackgroundColor = Color.CadetBlue;
            mchip10.BackgroundColor = Color.CadetBlue;
            mchip11.BackgroundColor = Color.CadetBlue;
            // After this block mchip12 is the one DeepPink chip, matching the category just
            // stored.
            mchip12.BackgroundColor = Color.DeepPink;
            // This assignment leaves the panel visible for category 12.
            SubCategoryChip.IsVisible = true;
            chip00.IsVisible = false;
            chip01.IsVisible = false;
            chip02.IsVisible = false;
            chip10.IsVisible = false;
            chip11.IsVisible = false;
            chip12.IsVisible = false;
            chip13.IsVisible = false;
            chip14.IsVisible = false;
            chip20.IsVisible = false;
            chip21.IsVisible = false;
            chip22.IsVisible = false;
            chip30.IsVisible = false;
            chip31.IsVisible = false;
            chip32.IsVisible = false;
            chip33.IsVisible = false;
            chip34.IsVisible = false;
            chip35.IsVisible = false;
            chip36.IsVisible = false;
            chip37.IsVisible = false;
            chip38.IsVisible = false;
            chip39.IsVisible = false;
            chip310.IsVisible = false;
            chip40.IsVisible = false;
            chip41.IsVisible = false;
            chip42.IsVisible = false;
            chip50.IsVisible = false;
            chip51.IsVisible = false;
            chip52.IsVisible = false;
            chip53.IsVisible = false;
            chip54.IsVisible = false;
            chip60.IsVisible = false;
            chip61.IsVisible = false;
            chip62.IsVisible = false;
            chip70.IsVisible = false;
            chip71.IsVisible = false;
            chip72.IsVisible = false;
            chip80.IsVisible = false;
            chip81.IsVisible = false;
            chip82.IsVisible = false;
            chip83.IsVisible = false;
            chip84.IsVisible = false;
            chip85.IsVisible = false;
            chip86.IsVisible = false;
            chip90.IsVisible = false;
            chip91.IsVisible = false;
            chip100.IsVisible = false;
            chip101.IsVisible = false;
            chip102.IsVisible = false;
            chip103.IsVisible = false;
            chip110.IsVisible = false;
            chip111.IsVisible = false;
            chip112.IsVisible = false;
            chip113.IsVisible = false;
            // After this handler only chip120 is visible among the listed sub chips, so the panel
            // offers a single choice.
            chip120.IsVisible = true;
        }
        #endregion
        #region Sub Chips
        #region Chip Zero
        /// <summary>
        /// Stores chip00's text as the subcategory, echoes it in the label and hides the panel. If
        /// chip00.Text were null, the concatenation would give just "Service Selected: ", because
        /// C# treats a null string operand as empty. Global.service_category is not touched, so it
        /// keeps the value set by the last main-chip handler.
        /// </summary>
        private void chip00c(object sender, EventArgs e)
        {
            // Overwrites any earlier subcategory, including one picked under a different main
            // category.
            Global.service_subcategory = chip00.Text;
            // For example, with chip00 showing "X" the label reads "Service Selected: X". The
            // label reads the value back from Global rather than from the chip, so the two agree
            // after this handler.
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            // Hiding the panel ends the pick; in this file only the main-chip handlers show it
            // again.
            SubCategoryChip.IsVisible = false;
        }
        /// <summary>
        /// Follows the same pattern as chip00c for chip01. Each sub-chip handler below repeats
        /// these three steps with its own chip.
        /// </summary>
        private void chip01c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip01.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip02c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip02.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;

        }
        #endregion
        #region Chip One
        /// <summary>
        /// Category 1 sub chips follow the same store, echo and hide steps. The main handlers in
        /// this file only hide chip10 to chip14; none of them sets these chips visible.
        /// </summary>
        private void chip10c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip10.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip11c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip11.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip12c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip12.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip13c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip13.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip14c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip14.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        #endregion
        #region Chip Two
        /// <summary>
        /// Like the others, this category 2 handler reads chip20 by name instead of reading sender.
        /// Wiring it to another control would still store chip20's text.
        /// </summary>
        private void chip20c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip20.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip21c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip21.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip22c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip22.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }


        #endregion
        #region Chip Three
        /// <summary>
        /// Category 3 sub chips run from chip30 to chip39 and then chip310, and each main handler
        /// hides that whole run.
        /// </summary>
        private void chip30c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip30.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip31c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip31.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip32c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip32.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip33c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip33.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip34c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip34.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip35c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip35.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip36c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip36.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip37c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip37.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip38c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip38.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip39c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip39.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip310c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip310.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip311c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip111.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        #endregion
        #region Chip Four
        /// <summary>
        /// Category 4 sub chips work the same way. Tapping one again simply overwrites the stored
        /// subcategory, so the last tap wins.
        /// </summary>
        private void chip40c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip40.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip41c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip41.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip42c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip42.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Category 5 sub chips use the same three steps; only the chip that is read differs.
        /// </summary>
        private void chip50c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip50.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip51c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip51.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip52c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip52.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip53c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip53.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip54c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip54.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// The label text is rebuilt from Global on each tap, so no earlier "Service Selected" text
        /// carries over.
        /// </summary>
        private void chip60c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip60.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip61c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip61.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip62c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip62.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Stores chip70's text and closes the panel like the other sub-chip handlers. mchip10c,
        /// mchip11c and mchip12c each hide chip70 along with chip71 and chip72.
        /// </summary>
        private void chip70c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip70.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        #endregion
        #endregion
        #region Backup 
        void mchipx(System.Object sender, System.EventArgs e)
        {

        }
        #endregion
    }
}
