/*
 * Handles taps on category chips mchip6 to mchip9 of the NewSales page. Each handler stores the
 * tapped chip's Text in Global.service_category, where other code can read it, and shows the
 * prompt label and the SubCategoryChip panel. It then marks the tapped chip DeepPink and shows
 * only that chip's own set of sub-chips. The handlers keep no state of their own and do not depend
 * on which chip was tapped before. Each one writes the colour of every category chip and the
 * visibility of every sub-chip from scratch, so the screen ends up the same whatever the earlier
 * selection was. Because the four handlers repeat the same long lists, any new chip must be added
 * to all of them.
 */
using Syncfusion.XForms.Buttons;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.Leads
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewSales : ContentPage
    {

        /// <summary>
        /// Selects category mchip9. For example, after an earlier tap on mchip8, this call turns
        /// mchip8 back to CadetBlue and mchip9 to DeepPink. It hides chip80 to chip86, shows chip90
        /// and chip91, and replaces Global.service_category with mchip9.Text.
        /// </summary>
        public void mchip9c(object sender, EventArgs e)
        {

            // Hiding SubCategoryChip and then showing it leaves the panel visible in every case,
            // whatever state it was in before.
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // The category is read from the chip's Text at the moment of the tap, so the stored
            // value follows whatever label the chip shows. A later tap on any other category chip
            // simply overwrites it.
            Global.service_category = mchip9.Text;
            // All four handlers set the same prompt text, so a reworded prompt has to be changed
            // in each of them.
            lblSubCategory.Text = "Awesome! Select a service type now";
            // Every category chip from mchip0 to mchip12 gets a colour here. Only the tapped chip
            // gets DeepPink, so exactly one chip is highlighted when the handler returns.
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
            // The whole sub-chip list is written, not just the group from the last selection, so
            // no record of the previous choice is needed. A sub-chip left out of this list would
            // keep whatever visibility the previous handler gave it.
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
            // chip90 and chip91 are the only sub-chips this handler sets visible.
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
            // chip120 is the last entry in each handler's list. Once it is written, every sub-chip
            // named here has a known state.
            chip120.IsVisible = false;
        }

        /// <summary>
        /// Selects category mchip8 in the same way as mchip9c. Its set is the largest among these
        /// four handlers: seven sub-chips, chip80 to chip86.
        /// </summary>
        public void mchip8c(object sender, EventArgs e)
        {

            // The hide-then-show pair again leaves SubCategoryChip visible, even if the user taps
            // the same category twice in a row.
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // A second tap on mchip8 writes the same text again and redraws the same state, so
            // repeated taps have no further effect.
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
            // mchip8 becomes the single DeepPink chip, and the other twelve category chips return
            // to CadetBlue.
            mchip8.BackgroundColor = Color.DeepPink;
            mchip9.BackgroundColor = Color.CadetBlue;
            mchip10.BackgroundColor = Color.CadetBlue;
            mchip11.BackgroundColor = Color.CadetBlue;
            mchip12.BackgroundColor = Color.CadetBlue;
            // The hidden entries before chip80 clear any group a previous handler may have shown.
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
            // chip80 through chip86 become visible here.
            chip80.IsVisible = true;
            chip81.IsVisible = true;
            chip82.IsVisible = true;
            chip83.IsVisible = true;
            chip84.IsVisible = true;
            chip85.IsVisible = true;
            chip86.IsVisible = true;
            // chip90 and chip91 are hidden again in case mchip9 was the previous selection.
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
        /// Selects category mchip7 and reveals its three sub-chips, chip70 to chip72. Everything
        /// else follows the same steps as the other handlers.
        /// </summary>
        public void mchip7c(object sender, EventArgs e)
        {

            // This again leaves SubCategoryChip visible whatever its earlier state.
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
            // Only mchip7 turns DeepPink in this handler.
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
            // chip70, chip71 and chip72 are shown. The entries from chip80 onward stay hidden,
            // which undoes a previous tap on mchip8 or mchip9.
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
        /// Selects category mchip6 and shows chip60 to chip62, following the same steps as the
        /// other handlers.
        /// </summary>
        public void mchip6c(object sender, EventArgs e)
        {

            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // Here the prompt is set before the category is stored, the reverse of the other three
            // handlers. Both writes still happen before any chip is recoloured.
            lblSubCategory.Text = "Awesome! Select a service type now";
            Global.service_category = mchip6.Text;
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            mchip5.BackgroundColor = Color.CadetBlue;
            // mchip6 becomes the only DeepPink category chip.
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
            // chip60, chip61 and chip62 are the only sub-chips left visible once this handler
            // finishes.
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
            // A sub-chip added to the page needs a matching line here and in each of the other
            // handlers. It should be set true only in the handler for its own category.
            chip120.IsVisible = false;
        }
    }
}
