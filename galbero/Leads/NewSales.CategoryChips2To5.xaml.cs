/*
 * Handles taps on four top-level category chips, making them act as a single-choice picker. The
 * tapped chip's text is saved to the shared Global.service_category field, its background turns
 * DeepPink while the other twelve top chips turn CadetBlue, and only that category's group of
 * service-type chips stays visible. Each handler sets every chip's state itself rather than
 * undoing the previous choice, so the handlers can run in any order and any number of times and
 * still leave exactly one top chip highlighted. A chip added to the page must be added to every
 * handler, or it keeps whatever state it last had.
 */
using System;
using System.Data.Common;
using galbero.Dashboard;
using galbero.Models;
using Microsoft.Azure.Documents;
using Microsoft.Azure.Documents.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.Leads
{
    public partial class NewSales : ContentPage
    {
        /// <summary>
        /// Selects mchip5's category and shows its five sub chips, chip50 through chip54, while
        /// every other sub chip is hidden. The label is set before the category is stored here,
        /// unlike in the other handlers, but neither step reads the other, so the order has no
        /// effect. The sender argument is not used: the handler always reads mchip5 by name, so
        /// wiring it to a different chip would still select mchip5's category.
        /// </summary>
        public void mchip5c(object sender, System.EventArgs e) { SubCategoryChip.IsVisible = false; SubCategoryChip.IsVisible = true; lblSubCategory.Text = "Awesome! Select a service type now"; Global.service_category = mchip5.Text; mchip0.BackgroundColor = Color.CadetBlue; mchip1.BackgroundColor = Color.CadetBlue; mchip2.BackgroundColor = Color.CadetBlue; mchip3.BackgroundColor = Color.CadetBlue; mchip4.BackgroundColor = Color.CadetBlue; mchip5.BackgroundColor = Color.DeepPink; mchip6.BackgroundColor = Color.CadetBlue; mchip7.BackgroundColor = Color.CadetBlue; mchip8.BackgroundColor = Color.CadetBlue; mchip9.BackgroundColor = Color.CadetBlue; mchip10.BackgroundColor = Color.CadetBlue; mchip11.BackgroundColor = Color.CadetBlue; mchip12.BackgroundColor = Color.CadetBlue; chip00.IsVisible = false;  chip01.IsVisible = false;  chip02.IsVisible = false;  chip10.IsVisible = false; chip11.IsVisible = false; chip12.IsVisible = false; chip13.IsVisible = false; chip14.IsVisible = false;  chip20.IsVisible = false;  chip21.IsVisible = false;  chip22.IsVisible = false;  chip30.IsVisible = false;  chip31.IsVisible = false;  chip32.IsVisible = false;  chip33.IsVisible = false;  chip34.IsVisible = false;  chip35.IsVisible = false;  chip36.IsVisible = false;  chip37.IsVisible = false;  chip38.IsVisible = false;  chip39.IsVisible = false;  chip310.IsVisible = false;  chip40.IsVisible = false; chip41.IsVisible = false; chip42.IsVisible = false;    chip50.IsVisible = true; chip51.IsVisible = true; chip52.IsVisible = true; chip53.IsVisible = true; chip54.IsVisible = true; chip60.IsVisible = false; chip61.IsVisible = false; chip62.IsVisible = false; chip70.IsVisible = false; chip71.IsVisible = false; chip72.IsVisible = false; chip80.IsVisible = false; chip81.IsVisible = false; chip82.IsVisible = false; chip83.IsVisible = false; chip84.IsVisible = false; chip85.IsVisible = false; chip86.IsVisible = false; chip90.IsVisible = false; chip91.IsVisible = false; chip100.IsVisible = false; chip101.IsVisible = false; chip102.IsVisible = false; chip103.IsVisible = false; chip110.IsVisible = false; chip111.IsVisible = false; chip112.IsVisible = false; chip113.IsVisible = false; chip120.IsVisible = false; 
        }
        /// <summary>
        /// Selects mchip4's category and shows its three sub chips, chip40, chip41 and chip42. For
        /// example, tapping mchip3 and then mchip4 turns mchip3 back to CadetBlue and hides chip30
        /// through chip310, because this handler resets all of them rather than only the last
        /// choice.
        /// </summary>
        public void mchip4c(object sender, System.EventArgs e) { SubCategoryChip.IsVisible = false; SubCategoryChip.IsVisible = true; Global.service_category = mchip4.Text; lblSubCategory.Text = "Awesome! Select a service type now"; mchip0.BackgroundColor = Color.CadetBlue; mchip1.BackgroundColor = Color.CadetBlue; mchip2.BackgroundColor = Color.CadetBlue; mchip3.BackgroundColor = Color.CadetBlue; mchip4.BackgroundColor = Color.DeepPink; mchip5.BackgroundColor = Color.CadetBlue; mchip6.BackgroundColor = Color.CadetBlue; mchip7.BackgroundColor = Color.CadetBlue; mchip8.BackgroundColor = Color.CadetBlue; mchip9.BackgroundColor = Color.CadetBlue; mchip10.BackgroundColor = Color.CadetBlue; mchip11.BackgroundColor = Color.CadetBlue; mchip12.BackgroundColor = Color.CadetBlue; chip00.IsVisible = false;  chip01.IsVisible = false;  chip02.IsVisible = false;  chip10.IsVisible = false; chip11.IsVisible = false; chip12.IsVisible = false; chip13.IsVisible = false; chip14.IsVisible = false;  chip20.IsVisible = false;  chip21.IsVisible = false;  chip22.IsVisible = false;  chip30.IsVisible = false;  chip31.IsVisible = false;  chip32.IsVisible = false;  chip33.IsVisible = false;  chip34.IsVisible = false;  chip35.IsVisible = false;  chip36.IsVisible = false;  chip37.IsVisible = false;  chip38.IsVisible = false;  chip39.IsVisible = false;  chip310.IsVisible = false; chip40.IsVisible = true; chip41.IsVisible = true; chip42.IsVisible = true;  chip50.IsVisible = false; chip51.IsVisible = false; chip52.IsVisible = false; chip53.IsVisible = false; chip54.IsVisible = false; chip60.IsVisible = false; chip61.IsVisible = false; chip62.IsVisible = false; chip70.IsVisible = false; chip71.IsVisible = false; chip72.IsVisible = false; chip80.IsVisible = false; chip81.IsVisible = false; chip82.IsVisible = false; chip83.IsVisible = false; chip84.IsVisible = false; chip85.IsVisible = false; chip86.IsVisible = false; chip90.IsVisible = false; chip91.IsVisible = false; chip100.IsVisible = false; chip101.IsVisible = false; chip102.IsVisible = false; chip103.IsVisible = false; chip110.IsVisible = false; chip111.IsVisible = false; chip112.IsVisible = false; chip113.IsVisible = false; chip120.IsVisible = false; 
        }
        /// <summary>
        /// Selects mchip3's category, which has the largest group of sub chips in these handlers:
        /// eleven chips, chip30 to chip39 plus chip310, are set visible and every other sub chip is
        /// hidden.
        /// </summary>
        public void mchip3c(object sender, System.EventArgs e) { SubCategoryChip.IsVisible = false; SubCategoryChip.IsVisible = true; Global.service_category = mchip3.Text; lblSubCategory.Text = "Awesome! Select a service type now"; mchip0.BackgroundColor = Color.CadetBlue; mchip1.BackgroundColor = Color.CadetBlue; mchip2.BackgroundColor = Color.CadetBlue; mchip3.BackgroundColor = Color.DeepPink; mchip4.BackgroundColor = Color.CadetBlue; mchip5.BackgroundColor = Color.CadetBlue; mchip6.BackgroundColor = Color.CadetBlue; mchip7.BackgroundColor = Color.CadetBlue; mchip8.BackgroundColor = Color.CadetBlue; mchip9.BackgroundColor = Color.CadetBlue; mchip10.BackgroundColor = Color.CadetBlue; mchip11.BackgroundColor = Color.CadetBlue; mchip12.BackgroundColor = Color.CadetBlue; chip00.IsVisible = false;  chip01.IsVisible = false;  chip02.IsVisible = false;  chip10.IsVisible = false; chip11.IsVisible = false; chip12.IsVisible = false; chip13.IsVisible = false; chip14.IsVisible = false;  chip20.IsVisible = false;  chip21.IsVisible = false;  chip22.IsVisible = false; chip30.IsVisible = true; chip31.IsVisible = true; chip32.IsVisible = true; chip33.IsVisible = true; chip34.IsVisible = true; chip35.IsVisible = true; chip36.IsVisible = true; chip37.IsVisible = true; chip38.IsVisible = true; chip39.IsVisible = true; chip310.IsVisible = true; chip40.IsVisible = false; chip41.IsVisible = false; chip42.IsVisible = false; chip50.IsVisible = false; chip51.IsVisible = false; chip52.IsVisible = false; chip53.IsVisible = false; chip54.IsVisible = false; chip60.IsVisible = false; chip61.IsVisible = false; chip62.IsVisible = false; chip70.IsVisible = false; chip71.IsVisible = false; chip72.IsVisible = false; chip80.IsVisible = false; chip81.IsVisible = false; chip82.IsVisible = false; chip83.IsVisible = false; chip84.IsVisible = false; chip85.IsVisible = false; chip86.IsVisible = false; chip90.IsVisible = false; chip91.IsVisible = false; chip100.IsVisible = false; chip101.IsVisible = false; chip102.IsVisible = false; chip103.IsVisible = false; chip110.IsVisible = false; chip111.IsVisible = false; chip112.IsVisible = false; chip113.IsVisible = false; chip120.IsVisible = false; 
        }
        /// <summary>
        /// Selects mchip2's category and shows chip20 to chip22. The steps below follow the same
        /// template that the handlers above write on one line each.
        /// </summary>
        public void mchip2c(object sender, System.EventArgs e)
        {
            // This pair leaves the subcategory container visible whatever its state was before the
            // tap.
            SubCategoryChip.IsVisible = false; SubCategoryChip.IsVisible = true;
            // The prompt text is the same in every handler, so it does not name the chosen
            // category.
            lblSubCategory.Text = "Awesome! Select a service type now";
            // Overwrites any category stored by an earlier tap. The chip's displayed Text is what
            // gets stored, so changing that label in the layout also changes the stored value.
            Global.service_category = mchip2.Text;
            // All thirteen top chips, mchip0 to mchip12, are recolored, so that after this handler
            // only the selected chip is DeepPink.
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
            // Every sub chip on the page is set from here down, and only chip20 to chip22 end up
            // visible. No later line in this handler changes visibility again.
            chip00.IsVisible = false;
            chip01.IsVisible = false;
            chip02.IsVisible = false;
            chip10.IsVisible = false;
            chip11.IsVisible = false;
            chip12.IsVisible = false;
            chip13.IsVisible = false;
            chip14.IsVisible = false;
            // These three chips belong to this category, and mchip2c is the only handler here that
            // sets them visible.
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
            // After this last reset the page shows only this category's service types, ready for
            // the next tap.
            chip120.IsVisible = false;
        }
    }
}
