/*
 * Handles taps on the second to fifth main category chips of the new-project page, each handler
 * making the tapped category the current selection. Every handler takes the same path: it shows
 * the sub-category panel and its prompt, copies the tapped chip's Text into the shared
 * Global.service_category, paints the tapped chip DeepPink and the other twelve main chips
 * CadetBlue, then shows that category's sub-chip group and hides every other listed sub-chip. Each
 * handler sets every colour and every visibility flag itself, so the screen ends the same whatever
 * was selected before, and the handlers can run in any order or repeat.
 */
using System;
using Microsoft.Azure.Documents.Client;
using Newtonsoft.Json;
using Syncfusion.XForms.Buttons;
using Wibci.LogicCommand;
using Xamarin.Forms;

namespace galbero.Leads
{
    public partial class NewProject : ContentPage
    {
        /// <summary>
        /// Selects the fifth category. Afterwards Global.service_category holds mchip5's text,
        /// mchip5 is the only pink main chip, and among the sub-chips named here only chip50 to
        /// chip54 are visible.
        /// </summary>
        public void mchip5c(object sender, EventArgs e)
        {
            // The hide and the show run back to back, so the panel always ends visible, even when
            // an earlier selection had already shown it.
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            lblSubCategory.Text = "Awesome! Select a service type now";
            // The category comes from the chip's Text at tap time and overwrites any earlier
            // value, so only the last tapped category is kept.
            Global.service_category = mchip5.Text;
            // All thirteen main chips are reset, not just the one chosen before, so no record of
            // the old selection is needed. The tapped chip gets its own colour in the same run.
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            // Only the tapped chip turns DeepPink. If a main chip is added, every handler needs a
            // CadetBlue line for it, or that chip can stay pink after another one is chosen.
            mchip5.BackgroundColor = Color.DeepPink;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;
            mchip8.BackgroundColor = Color.CadetBlue;
            mchip9.BackgroundColor = Color.CadetBlue;
            mchip10.BackgroundColor = Color.CadetBlue;
            mchip11.BackgroundColor = Color.CadetBlue;
            mchip12.BackgroundColor = Color.CadetBlue;
            // Every sub-chip group except the fifth is hidden here. The groups differ in size:
            // group 3 has eleven chips (chip30 to chip310), while group 12 has only chip120.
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
            // Group 5 is the five chips chip50 to chip54. Apart from the colour line and the chip
            // whose Text is stored, this block is the only part that differs from the other
            // handlers.
            chip50.IsVisible = true;
            chip51.IsVisible = true;
            chip52.IsVisible = true;
            chip53.IsVisible = true;
            chip54.IsVisible = true;
            // The groups after the tapped one must also be hidden, because the user may have
            // tapped a later category first.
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
        /// Runs the same steps as mchip5c for the fourth category. Here Global.service_category is
        /// written before the prompt text. Neither line reads the other, so their order does not
        /// change the result.
        /// </summary>
        public void mchip4c(object sender, EventArgs e)
        {
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            Global.service_category = mchip4.Text;
            lblSubCategory.Text = "Awesome! Select a service type now";
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            // The DeepPink line moves with the handler's index. Keep it in step with the chip
            // whose Text is stored just above.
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
            // Group 4 is the three chips chip40 to chip42.
            chip40.IsVisible = true;
            chip41.IsVisible = true;
            chip42.IsVisible = true;
            // Hiding chip50 to chip54 undoes what mchip5c shows, so switching from category 5 to
            // category 4 leaves no stale sub-chips on screen.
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
        /// Selects the third category. It shows the largest group among these four handlers, eleven
        /// sub-chips.
        /// </summary>
        public void mchip3c(object sender, EventArgs e)
        {
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // Like the other handlers, this stores the chip's current Text rather than a fixed
            // value, so a changed chip label changes the stored category too.
            Global.service_category = mchip3.Text;
            lblSubCategory.Text = "Awesome! Select a service type now";
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            // mchip3 is the only chip painted DeepPink. The other twelve get CadetBlue whatever
            // colour they had before.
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
            // chip310 comes after chip39 in this group. Any edit to the group must keep it
            // together with chip30 to chip39, or it will be left in a mismatched state.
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
            chip310.IsVisible = true;
            // Hiding chip40 to chip54 here undoes mchip4c and mchip5c, so moving from either of
            // those categories to category 3 shows only group 3.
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
        /// Selects the second category. Tapping the same chip twice runs the same steps again and
        /// ends in the same state.
        /// </summary>
        public void mchip2c(object sender, EventArgs e)
        {
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            lblSubCategory.Text = "Awesome! Select a service type now";
            // Sets the shared category before any chip is recoloured. Nothing below reads it, so
            // the position within the method does not matter.
            Global.service_category = mchip2.Text;
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            // mchip2 gets DeepPink and the rest CadetBlue, the same pattern as the other handlers
            // with the index moved.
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
            chip00.IsVisible = false;
            chip01.IsVisible = false;
            chip02.IsVisible = false;
            chip10.IsVisible = false;
            chip11.IsVisible = false;
            chip12.IsVisible = false;
            chip13.IsVisible = false;
            chip14.IsVisible = false;
            // Group 2 is the three chips chip20 to chip22. These are the only sub-chips this
            // handler sets to visible.
            chip20.IsVisible = true;
            chip21.IsVisible = true;
            chip22.IsVisible = true;
            // The eleven group 3 chips, including chip310, must be hidden here, since mchip3c may
            // have shown them.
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
            // chip120 is the last sub-chip listed. A chip added to any group has to be added to
            // all four handlers, or it keeps whatever visibility an earlier tap left it with.
            chip120.IsVisible = false;
        }
    }
}
