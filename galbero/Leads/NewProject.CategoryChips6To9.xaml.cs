/*
 * Four tap handlers for the category chips mchip6 to mchip9 on the NewProject page, each repeating
 * one pattern: re-show the SubCategoryChip panel, copy the tapped chip's Text into the shared
 * Global.service_category, set the prompt label, paint the tapped chip DeepPink and the other
 * twelve CadetBlue, then show only the sub-chips whose names start with the tapped chip's number.
 * No handler reads the page's earlier state; each writes every chip it touches, so the last tap
 * alone decides what is shown. The handlers share only the page controls and
 * Global.service_category, and they can fire in any order.
 */
using System;
using System.Net.Http; 
using Syncfusion.XForms.Buttons;
using Syncfusion.SfChart.XForms;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace galbero.Leads
{
    public partial class NewProject : ContentPage
    {
        /// <summary>
        /// Selecting chip 9 makes the two chip9x sub-chips the only ones it shows. Every chip this
        /// method writes is set explicitly, so a chip that is left out of these lists keeps
        /// whatever visibility an earlier tap gave it.
        /// </summary>
        public void mchip9c(object sender, EventArgs e) //interior design
        {

            // The panel always ends up visible. If it was already shown, setting false first means
            // the second assignment is a real value change, so visibility-change handling runs
            // again. If it was hidden, only the final true has any effect.
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // The chip's display text becomes the stored category, so changing the chip label in
            // the page markup also changes the value kept in Global.service_category for later
            // steps.
            Global.service_category = mchip9.Text;
            // The same prompt is set by every category handler, so the text does not depend on
            // which chip was tapped.
            lblSubCategory.Text = "Awesome! Select a service type now";
            // The selection highlight is one DeepPink chip among CadetBlue ones. Colours are set
            // absolutely rather than toggled, so tapping the same chip twice gives the same
            // result.
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;
            mchip8.BackgroundColor = Color.CadetBlue;

            // Only the tapped chip is pink. The other twelve, mchip0 to mchip12 except this one,
            // are reset even if they were not the previous selection.
            mchip9.BackgroundColor = Color.DeepPink;
            mchip10.BackgroundColor = Color.CadetBlue;
            mchip11.BackgroundColor = Color.CadetBlue;
            mchip12.BackgroundColor = Color.CadetBlue;


            // Sub-chips are grouped by name prefix: the first digits match the mchip index and the
            // rest number the chip inside its group. Group 3 ends with chip310, which is item 10
            // of group 3 and not a separate group 31.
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

            // Group 9 has just two members, chip90 and chip91. Group 8 has seven, group 7 and
            // group 6 three each, so a group's size has to be checked per handler.
            chip90.IsVisible = true;
            chip91.IsVisible = true;


            // Groups 10 to 12 use three-digit names, for example chip113, which is group 11, item
            // 3, and chip120, which is the only member of group 12.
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
        /// Same pattern as the chip 9 handler. Here mchip8 is highlighted and the seven chip8x
        /// sub-chips, chip80 to chip86, are the only ones left visible.
        /// </summary>
        public void mchip8c(object sender, EventArgs e) //handyman
        {

            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // The stored category is set before any colours change. Nothing in these methods reads
            // it back, so the order of the steps here has no effect on the result.
            Global.service_category = mchip8.Text;
            lblSubCategory.Text = "Awesome! Select a service type now";
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;

            // In this handler the DeepPink line stands between mchip7 and mchip9, so the full set
            // of thirteen chips is still covered once each.
            mchip8.BackgroundColor = Color.DeepPink;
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

            // All seven members of group 8 are switched on. If a chip is added to this group, it
            // must be set to true here and to false in each other category handler, or it will
            // linger after the user switches category.
            chip80.IsVisible = true;
            chip81.IsVisible = true;
            chip82.IsVisible = true;
            chip83.IsVisible = true;
            chip84.IsVisible = true;
            chip85.IsVisible = true;
            chip86.IsVisible = true;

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
        /// Same pattern again. Tapping mchip7 highlights it and reveals the three chip7x sub-chips,
        /// with every other group hidden.
        /// </summary>
        public void mchip7c(object sender, EventArgs e) //telephone and mobiles
        {
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            Global.service_category = mchip7.Text;
            lblSubCategory.Text = "Awesome! Select a service type now";
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.CadetBlue;
            // This handler sets the colour of mchip7 in sequence with the others instead of in a
            // separate block, but the outcome has the same shape: one pink chip and twelve
            // CadetBlue ones.
            mchip7.BackgroundColor = Color.DeepPink;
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


            chip50.IsVisible = false;
            chip51.IsVisible = false;
            chip52.IsVisible = false;
            chip53.IsVisible = false;
            chip54.IsVisible = false;
            chip60.IsVisible = false;
            chip61.IsVisible = false;
            chip62.IsVisible = false;

            // Group 7 is chip70 to chip72. Those three are the only true assignments among the
            // sub-chip lines in this method.
            chip70.IsVisible = true;
            chip71.IsVisible = true;
            chip72.IsVisible = true;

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
        /// Tapping mchip6 highlights it and shows chip60 to chip62. This handler assigns the label
        /// before the category, which makes no difference because the two writes are independent.
        /// </summary>
        public void mchip6c(object sender, EventArgs e) //technology
        {

            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            lblSubCategory.Text = "Awesome! Select a service type now";
            Global.service_category = mchip6.Text;
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.DeepPink;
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


            chip50.IsVisible = false;
            chip51.IsVisible = false;
            chip52.IsVisible = false;
            chip53.IsVisible = false;
            chip54.IsVisible = false;
            // Group 6 sits in the same block as group 5 (chip50 to chip54). Only the chip6x
            // entries are switched on, so selecting technology never reveals chip5x sub-chips.
            chip60.IsVisible = true;
            chip61.IsVisible = true;
            chip62.IsVisible = true;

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

            // chip120 is hidden at the end of every handler shown here. It would become visible
            // only through the handler for chip 12.
            chip120.IsVisible = false;

        }
    }
}
