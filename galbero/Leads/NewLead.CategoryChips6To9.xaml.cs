/*
 * Click handlers for the main category chips numbered 6 through 9 on the new-lead page, each
 * driving the same three-step update. Each handler records the tapped chip's text in the shared
 * Global.service_category and prompts for a use case in lblSubCategory. It then recolours the row
 * so the tapped main chip alone is DeepPink and the other twelve are CadetBlue. Finally it sets
 * visibility on every sub-chip, so only the group whose name starts with the tapped chip's number
 * stays shown. Because each handler writes every chip explicitly, the screen's final state depends
 * only on the last chip tapped, not on earlier taps.
 */
using Newtonsoft.Json;
using Syncfusion.SfBusyIndicator.XForms;
using System;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.Leads
{
    public partial class NewLead : ContentPage
    {
        /// <summary>
        /// Handles a tap on mchip9; its paired sub-chips are chip90 and chip91, the smallest group
        /// in this file.
        /// </summary>
        public void mchip9c(object sender, EventArgs e)
        {
            // Setting false and then true leaves SubCategoryChip visible whatever its state was
            // before, so the sub-chip panel appears on the first tap and stays shown on later
            // ones.
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // Global.service_category is static shared state read elsewhere; each tap overwrites
            // it, so after tapping chip 9 and then chip 8 it holds mchip8's text. The text is read
            // at tap time, so a chip relabelled at runtime stores its current label.
            Global.service_category = mchip9.Text;
            // Every handler in this file writes the same prompt, so the label does not change when
            // switching between main categories.
            lblSubCategory.Text = "Awesome! Select a Use Case type now";

            // All thirteen main chips, mchip0 to mchip12, are assigned here, not just the one that
            // was previously pink, which is what keeps exactly one highlighted after any sequence
            // of taps.
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;
            mchip8.BackgroundColor = Color.CadetBlue;
            // The tapped chip gets DeepPink; a main chip added later must be set to CadetBlue in
            // every handler, or it keeps whatever colour it last had.
            mchip9.BackgroundColor = Color.DeepPink;
            mchip10.BackgroundColor = Color.CadetBlue;
            mchip11.BackgroundColor = Color.CadetBlue;
            mchip12.BackgroundColor = Color.CadetBlue;

            // Sub-chips are named chip plus the main chip's number plus a position, so chip310
            // belongs to main chip 3, not 31, and chip120 belongs to main chip 12. Every sub-chip
            // in the page is assigned here, hiding the groups of other categories left over from a
            // previous tap.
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
            // The two sub-chips of main chip 9 are the only ones set visible in this handler;
            // every other assignment above and below is false.
            chip90.IsVisible = true;
            chip91.IsVisible = true;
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
        /// Handles a tap on mchip8 with the same sequence as the chip 9 handler; its group is the
        /// seven sub-chips chip80 to chip86.
        /// </summary>
        public void mchip8c(object sender, EventArgs e)
        {
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // Stores mchip8's text as the selected category, replacing any value set by an earlier
            // tap.
            Global.service_category = mchip8.Text;
            lblSubCategory.Text = "Awesome! Select a Use Case type now";

            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;
            // mchip8 is the only main chip given DeepPink in this handler; mchip9, highlighted by
            // the handler above, is reset to CadetBlue on the next line.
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
            // Shows all seven sub-chips of main chip 8; a sub-chip added to this group must also
            // be set false in every other handler, or it would remain on screen after switching
            // category.
            chip80.IsVisible = true;
            chip81.IsVisible = true;
            chip82.IsVisible = true;
            chip83.IsVisible = true;
            chip84.IsVisible = true;
            chip85.IsVisible = true;
            chip86.IsVisible = true;
            // chip90 and chip91 are hidden here so a previous tap on chip 9 does not leave its use
            // cases beside chip 8's.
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
        /// Handles a tap on mchip7; its group is the three sub-chips chip70 to chip72.
        /// </summary>
        public void mchip7c(object sender, EventArgs e)
        {
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // Selected category becomes mchip7's current text.
            Global.service_category = mchip7.Text;
            lblSubCategory.Text = "Awesome! Select a Use Case type now";

            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.CadetBlue;
            // Only mchip7 is highlighted; the other twelve main chips are reset.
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
            // Three sub-chips of main chip 7 are the only ones made visible in this handler.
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
        /// Handles a tap on mchip6; its group is the three sub-chips chip60 to chip62.
        /// </summary>
        public void mchip6c(object sender, EventArgs e)
        {
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // The label is written before the category here, the reverse of the other three
            // handlers; the two assignments are independent, so the order has no effect.
            lblSubCategory.Text = "Awesome! Select a Use Case type now" ;
            Global.service_category = mchip6.Text;

            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            // Only mchip6 is highlighted; the other twelve main chips are reset.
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
            // Three sub-chips of main chip 6 are shown; every other sub-chip, including those of
            // chips 7, 8 and 9, is set false in this handler.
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
            // Groups 10, 11 and 12 are hidden here too, so a previous tap on one of those main
            // chips does not leave its use cases visible after choosing chip 6.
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
    }
}
