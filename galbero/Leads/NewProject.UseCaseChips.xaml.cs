/*
 * Handles taps on the category chips and the service-type chips of the new-project page. Tapping a
 * category chip does four things. It stores that chip's text in Global.service_category and paints
 * it DeepPink while the other category chips turn CadetBlue. It hides every service-type chip
 * except the ones that belong to that category, then shows the SubCategoryChip panel with a
 * prompt. Tapping a service-type chip stores its text in Global.service_subcategory, echoes it in
 * lblSubCategory and hides the panel again. The handlers share state only through those two Global
 * fields, and each one reads its chips by name rather than through sender.
 */
using Newtonsoft.Json;
using Syncfusion.SfBusyIndicator.XForms;
using Syncfusion.XForms.Buttons;
using System;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.Leads
{
    public partial class NewProject : ContentPage
    {

        /// <summary>
        /// Service-type handler for chip62. It stores the chip's text as the chosen subcategory,
        /// shows it in lblSubCategory and closes the panel. It reads chip62 by name and ignores
        /// sender, so it gives the right value only while it is wired to chip62's tap event.
        /// </summary>
        private void chip62c(object sender, EventArgs e)
        {
            // The global is written before the label because the label text is built from the
            // global, so what the user sees always matches what was stored.
            Global.service_subcategory = chip62.Text;
            // If the chip's Text were null, C# string concatenation would treat it as an empty
            // string, and the label would read just "Service Selected: ".
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            // Hiding the panel ends the choice; only a category handler makes it visible again.
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Same steps for chip61. Any later tap on a service-type chip overwrites
        /// Global.service_subcategory, so only the most recent choice is kept.
        /// </summary>
        private void chip61c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip61.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip60. It follows the same store, echo and hide sequence as the other
        /// service-type handlers.
        /// </summary>
        private void chip60c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip60.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }
        /// <summary>
        /// Handler for chip54. For example, if chip54 shows "X", Global.service_subcategory becomes
        /// "X" and the label reads "Service Selected: X".
        /// </summary>
        private void chip54c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip54.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            // The panel is hidden only after the value and label are set, so the label already
            // holds the choice when the list disappears.
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip53. It reads its own chip by name, so copying it for a new chip means
        /// changing the chip reference too.
        /// </summary>
        private void chip53c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip53.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip52. It sets the same global and label as its siblings and closes the
        /// same shared panel.
        /// </summary>
        private void chip52c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip52.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip51. Nothing here checks the category, so the stored pair is whatever
        /// category and service type were tapped last.
        /// </summary>
        private void chip51c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip51.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip50. It stores the chip's text unchanged, with no trimming or validation.
        /// </summary>
        private void chip50c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip50.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip42. It writes Global.service_subcategory, the value the rest of the
        /// program reads for the chosen service.
        /// </summary>
        private void chip42c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip42.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip41. Its steps are identical to the other service-type handlers.
        /// </summary>
        private void chip41c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip41.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip40. The label prefix is fixed text, and only the stored chip text
        /// varies.
        /// </summary>
        private void chip40c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip40.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        private void chip311c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip111.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip310. It reads chip310's Text at tap time, so a relabelled chip stores
        /// its new label.
        /// </summary>
        private void chip310c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip310.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip39. It follows the same store, echo and hide sequence.
        /// </summary>
        private void chip39c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip39.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip38.
        /// </summary>
        private void chip38c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip38.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip37.
        /// </summary>
        private void chip37c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip37.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip36.
        /// </summary>
        private void chip36c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip36.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip35.
        /// </summary>
        private void chip35c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip35.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip34.
        /// </summary>
        private void chip34c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip34.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip33.
        /// </summary>
        private void chip33c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip33.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip32.
        /// </summary>
        private void chip32c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip32.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip31.
        /// </summary>
        private void chip31c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip31.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip30. Tapping it twice just writes the same value again, with no other
        /// effect.
        /// </summary>
        private void chip30c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip30.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;

        }

        /// <summary>
        /// Handler for chip22.
        /// </summary>
        private void chip22c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip22.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip21.
        /// </summary>
        private void chip21c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip21.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip20.
        /// </summary>
        private void chip20c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip20.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip14.
        /// </summary>
        private void chip14c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip14.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip13.
        /// </summary>
        private void chip13c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip13.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip12.
        /// </summary>
        private void chip12c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip12.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip11.
        /// </summary>
        private void chip11c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip11.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip10.
        /// </summary>
        private void chip10c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip10.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip02.
        /// </summary>
        private void chip02c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip02.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip01.
        /// </summary>
        private void chip01c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip01.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Handler for chip00. Like every service-type handler, it leaves Global.service_category
        /// untouched.
        /// </summary>
        private void chip00c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip00.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;

            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Category handler for mchip12. It stores the category, highlights mchip12, and leaves
        /// chip120 as the only visible service-type chip before the user picks a service.
        /// </summary>
        public void mchip12c(object sender, EventArgs e)
        {
            // Of these two assignments the second wins, so the panel is hidden while the prompt
            // and chips below are updated.
            SubCategoryChip.IsVisible = true;
            SubCategoryChip.IsVisible = false;
            lblSubCategory.Text = "Awesome! Select a service type now";

            // The value is read from the chip's own Text, so the stored category equals the label
            // the user tapped. Global.service_subcategory is not cleared here, so a service picked
            // under an earlier category stays stored until another service-type chip is tapped.
            Global.service_category = mchip12.Text;

            // Every category chip is reset to CadetBlue and only mchip12 gets DeepPink, so a
            // single chip looks selected whichever category was chosen before.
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
            mchip12.BackgroundColor = Color.DeepPink;


            // The panel becomes visible here, before its chips are filtered.
            SubCategoryChip.IsVisible = true;
            // Every service-type chip is hidden first, so chips left visible by a previous
            // category disappear. Only this category's chip is then turned back on.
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

            // chip120 is the one service-type chip left visible for this category. It is set after
            // the bulk hide, so the hide cannot undo it.
            chip120.IsVisible = true;

        }


        /// <summary>
        /// Category handler for mchip11. It runs the same steps as mchip12c but in a different
        /// order: category, colours, chip filter, and then the panel and prompt last.
        /// </summary>
        public void mchip11c(object sender, EventArgs e)
        {
            Global.service_category = mchip11.Text;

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
            // mchip11 is the single chip painted DeepPink, and every other category chip is reset.
            mchip11.BackgroundColor = Color.DeepPink;
            mchip12.BackgroundColor = Color.CadetBlue;

            // The bulk hide clears chips from any previously chosen category before this
            // category's own chips are switched on.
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
            // chip111, chip112 and chip113 stay visible for this category, while chip110 stays
            // hidden.
            chip111.IsVisible = true;
            chip112.IsVisible = true;
            chip113.IsVisible = true;

            // chip120 must be hidden explicitly because mchip12c turns it on.
            chip120.IsVisible = false;

            // Only the last of these three assignments counts, so the panel ends up visible with
            // the filtered chips.
            SubCategoryChip.IsVisible = true;
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            lblSubCategory.Text = "Awesome! Select a service type now";
        }

        /// <summary>
        /// Category handler for mchip10. It stores mchip10's text as the category, highlights
        /// mchip10 and shows chip100 to chip103 as its service types.
        /// </summary>
        public void mchip10c(object sender, EventArgs e)
        {
            Global.service_category = mchip10.Text;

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
            // mchip10 is the only chip set to DeepPink here.
            mchip10.BackgroundColor = Color.DeepPink;
            mchip11.BackgroundColor = Color.CadetBlue;
            mchip12.BackgroundColor = Color.CadetBlue;

            // As in the other category handlers, every service-type chip outside this category is
            // set hidden explicitly, because the chip states persist between taps.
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
            // chip100 to chip103 are the four service types this category makes visible.
            chip100.IsVisible = true;
            chip101.IsVisible = true;
            chip102.IsVisible = true;
            chip103.IsVisible = true;
            // chip110 to chip113 and chip120 are hidden so that chips from mchip11 or mchip12 do
            // not linger.
            chip110.IsVisible = false;
            chip111.IsVisible = false;
            chip112.IsVisible = false;
            chip113.IsVisible = false;

            chip120.IsVisible = false;

            // The later assignment wins, so the panel ends visible.
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // The prompt overwrites any "Service Selected:" text left in the label, signalling
            // that a new service-type choice is expected.
            lblSubCategory.Text = "Awesome! Select a service type now";

        }

        private void mchipx(object sender, EventArgs e)
        {
        }
    }


}
