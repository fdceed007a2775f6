/*
 * Handles taps on main category chips 2 to 5 of the new-lead page. Each handler records the tapped
 * chip's text as the chosen service category and highlights that chip in DeepPink while resetting
 * the other twelve main chips to CadetBlue. It then shows only the sub-category chips whose names
 * start with that chip's index, such as chip20 to chip22 for mchip2, and hides the rest. All four
 * handlers write the full set of 13 main chips and 54 sub-category chips, so the screen's state
 * depends only on the last tap, not on earlier ones.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.Leads
{
	public partial class NewLead : ContentPage
	{

        #region chip#c methods

        /// <summary>
        /// Shows the three chips chip20, chip21 and chip22 for main chip 2. The sender and event
        /// args are not read, so the method only touches named page elements and still works if
        /// called directly or wired to another chip.
        /// </summary>
        public void mchip2c(object sender, EventArgs e)
        {
            // Xamarin.Forms raises a property change only when a bindable value actually changes.
            // Going through false first means the switch to true is still raised and laid out when
            // the container is already visible from an earlier tap.
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // The same prompt text is written by each handler here, so the label does not depend
            // on which main chip was chosen.
            lblSubCategory.Text = "Awesome! Select a Use Case type now";
            // Overwrites the shared static category with this chip's text, so the most recent tap
            // wins. If mchip2.Text is null or empty, that value is stored as is.
            Global.service_category = mchip2.Text;

            // Every main chip gets an explicit colour, including ones not touched by the previous
            // tap. That is why a second tap on another chip never leaves two chips pink.
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.DeepPink;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;
            mchip8.BackgroundColor = Color.CadetBlue;
            mchip9.BackgroundColor = Color.CadetBlue;
            mchip10.BackgroundColor = Color.CadetBlue;
            mchip11.BackgroundColor = Color.CadetBlue;
            mchip12.BackgroundColor = Color.CadetBlue;

            // Each sub-category chip is set explicitly rather than only the previous group being
            // hidden. A handler therefore needs no record of which group was shown before.
            chip00.IsVisible = false;
            chip01.IsVisible = false;
            chip02.IsVisible = false;
            chip10.IsVisible = false;
            chip11.IsVisible = false;
            chip12.IsVisible = false;
            chip13.IsVisible = false;
            chip14.IsVisible = false;
            // Group 2 has three entries, so after this handler three of the 54 sub-category chips
            // are visible.
            chip20.IsVisible = true;
            chip21.IsVisible = true;
            chip22.IsVisible = true;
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
            chip120.IsVisible = false;
        }
        /// <summary>
        /// Handles main chip 3, the largest group here. It reveals eleven sub-category chips
        /// (chip30 to chip39 plus chip310) and hides the other 43.
        /// </summary>
        public void mchip3c(object sender, EventArgs e)
        {
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // Stores mchip3's text as the category before the label and colours are updated. No
            // later step in this method reads it, so the order within the handler does not matter.
            Global.service_category = mchip3.Text;
            lblSubCategory.Text = "Awesome! Select a Use Case type now";
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            // Only the chip matching the handler is pink. Adding a fourteenth main chip would need
            // a CadetBlue line here and in every other handler, or it would keep a stale
            // highlight.
            mchip3.BackgroundColor = Color.DeepPink;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;
            mchip8.BackgroundColor = Color.CadetBlue;
            mchip9.BackgroundColor = Color.CadetBlue;
            mchip10.BackgroundColor = Color.CadetBlue;
            mchip11.BackgroundColor = Color.CadetBlue;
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
            chip30.IsVisible = true;
            chip31.IsVisible = true;
            chip32.IsVisible = true;
            chip33.IsVisible = true;
            chip34.IsVisible = true;
            chip35.IsVisible = true;
            chip36.IsVisible = true;
            chip37.IsVisible = true;
            chip38.IsVisible = true;
            chip39.IsVisible = true;
            // chip310 is shown together with chip30 to chip39 and hidden by the group 2, 4 and 5
            // handlers. Renaming or regrouping it means updating all four visibility lists.
            chip310.IsVisible = true;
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
            chip120.IsVisible = false;
        }
        /// <summary>
        /// Handles main chip 4. It leaves exactly chip40, chip41 and chip42 visible among the
        /// sub-category chips.
        /// </summary>
        public void mchip4c(object sender, EventArgs e)
        {
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // As with the other handlers, the category string comes straight from the chip's
            // displayed text. Changing that text in the layout changes the stored value too.
            Global.service_category = mchip4.Text;
            lblSubCategory.Text = "Awesome! Select a Use Case type now";
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.DeepPink;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;
            mchip8.BackgroundColor = Color.CadetBlue;
            mchip9.BackgroundColor = Color.CadetBlue;
            mchip10.BackgroundColor = Color.CadetBlue;
            mchip11.BackgroundColor = Color.CadetBlue;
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
            // Group 4 is the only visible block in this handler. The group 3 lines just above,
            // including chip310, are explicitly hidden in case mchip3c ran before.
            chip40.IsVisible = true;
            chip41.IsVisible = true;
            chip42.IsVisible = true;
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
            chip120.IsVisible = false;
        }
        /// <summary>
        /// Handles main chip 5. It follows the same steps as the other handlers and reveals five
        /// sub-category chips.
        /// </summary>
        public void mchip5c(object sender, EventArgs e)
        {
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            lblSubCategory.Text = "Awesome! Select a Use Case type now";
            // Here the label is set before the category, the reverse of mchip3c and mchip4c.
            // Neither step reads the other, so the result is the same.
            Global.service_category = mchip5.Text;
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.DeepPink;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;
            mchip8.BackgroundColor = Color.CadetBlue;
            mchip9.BackgroundColor = Color.CadetBlue;
            mchip10.BackgroundColor = Color.CadetBlue;
            mchip11.BackgroundColor = Color.CadetBlue;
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
            // The five chips chip50 to chip54 make up group 5. For example, after mchip3c then
            // mchip5c, the eleven group 3 chips are hidden again and these five are the only
            // visible ones.
            chip50.IsVisible = true;
            chip51.IsVisible = true;
            chip52.IsVisible = true;
            chip53.IsVisible = true;
            chip54.IsVisible = true;
            // Groups after 5 are hidden too, even though this handler never shows them. A
            // different handler may have made them visible, and without these lines they would
            // stay on screen.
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
            // chip120 is the last sub-category chip. A new sub-category chip must be added to the
            // hide list of every handler here, or it stays visible across category changes.
            chip120.IsVisible = false;
        }
        #endregion

    }
}
