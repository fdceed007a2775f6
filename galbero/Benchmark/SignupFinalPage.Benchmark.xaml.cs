/*
 * Fills a benchmark page of gauges, bars and labels with the figures of one operator, chosen by
 * Global.OpsCode. OnAppearing resets the shared operator fields and binds the combo box to
 * Global.msData. It then awaits two fetches in turn, setting Global.cdcCall before each, and only
 * after both calls CallBenchmark. CallBenchmark finds the entry in Global.msDatacdc whose Ops
 * matches the code and reads Global.msDatacdcchange at the same index, so the two lists are
 * treated as parallel. Each metric shows its value from the first list and its change from the
 * second, light green when the change is zero or more and orange when it is below zero.
 */
using galbero.Models;
using galbero.Services;
using Syncfusion.SfGauge.XForms;
using System;
using System.Linq;
using System.Security.Cryptography;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace galbero.Benchmark
{
    public partial class SignupFinalPage : ContentPage
    {

        /// <summary>
        /// Writes the matching operator's figures into the page's controls. The loop has no break,
        /// so if several entries match, the last one wins. If none match, only the image source
        /// changes and every other control keeps what it showed before.
        /// </summary>
        void CallBenchmark()
        {
            // This is set from the raw code before the search, so it changes even when no entry
            // matches.
            imgsearch22.Source = Global.OpsCode;
            // The same index ctrd is used on Global.msDatacdcchange, so that list must hold at
            // least as many entries, in the same order. Otherwise ElementAt throws
            // ArgumentOutOfRangeException for a match near the end.
            for (int ctrd = 0; ctrd < Global.msDatacdc.Count; ctrd++)
            {
                // Both sides are trimmed and lower-cased, so case and surrounding spaces are
                // ignored; for example an Ops of " ABC" matches an OpsCode of "abc ".
                if (Global.msDatacdc.ElementAt(ctrd).Ops.ToLower().Trim()
                    == Global.OpsCode.Trim().ToLower())
                {
                    // Each gauge block follows one pattern: the range takes the current value,
                    // gh?1 shows it as text, and gh?2 shows the change from the second list with "
                    // %" appended.
                    range11.Value = Global.msDatacdc.ElementAt(ctrd).Npsnational;
                    gh11.Text = Global.msDatacdc.ElementAt(ctrd).Npsnational.ToString();
                    gh12.Text = Global.msDatacdcchange.ElementAt(ctrd).Npsnational.ToString() + " %";
                    // Only the sign of the change picks the colour, and zero counts as green; a
                    // change of 0 gives light green, -0.5 gives orange.
                    if (Global.msDatacdcchange.ElementAt(ctrd).Npsnational >= 0)
                    {
                        range11.Color = Color.LightGreen;
                        gh12.ForegroundColor = Color.LightGreen;
                    }
                    else
                    {
                        range11.Color = Color.Orange;
                        gh12.ForegroundColor = Color.Orange;
                    }
                    range21.Value = Global.msDatacdc.ElementAt(ctrd).Npsookla;
                    gh21.Text = Global.msDatacdc.ElementAt(ctrd).Npsookla.ToString();
                    gh22.Text = Global.msDatacdcchange.ElementAt(ctrd).Npsookla.ToString() + " %";
                    if (Global.msDatacdcchange.ElementAt(ctrd).Npsookla >= 0)
                    {
                        range21.Color = Color.LightGreen;
                        gh22.ForegroundColor = Color.LightGreen;
                    }
                    else
                    {
                        range21.Color = Color.Orange;
                        gh22.ForegroundColor = Color.Orange;
                    }
                    // Each call setup and throughput row has three parts: a value label, a change
                    // label, and an image whose source is the string "Green" or "orange", picked
                    // by the sign of the change. Both labels take the same colour as the image.
                    callsetup2gval.Text = Global.msDatacdc.ElementAt(ctrd).Cst2g.ToString() ?? "";
                    callsetup2gimp.Text = Global.msDatacdcchange.ElementAt(ctrd).Cst2g.ToString() + " %";
                    if (Global.msDatacdcchange.ElementAt(ctrd).Cst2g >= 0)
                    {
                        callsetup2g.Source = "Green";
                        callsetup2gimp.TextColor = Color.LightGreen;
                        callsetup2gval.TextColor = Color.LightGreen;
                    }
                    else
                    {
                        callsetup2g.Source = "orange";
                        callsetup2gimp.TextColor = Color.Orange;
                        callsetup2gval.TextColor = Color.Orange;
                    }
                    // The 3G call setup row uses the same sign rule as the 2G row above, but its
                    // change label gets no " %" suffix.
                    callsetup3gval.Text = Global.msDatacdc.ElementAt(ctrd).Cst3g.ToString();
                    callsetup3gimp.Text = Global.msDatacdcchange.ElementAt(ctrd).Cst3g.ToString();
                    if (Global.msDatacdcchange.ElementAt(ctrd).Cst3g >= 0)
                    {
                        callsetup3g.Source = "Green";
                        callsetup3gimp.TextColor = Color.LightGreen;
                        callsetup3gval.TextColor = Color.LightGreen;
                    }
                    else
                    {
                        callsetup3g.Source = "orange";
                        callsetup3gimp.TextColor = Color.Orange;
                        callsetup3gval.TextColor = Color.Orange;
                    }
                    // The throughput rows repeat the call setup pattern for 3G and 4G, with no
                    // suffix on the change label.
                    throughput3gval.Text = Global.msDatacdc.ElementAt(ctrd).Throughput3g.ToString();
                    throughput3gimp.Text = Global.msDatacdcchange.ElementAt(ctrd).Throughput3g.ToString();
                    if (Global.msDatacdcchange.ElementAt(ctrd).Throughput3g >= 0)
                    {
                        throughput3g.Source = "Green";
                        throughput3gimp.TextColor = Color.LightGreen;
                        throughput3gval.TextColor = Color.LightGreen;
                    }
                    else
                    {
                        throughput3g.Source = "orange";
                        throughput3gimp.TextColor = Color.Orange;
                        throughput3gval.TextColor = Color.Orange;
                    }
                    throughput4gval.Text = Global.msDatacdc.ElementAt(ctrd).Throughput4g.ToString();
                    throughput4gimp.Text = Global.msDatacdcchange.ElementAt(ctrd).Throughput4g.ToString();
                    if (Global.msDatacdcchange.ElementAt(ctrd).Throughput4g >= 0)
                    {
                        throughput4g.Source = "Green";
                        throughput4gimp.TextColor = Color.LightGreen;
                        throughput4gval.TextColor = Color.LightGreen;
                    }
                    else
                    {
                        throughput4g.Source = "orange";
                        throughput4gimp.TextColor = Color.Orange;
                        throughput4gval.TextColor = Color.Orange;
                    }
                    // The Tch, Mttr and Automation gauges use the same value, change and colour
                    // pattern as the first gauges.
                    range31.Value = Global.msDatacdc.ElementAt(ctrd).Tch;
                    gh31.Text = Global.msDatacdc.ElementAt(ctrd).Tch.ToString();
                    gh32.Text = Global.msDatacdcchange.ElementAt(ctrd).Tch.ToString() + " %";
                    if (Global.msDatacdcchange.ElementAt(ctrd).Tch >= 0)
                    {
                        range31.Color = Color.LightGreen;
                        gh32.ForegroundColor = Color.LightGreen;
                    }
                    else
                    {
                        range31.Color = Color.Orange;
                        gh32.ForegroundColor = Color.Orange;
                    }
                    range41.Value = Global.msDatacdc.ElementAt(ctrd).Mttr;
                    gh41.Text = Global.msDatacdc.ElementAt(ctrd).Mttr.ToString();
                    gh42.Text = Global.msDatacdcchange.ElementAt(ctrd).Mttr.ToString() + " %";
                    if (Global.msDatacdcchange.ElementAt(ctrd).Mttr >= 0)
                    {
                        range41.Color = Color.LightGreen;
                        gh42.ForegroundColor = Color.LightGreen;
                    }
                    else
                    {
                        range41.Color = Color.Orange;
                        gh42.ForegroundColor = Color.Orange;
                    }
                    range51.Value = Global.msDatacdc.ElementAt(ctrd).Automation;
                    gh51.Text = Global.msDatacdc.ElementAt(ctrd).Automation.ToString();
                    gh52.Text = Global.msDatacdcchange.ElementAt(ctrd).Automation.ToString() + " %";
                    if (Global.msDatacdcchange.ElementAt(ctrd).Automation >= 0)
                    {
                        range51.Color = Color.LightGreen;
                        gh52.ForegroundColor = Color.LightGreen;
                    }
                    else
                    {
                        range51.Color = Color.Orange;
                        gh52.ForegroundColor = Color.Orange;
                    }
                    // Subscriber bars and gradients get the value times 10, while the text shows
                    // it unscaled; for example a Subs2g of 4 gives 40 on bar1 and grad1 and "4" in
                    // text11. The subscriber rows have no colour rule.
                    bar1.Value = Global.msDatacdc.ElementAt(ctrd).Subs2g * 10;
                    grad1.Value = Global.msDatacdc.ElementAt(ctrd).Subs2g * 10;
                    text11.Text = Global.msDatacdc.ElementAt(ctrd).Subs2g.ToString();
                    text12.Text = Global.msDatacdcchange.ElementAt(ctrd).Subs2g.ToString();
                    bar2.Value = Global.msDatacdc.ElementAt(ctrd).Subs3g * 10;
                    grad2.Value = Global.msDatacdc.ElementAt(ctrd).Subs3g * 10;
                    text21.Text = Global.msDatacdc.ElementAt(ctrd).Subs3g.ToString();
                    text22.Text = Global.msDatacdcchange.ElementAt(ctrd).Subs3g.ToString();
                    bar3.Value = Global.msDatacdc.ElementAt(ctrd).Subs4g * 10;
                    grad3.Value = Global.msDatacdc.ElementAt(ctrd).Subs4g * 10;
                    text31.Text = Global.msDatacdc.ElementAt(ctrd).Subs4g.ToString();
                    text32.Text = Global.msDatacdcchange.ElementAt(ctrd).Subs4g.ToString();
                    // Totalsubs uses the same times-10 scaling as the per-technology subscriber
                    // rows.
                    bar4.Value = Global.msDatacdc.ElementAt(ctrd).Totalsubs * 10;
                    grad4.Value = Global.msDatacdc.ElementAt(ctrd).Totalsubs * 10; ;
                    text41.Text = Global.msDatacdc.ElementAt(ctrd).Totalsubs.ToString();
                    text42.Text = Global.msDatacdcchange.ElementAt(ctrd).Totalsubs.ToString();
                    // The gauge blocks resume here for spectrum and traffic, with the same
                    // sign-based colouring.
                    range61.Value = Global.msDatacdc.ElementAt(ctrd).Ltespectrum;
                    gh61.Text = Global.msDatacdc.ElementAt(ctrd).Ltespectrum.ToString();
                    gh62.Text = Global.msDatacdcchange.ElementAt(ctrd).Ltespectrum.ToString() + " %";
                    if (Global.msDatacdcchange.ElementAt(ctrd).Ltespectrum >= 0)
                    {
                        range61.Color = Color.LightGreen;
                        gh62.ForegroundColor = Color.LightGreen;
                    }
                    else
                    {
                        range61.Color = Color.Orange;
                        gh62.ForegroundColor = Color.Orange;
                    }
                    // VoLTE traffic is divided by 1000 on both the gauge and its text, but the
                    // change is not scaled. For example a value of 45000 with a change of -3 shows
                    // 45, "45" and "-3 %" in orange.
                    range71.Value = Global.msDatacdc.ElementAt(ctrd).Voltevoicetraffic / 1000;
                    gh71.Text = (Global.msDatacdc.ElementAt(ctrd).Voltevoicetraffic / 1000).ToString();
                    gh72.Text = Global.msDatacdcchange.ElementAt(ctrd).Voltevoicetraffic.ToString() + " %";
                    if (Global.msDatacdcchange.ElementAt(ctrd).Voltevoicetraffic >= 0)
                    {
                        range71.Color = Color.LightGreen;
                        gh72.ForegroundColor = Color.LightGreen;
                    }
                    else
                    {
                        range71.Color = Color.Orange;
                        gh72.ForegroundColor = Color.Orange;
                    }
                    range81.Value = Global.msDatacdc.ElementAt(ctrd).Totaltraffic;
                    gh81.Text = Global.msDatacdc.ElementAt(ctrd).Totaltraffic.ToString();
                    gh82.Text = Global.msDatacdcchange.ElementAt(ctrd).Totaltraffic.ToString() + " %";
                    if (Global.msDatacdcchange.ElementAt(ctrd).Totaltraffic >= 0)
                    {
                        range81.Color = Color.LightGreen;
                        gh82.ForegroundColor = Color.LightGreen;
                    }
                    else
                    {
                        range81.Color = Color.Orange;
                        gh82.ForegroundColor = Color.Orange;
                    }
                    range91.Value = Global.msDatacdc.ElementAt(ctrd).Ltetraffic;
                    gh91.Text = Global.msDatacdc.ElementAt(ctrd).Ltetraffic.ToString();
                    gh92.Text = Global.msDatacdcchange.ElementAt(ctrd).Ltetraffic.ToString() + " %";
                    if (Global.msDatacdcchange.ElementAt(ctrd).Ltetraffic >= 0)
                    {
                        range91.Color = Color.LightGreen;
                        gh92.ForegroundColor = Color.LightGreen;
                    }
                    else
                    {
                        range91.Color = Color.Orange;
                        gh92.ForegroundColor = Color.Orange;
                    }
                    // Site counts are divided by 100 for the bar and gradient, while the text
                    // keeps the full figure; for example a Site2g of 1200 gives 12 on bar5 and
                    // "1200" in text51.
                    bar5.Value = Global.msDatacdc.ElementAt(ctrd).Site2g/ 100;
                    grad5.Value = Global.msDatacdc.ElementAt(ctrd).Site2g / 100;
                    text51.Text = Global.msDatacdc.ElementAt(ctrd).Site2g.ToString();
                    text52.Text = Global.msDatacdcchange.ElementAt(ctrd).Site2g.ToString();
                    bar6.Value = Global.msDatacdc.ElementAt(ctrd).Site3g / 100;
                    grad6.Value = Global.msDatacdc.ElementAt(ctrd).Site3g / 100;
                    text61.Text = Global.msDatacdc.ElementAt(ctrd).Site3g.ToString();
                    text62.Text = Global.msDatacdcchange.ElementAt(ctrd).Site3g.ToString();
                    bar7.Value = Global.msDatacdc.ElementAt(ctrd).Site4g / 100;
                    grad7.Value = Global.msDatacdc.ElementAt(ctrd).Site4g / 100;
                    text71.Text = Global.msDatacdc.ElementAt(ctrd).Site4g.ToString();
                    text72.Text = Global.msDatacdcchange.ElementAt(ctrd).Site4g.ToString();
                    // Physical sites are passed to the bar and gradient with no scaling, unlike
                    // the other site and subscriber rows.
                    bar8.Value = Global.msDatacdc.ElementAt(ctrd).Physicalsites;
                    grad8.Value = Global.msDatacdc.ElementAt(ctrd).Physicalsites;
                    text81.Text = Global.msDatacdc.ElementAt(ctrd).Physicalsites.ToString();
                    text82.Text = Global.msDatacdcchange.ElementAt(ctrd).Physicalsites.ToString();
                }
            }
        }


        /// <summary>
        /// Runs each time the page appears, so both fetches and the redraw repeat on every
        /// appearance.
        /// </summary>
        protected override async void OnAppearing()
        {

            base.OnAppearing();
            // The shared operator name and code are reset to "reference" on every appearance,
            // before any fetch runs.
            Global.operatorName = "reference";
            Global.operatorCode = "reference";
      
            // The combo box binds to Global.msData, which is separate from the two lists that
            // CallBenchmark reads.
            comboBox.BindingContext = Global.msData;
            // Global.cdcCall is set just before each fetch. The second assignment runs only after
            // the first await completes, so each fetch runs with its own value of the flag.
            Global.cdcCall = "maincall";
            await cdcManager.GetTodoItemsAsync(true);
            Global.cdcCall = "improvementcall";
            await cdcchangeManager.GetTodoItemsAsync(true);
         
            // Called only after both awaits finish, because it reads Global.msDatacdc and
            // Global.msDatacdcchange together by the same index.
            CallBenchmark();
        }

    }
}
