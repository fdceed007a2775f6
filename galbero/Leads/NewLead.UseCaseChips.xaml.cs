/*
 * Drives a two-step pick on the new-lead page. The category handlers mchip10c, mchip11c and
 * mchip12c store the tapped category chip's text in Global.service_category, paint that chip
 * DeepPink and the other twelve category chips CadetBlue, show the SubCategoryChip container, and
 * leave visible only the subcategory chips tied to that category. The subcategory handlers then
 * copy one chip's text into Global.service_subcategory, echo it in lblSubCategory and hide the
 * container again. State is shared through the static Global fields, the label text and each
 * chip's IsVisible flag, which persist between taps. The subcategory chips a user can reach are
 * whichever ones the last category handler left visible, so a category tap sets up the next
 * subcategory tap.
 */
using Newtonsoft.Json;
using Plugin.Connectivity;
using Syncfusion.SfChart.XForms;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;
using Wibci.LogicCommand;

namespace galbero.Leads
{
    public partial class NewLead : Xamarin.Forms.ContentPage
    {

        //22-530-308 v2.0.2 WI 1616  - Lead subcategory
        private void chip52c(object sender, EventArgs e)
        {
            // The chip's displayed text, not an index or id, becomes the saved subcategory, so
            // renaming a chip in the layout changes the value stored in Global.
            Global.service_subcategory = chip52.Text;
            // Reads Global.service_subcategory after it is assigned, so the label matches what was
            // saved. For a chip whose text is "Alpha", the label reads "Use Case type selected:
            // Alpha". If Text were null, C# string concatenation would leave just the prefix.
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            // Hiding the container closes the picker once a choice is made. The chips inside keep
            // their own IsVisible values, which the category handlers overwrite one by one the
            // next time the container is opened.
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Same three steps as chip52c. Every handler from here down to chip00c differs only in
        /// which chip's Text it reads.
        /// </summary>
        private void chip51c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip51.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Global.service_category is not written here. The saved category/subcategory pair
        /// therefore depends on whichever category handler ran last, and nothing in this handler
        /// checks that a category was chosen first.
        /// </summary>
        private void chip50c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip50.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip42c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip42.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Each subcategory handler only assigns and never appends, so a later pick replaces an
        /// earlier one in Global.service_subcategory.
        /// </summary>
        private void chip41c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip41.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip40c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip40.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip311c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip111.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip310c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip310.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// These handlers leave the category chips' colours alone, so the DeepPink highlight of the
        /// chosen category stays after a subcategory is picked.
        /// </summary>
        private void chip39c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip39.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip38c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip38.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip37c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip37.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip36c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip36.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip35c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip35.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip34c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip34.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip33c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip33.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip32c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip32.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip31c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip31.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip30c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip30.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        /// <summary>
        /// The order of the first two lines matters. If the label were set before
        /// Global.service_subcategory, it would show the previous pick (or only the prefix, if
        /// there was none).
        /// </summary>
        private void chip22c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip22.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip21c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip21.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip20c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip20.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        /// <summary>
        /// The handler is reachable only while chip14 and the SubCategoryChip container are both
        /// visible, and both are controlled by the category handlers below.
        /// </summary>
        private void chip14c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip14.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip13c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip13.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip12c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip12.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip11c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip11.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip10c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip10.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip02c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip02.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip01c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip01.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        /// <summary>
        /// The last of the subcategory handlers. Like the others, it ends with the container
        /// hidden, so a further change needs another category tap to reopen the picker.
        /// </summary>
        private void chip00c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip00.Text;
            lblSubCategory.Text = "Use Case type selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }


        private void mchipx(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Selects the category carried by mchip12. It updates Global.service_category, the
        /// category chip colours and the set of visible subcategory chips, and leaves only chip120
        /// on offer.
        /// </summary>
        public void mchip12c(object sender, EventArgs e)
        {
            // These two assignments leave the container hidden for the moment. Its final visible
            // state is set further down in this handler.
            SubCategoryChip.IsVisible = true;
            SubCategoryChip.IsVisible = false;
            // The label goes back to a prompt, but Global.service_subcategory is not cleared here.
            // It keeps any earlier pick until one of the subcategory handlers runs.
            lblSubCategory.Text = "Awesome! Select a Use Case type now";
            // Like the subcategory handlers, this stores the chip's text rather than an id, and it
            // overwrites any category chosen before.
            Global.service_category = mchip12.Text;
            // All thirteen category chips are repainted instead of just the previously selected
            // one, so no record of the last pick is needed. Leaving one out would let two chips
            // look selected after switching categories.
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
            // The tapped chip is painted last in this run, so it is the only DeepPink category
            // chip when the handler ends.
            mchip12.BackgroundColor = Color.DeepPink;
            // The container is visible from here on, and the chip list below decides which of its
            // chips show.
            SubCategoryChip.IsVisible = true;
            // Every subcategory chip named on this page is set explicitly, not only the ones for
            // this category. This way chips left visible by another category handler do not carry
            // over. A chip added to the layout needs a line in each category handler.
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
            // chip120 is the only chip left visible for this category, so the picker offers a
            // single choice.
            chip120.IsVisible = true;
        }
        /// <summary>
        /// Selects the category carried by mchip11. The steps match mchip12c, except that the
        /// category is stored before the label is reset, and the container is made visible before
        /// the colours are changed.
        /// </summary>
        public void mchip11c(object sender, EventArgs e)
        {
            // Of these three assignments, only the last affects the result: the container ends up
            // visible.
            SubCategoryChip.IsVisible = true;
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            Global.service_category = mchip11.Text;
            lblSubCategory.Text = "Awesome! Select a Use Case type now";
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
            // mchip11 becomes the only DeepPink category chip. The other twelve, including
            // mchip12, are reset to CadetBlue.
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
            chip100.IsVisible = false;
            chip101.IsVisible = false;
            chip102.IsVisible = false;
            chip103.IsVisible = false;
            chip110.IsVisible = false;
            // chip111, chip112 and chip113 stay visible for this category. chip110 is hidden two
            // lines above, so it is not offered here.
            chip111.IsVisible = true;
            chip112.IsVisible = true;
            chip113.IsVisible = true;
            // chip120 is hidden explicitly, so switching here from mchip12's category does not
            // leave its only chip on screen.
            chip120.IsVisible = false;
        }
        /// <summary>
        /// Selects the category carried by mchip10 and offers chip100 through chip103. The other
        /// steps match the two handlers above.
        /// </summary>
        public void mchip10c(object sender, EventArgs e)
        {
            // The container is set hidden and then visible, so it ends up visible once this
            // handler finishes.
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // Global.service_category now holds mchip10's text, while Global.service_subcategory
            // keeps any earlier value until a subcategory chip is tapped.
            Global.service_category = mchip10.Text;
            lblSubCategory.Text = "Awesome! Select a Use Case type now";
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
            // Only mchip10 is painted DeepPink. This is the same repaint-all pattern as the other
            // category handlers, which keeps a single highlighted category.
            mchip10.BackgroundColor = Color.DeepPink;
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
            chip80.IsVisible = false;
            chip81.IsVisible = false;
            chip82.IsVisible = false;
            chip83.IsVisible = false;
            chip84.IsVisible = false;
            chip85.IsVisible = false;
            chip86.IsVisible = false;
            chip90.IsVisible = false;
            chip91.IsVisible = false;
            // The four chips chip100 to chip103 are the choices for this category. Every other
            // chip named here is set hidden in this handler.
            chip100.IsVisible = true;
            chip101.IsVisible = true;
            chip102.IsVisible = true;
            chip103.IsVisible = true;
            chip110.IsVisible = false;
            chip111.IsVisible = false;
            chip112.IsVisible = false;
            chip113.IsVisible = false;
            // Hiding chip120 and chip111 to chip113 in this handler clears the choices that
            // mchip12c and mchip11c would have left visible.
            chip120.IsVisible = false;
        }
    }
}
