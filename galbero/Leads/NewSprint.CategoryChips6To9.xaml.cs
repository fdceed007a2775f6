/*
 * Handles taps on category chips mchip6 through mchip9 of the NewSprint page. Each handler makes
 * the tapped chip the single highlighted selection and reveals only that category's sub-category
 * chips. Every handler runs the same sequence: make the SubCategoryChip panel visible, store the
 * tapped chip's Text in the shared Global.service_category, set the prompt label, recolor all
 * thirteen category chips mchip0 to mchip12, then set IsVisible explicitly on all fifty-four
 * sub-category chips. Because each handler writes every chip rather than only the ones it changes,
 * the screen depends only on the last chip tapped, not on the order of earlier taps.
 */
using System;
using Syncfusion.SfDataGrid.XForms;
using Microsoft.Azure.Documents;
using Microsoft.Azure.Documents.Client;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.Leads
{
    public partial class NewSprint : ContentPage
    {
        #region Category Chip 
        /// <summary>
        /// Selects category chip mchip9. It highlights mchip9 and shows only chip90 and chip91, the
        /// two sub-category chips for this category, hiding the other fifty-two. The sender and
        /// event arguments are ignored, so the handler always acts on mchip9 whatever control
        /// raised the event.
        /// </summary>
        public void mchip9c(object sender, EventArgs e)
        {

            // Setting IsVisible to false and then true leaves SubCategoryChip visible whether it
            // was hidden or already shown before the tap.
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // Global.service_category receives whatever Text mchip9 shows at tap time, stored as
            // is, and any later category tap overwrites it, so only the most recent selection is
            // kept.
            Global.service_category = mchip9.Text;
            // Every category handler writes this same prompt, so it reads the same whichever
            // category was chosen.
            lblSubCategory.Text = "Awesome! Select a service type now";
            // All thirteen category chips are recolored, not just the previous selection, because
            // the handler does not track which chip was pink before. CadetBlue everywhere except
            // DeepPink on the tapped chip leaves exactly one chip among mchip0 to mchip12
            // highlighted.
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;
            mchip8.BackgroundColor = Color.CadetBlue;
            mchip9.BackgroundColor = Color.DeepPink;
            mchip10.BackgroundColor = Color.CadetBlue;
            mchip11.BackgroundColor = Color.CadetBlue;
            mchip12.BackgroundColor = Color.CadetBlue;

            // Every sub-category chip is assigned explicitly. A chip left out of this list would
            // keep whatever visibility the previous category tap gave it, so a new sub-category
            // chip has to be added to this block in every handler.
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
            // Only the chip9x group is switched on. For example, after tapping mchip8 and then
            // mchip9, chip80 to chip86 go from visible to hidden, and chip90 and chip91 become
            // visible.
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
        /// Selects category chip mchip8, the largest group in these handlers. Its seven
        /// sub-category chips chip80 to chip86 are shown and the remaining forty-seven are hidden.
        /// </summary>
        public void mchip8c(object sender, EventArgs e)
        {

            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // Overwrites any previously stored category with mchip8's Text.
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
            // mchip8 becomes the single DeepPink chip. If mchip9 was pink from an earlier tap, the
            // next line returns it to CadetBlue.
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
            // Turning on chip80 through chip86 together gives the seven choices for this category,
            // while chip90 and chip91 just below are hidden so nothing from an earlier mchip9 tap
            // remains.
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
        /// Selects category chip mchip7 and shows its three sub-category chips chip70 to chip72,
        /// hiding the other fifty-one.
        /// </summary>
        public void mchip7c(object sender, EventArgs e)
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
            // Only mchip7 is set to DeepPink here, so a chip highlighted by an earlier handler is
            // reset by its own CadetBlue line in this block.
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
            // Trace: if mchip6 was the last tap, chip60 to chip62 were visible. This handler hides
            // them above and shows chip70 to chip72 here, so three chips swap and the count of
            // visible sub-category chips stays at three.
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
        /// Selects category chip mchip6 and shows chip60 to chip62. Unlike the other three
        /// handlers, it sets the prompt label before storing the category, but neither step reads
        /// the other's result, so the order has no effect on the outcome.
        /// </summary>
        public void mchip6c(object sender, EventArgs e)
        {


            // As in the other handlers, the false-then-true pair ends with SubCategoryChip visible
            // regardless of its state before the tap.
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
            // mchip6 is highlighted, and every other category chip, including mchip7 to mchip9
            // selected by the handlers above, is reset to CadetBlue.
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
            // These three are the only sub-category chips this handler makes visible. Every other
            // chip in the block is set to hidden, including those shown by any previous category
            // tap.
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
            chip120.IsVisible = false;

        }

        #endregion

    }



}
