/*
 * Runs a two-step service picker on the NewSprint page through tap handlers. A category handler
 * (an mchip…c method) stores the tapped category chip's Text in Global.service_category and paints
 * that chip DeepPink while the other twelve category chips are painted CadetBlue. It also shows
 * the SubCategoryChip container, puts a prompt in lblSubCategory, and leaves visible only the
 * subcategory chips that belong to that category. A subcategory handler (a chip…c method) then
 * stores the tapped chip's Text in Global.service_subcategory, echoes it in lblSubCategory and
 * hides the container again. Both choices are written to static members of Global rather than kept
 * on the page, so they outlive these controls.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.Leads
{
    public partial class NewSprint : ContentPage
    {
        /// <summary>
        /// Subcategory handler for chip53. It copies the chip's label into
        /// Global.service_subcategory, so the stored value is exactly the text shown on the chip.
        /// The handlers below, down to chip00c, follow the same three steps, each with its own
        /// chip.
        /// </summary>
        private void chip53c(object sender, EventArgs e)
        {
            // The Global field is assigned before the label is built, because the label reads the
            // field rather than the chip; swapping these two lines would make the label show the
            // previous selection.
            Global.service_subcategory = chip53.Text;
            // Example: a chip whose Text is "Repairs" gives "Service Selected: Repairs". If the
            // Text is null, C# string concatenation treats it as empty, so the label reads just
            // "Service Selected: " while the stored value stays null.
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            // Hiding the container closes the subcategory list once a choice is made. Among these
            // handlers only the category ones set it visible again, so choosing a different
            // subcategory here means tapping a category chip first.
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Same three steps for chip52. Each tap overwrites Global.service_subcategory, so only the
        /// most recent subcategory is kept.
        /// </summary>
        private void chip52c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip52.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Same three steps for chip51.
        /// </summary>
        private void chip51c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip51.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Same three steps for chip50.
        /// </summary>
        private void chip50c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip50.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip42c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip42.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip41c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip41.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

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
        /// Same three steps, storing chip310's text.
        /// </summary>
        private void chip310c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip310.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip39c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip39.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip38c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip38.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip37c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip37.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip36c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip36.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip35c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip35.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip34c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip34.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip33c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip33.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip32c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip32.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip31c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip31.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip30c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip30.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Same three steps for chip22. The value written is the chip's current Text, so changing a
        /// chip's label in the XAML changes what is stored.
        /// </summary>
        private void chip22c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip22.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip21c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip21.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip20c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip20.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        /// <summary>
        /// Same three steps for chip14.
        /// </summary>
        private void chip14c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip14.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip13c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip13.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip12c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip12.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip11c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip11.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }

        private void chip10c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip10.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        
        /// <summary>
        /// Same three steps for chip02. All three category handlers in this file set chip00 to
        /// chip02 hidden, so these chips are not shown by any path here.
        /// </summary>
        private void chip02c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip02.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void chip01c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip01.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        /// <summary>
        /// Last of the subcategory handlers. Like the others, it neither reads nor changes
        /// Global.service_category.
        /// </summary>
        private void chip00c(object sender, EventArgs e)
        {
            Global.service_subcategory = chip00.Text;
            lblSubCategory.Text = "Service Selected: " + Global.service_subcategory;
            SubCategoryChip.IsVisible = false;
        }
        private void mchipx(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Category handler for mchip12. When it returns, the container is visible and
        /// lblSubCategory holds the prompt. Global.service_category holds mchip12's Text, mchip12
        /// is DeepPink with mchip0 to mchip11 CadetBlue, and chip120 is the only subcategory chip
        /// shown. Global.service_subcategory is not cleared here. A subcategory picked under an
        /// earlier category therefore stays stored until another subcategory chip is tapped, even
        /// though the label now shows the prompt.
        /// </summary>
        public void mchip12c(object sender, EventArgs e)
        {
            // The container's visibility is assigned several times in this method; only the last
            // assignment, just before the chip list, decides its final state, which is visible.
            SubCategoryChip.IsVisible = true;
            SubCategoryChip.IsVisible = false;
            lblSubCategory.Text = "Awesome! Select a service type now";
            // Only the subcategory handlers echo their choice in the label; the category text is
            // stored here but not displayed in lblSubCategory.
            Global.service_category = mchip12.Text;
            // Every category chip is reset to CadetBlue and only the tapped one is set to
            // DeepPink, so the highlight moves rather than piles up. Tapping mchip12 after mchip11
            // turns mchip11 back to CadetBlue. A new category chip needs its own reset line in
            // every category handler, or its highlight would linger after another category is
            // chosen.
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

            SubCategoryChip.IsVisible = true;
            // Every subcategory chip's visibility is set explicitly, not just the chips of this
            // category, so chips left visible by a previously chosen category get hidden. A
            // subcategory chip added to the page must be added to this list in each category
            // handler, or it would stay on screen across categories.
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
            // chip120 is the one subcategory chip offered for this category.
            chip120.IsVisible = true;
        }

        /// <summary>
        /// Category handler for mchip11, following the same pattern. The container ends visible
        /// after three assignments. The category value is stored before the prompt text is set; the
        /// order does not matter, because neither step reads the other.
        /// </summary>
        public void mchip11c(object sender, EventArgs e)
        {
            SubCategoryChip.IsVisible = true;
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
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
            // Only mchip11 becomes DeepPink; mchip0 to mchip10 and mchip12 are set to CadetBlue.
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
            // Three subcategory chips, chip111 to chip113, are shown for this category, while
            // chip110 and chip120 stay hidden.
            chip111.IsVisible = true;
            chip112.IsVisible = true;
            chip113.IsVisible = true;
            chip120.IsVisible = false;
        }
        /// <summary>
        /// Category handler for mchip10. The container is set hidden and then visible, so it ends
        /// visible like in the other category handlers. Four subcategory chips are offered.
        /// </summary>
        public void mchip10c(object sender, EventArgs e)
        {
            SubCategoryChip.IsVisible = false;
            SubCategoryChip.IsVisible = true;
            // Overwrites any category stored by an earlier tap; only the most recent category
            // tapped is kept.
            Global.service_category = mchip10.Text;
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
            // mchip10 takes the highlight while all twelve other category chips return to
            // CadetBlue.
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
            // chip100 to chip103 are the subcategory chips shown for this category. Example: after
            // tapping mchip12 and then mchip10, chip120 is hidden again and these four appear,
            // because both handlers assign every subcategory chip.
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
    }
}
