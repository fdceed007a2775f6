/*
 * Click handlers for four of the page's thirteen main-category chips (mchip2 to mchip5). Each
 * handler reopens the sub-category panel, sets its prompt, and stores the tapped chip's text in
 * the shared static Global.service_category. It then paints the tapped chip DeepPink and the other
 * twelve CadetBlue, and shows only the service-type chips of that category. Every handler writes
 * the same full set of colours and visibilities, so the screen depends only on the last chip
 * tapped, not on earlier clicks. The handlers ignore sender and e and name their own chip
 * directly, so each one serves exactly one chip.
 */
using galbero.Leads;
using Syncfusion.XForms.ComboBox;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.Leads
{
    public partial class NewSprint : ContentPage
    {
    
        // On Click - Main Category Chip - Show the service types of the selected category
        public void mchip5c(System.Object sender, System.EventArgs e)
        {
          
            //Sub Category Box Close Open to force refresh -
            SubCategoryChip.IsVisible = false;
            // Setting false and then true leaves the panel visible whatever its state was before,
            // so the first category tap is also what reveals it.
            SubCategoryChip.IsVisible = true;
            // The same prompt text is set by all four handlers; changing it means editing each
            // one.
            lblSubCategory.Text = "Awesome! Select a service type now";

            // The label text itself is stored, not an index, so renaming mchip5 in the layout
            // changes the stored category value. Each tap overwrites the previous choice.
            Global.service_category = mchip5.Text;

            // All thirteen main chips are written on every tap, so the previously selected chip
            // loses its pink. A new main chip must be added to this block in every handler, or it
            // keeps its highlight after another category is picked.
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            mchip4.BackgroundColor = Color.CadetBlue;
            // mchip5 is the only chip turned DeepPink here, marking it as the current selection.
            mchip5.BackgroundColor = Color.DeepPink;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;
            mchip8.BackgroundColor = Color.CadetBlue;
            mchip9.BackgroundColor = Color.CadetBlue;
            mchip10.BackgroundColor = Color.CadetBlue;
            mchip11.BackgroundColor = Color.CadetBlue;
            mchip12.BackgroundColor = Color.CadetBlue;

            #region chiphiding

            // Every service-type chip of every group is set, not just the one group shown before.
            // The handler never needs to know which category was open last. The naming is group
            // number followed by index, so chip01 is group 0, item 1.
            chip00.IsVisible = false;
            chip01.IsVisible = false;
            chip02.IsVisible = false;

            // Group 1 has five chips, chip10 to chip14, all hidden for this category.
            chip10.IsVisible = false;
            chip11.IsVisible = false;
            chip12.IsVisible = false;
            chip13.IsVisible = false;
            chip14.IsVisible = false;

            chip20.IsVisible = false;
            chip21.IsVisible = false;
            chip22.IsVisible = false;

            // Group 3's block runs chip30 to chip39 and then chip310, which is group 3, index 10,
            // not group 31.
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

            // mchip5 maps to group 5, so its five chips chip50 to chip54 are the only service
            // types left visible.
            chip50.IsVisible = true;
            chip51.IsVisible = true;
            chip52.IsVisible = true;
            chip53.IsVisible = true;
            chip54.IsVisible = true;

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

            // chip100 to chip103 form group 10.
            chip100.IsVisible = false;
            chip101.IsVisible = false;
            chip102.IsVisible = false;
            chip103.IsVisible = false;

            // chip110 to chip113 are group 11, unlike chip310 above where the trailing 10 is the
            // index. Group number and index are read from where each chip sits in this list.
            chip110.IsVisible = false;
            chip111.IsVisible = false;
            chip112.IsVisible = false;
            chip113.IsVisible = false;

            // Group 12 has a single chip.
            chip120.IsVisible = false;
            #endregion
        }

        // On Click - Main Category Chip - Show the service types of the selected category
        public void mchip4c(System.Object sender, System.EventArgs e)
        {

            //Sub Category Box Close Open to force refresh -
            SubCategoryChip.IsVisible = false;
            // Same hide-then-show pair as in mchip5c, so the panel ends up visible for this
            // category too.
            SubCategoryChip.IsVisible = true;

            // Here the category is stored before the prompt is set; the two steps are independent,
            // so their order does not matter.
            Global.service_category = mchip4.Text;
            lblSubCategory.Text = "Awesome! Select a service type now";
            // Same thirteen-chip colour reset as in mchip5c, with mchip4 as the one highlighted.
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            mchip3.BackgroundColor = Color.CadetBlue;
            // mchip4 is the only chip turned DeepPink in this handler.
            mchip4.BackgroundColor = Color.DeepPink;
            mchip5.BackgroundColor = Color.CadetBlue;
            mchip6.BackgroundColor = Color.CadetBlue;
            mchip7.BackgroundColor = Color.CadetBlue;
            mchip8.BackgroundColor = Color.CadetBlue;
            mchip9.BackgroundColor = Color.CadetBlue;
            mchip10.BackgroundColor = Color.CadetBlue;
            mchip11.BackgroundColor = Color.CadetBlue;
            mchip12.BackgroundColor = Color.CadetBlue;
            #region chiphiding

            // This full hiding pass clears whichever group an earlier handler had shown.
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

            // mchip4 maps to group 4, three chips chip40 to chip42, the only ones set visible
            // here.
            chip40.IsVisible = true;
            chip41.IsVisible = true;
            chip42.IsVisible = true;

            // Group 5 is hidden again, which clears what mchip5c showed if it ran last.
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

            // chip120 is hidden for this category as well.
            chip120.IsVisible = false;
            #endregion
        }


        // On Click - Main Category Chip - Show the service types of the selected category
        public void mchip3c(System.Object sender, System.EventArgs e)
        {

            //Sub Category Box Close Open to force refresh -
            SubCategoryChip.IsVisible = false;
            // Panel visibility is forced on as in the other handlers.
            SubCategoryChip.IsVisible = true;

            // The text of mchip3 becomes the shared category value.
            Global.service_category = mchip3.Text;
            lblSubCategory.Text = "Awesome! Select a service type now";
            // mchip3 is set DeepPink and every other main chip CadetBlue, so exactly one stays
            // highlighted.
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            mchip2.BackgroundColor = Color.CadetBlue;
            // mchip3 is the only chip turned DeepPink in this handler.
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

            #region chiphiding

            // All groups are rewritten in the same order as in the other handlers, so the shown
            // group depends only on this tap.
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

            // mchip3 maps to group 3, the largest group: eleven chips, chip30 to chip39 plus
            // chip310.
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
            // chip310 belongs to group 3 and must stay in this block; moving it to another group
            // would show it under the wrong category.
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


            // Group 9 has two chips, chip90 and chip91, hidden here.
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
            #endregion
        }


        // On Click - Main Category Chip - Show the service types of the selected category
        public void mchip2c(System.Object sender, System.EventArgs e)
        {
            //Sub Category Box Close Open to force refresh -
            SubCategoryChip.IsVisible = false;
            // The panel is forced visible here as in the other three handlers.
            SubCategoryChip.IsVisible = true;
            lblSubCategory.Text = "Awesome! Select a service type now";

            // mchip2's label becomes the stored category, replacing any value an earlier tap left.
            Global.service_category = mchip2.Text;
            mchip0.BackgroundColor = Color.CadetBlue;
            mchip1.BackgroundColor = Color.CadetBlue;
            // mchip2 is the only chip turned DeepPink in this handler.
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

            #region chiphiding

            chip00.IsVisible = false;
            chip01.IsVisible = false;
            chip02.IsVisible = false;

            chip10.IsVisible = false;
            chip11.IsVisible = false;
            chip12.IsVisible = false;
            chip13.IsVisible = false;
            chip14.IsVisible = false;

            // mchip2 maps to group 2, three chips chip20 to chip22, the only service types shown.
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


            // Group 5 is hidden so its chips do not remain from a previous mchip5 tap.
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


            // Groups 10 to 12 are also hidden, keeping the full-set rule that makes the result
            // independent of earlier clicks.
            chip100.IsVisible = false;
            chip101.IsVisible = false;
            chip102.IsVisible = false;
            chip103.IsVisible = false;

            chip110.IsVisible = false;
            chip111.IsVisible = false;
            chip112.IsVisible = false;
            chip113.IsVisible = false;

            chip120.IsVisible = false;
            #endregion
        }

    }
}
