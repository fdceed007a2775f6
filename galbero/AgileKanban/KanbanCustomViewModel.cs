/*
 * Turns each entry of Global.KanbanData into a CustomKanbanModel card for a Syncfusion Kanban
 * board, held in the observable Cards collection. The constructor does all the work in one pass.
 * For each entry it parses CreatedAt, turns the age in days into a short label, then copies the
 * entry's fields onto a new card. When Global.KanbanData is null the collection stays empty.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Syncfusion.SfGauge.XForms;
using Syncfusion.SfKanban.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace galbero.AgileKanban
{
    /// <summary>
    /// Asks the Xamarin linker to keep all members of the class, so none are stripped from the
    /// build.
    /// </summary>
    [Preserve(AllMembers = true)]

    public class KanbanCustomViewModel
    {
        /// <summary>
        /// Observable so a bound board sees cards as they are added; the constructor fills it with
        /// one card per entry that builds without error.
        /// </summary>
        public ObservableCollection<CustomKanbanModel> Cards { get; set; }

        public int LastOrderID { get; set; }

        public KanbanCustomViewModel()
        {
            LastOrderID = 16365;

            Cards = new ObservableCollection<CustomKanbanModel>();
            if (Global.KanbanData != null)
            {
                Cards.Clear();
                // The loop index becomes each card's ID, so an entry that fails to build leaves a
                // gap in the IDs instead of renumbering later cards.
                for (int i = 0; i < Global.KanbanData.Count; i++)
                {
                    string createdat = "No new update";
                    int days = 0;
                    try
                    {
                        var dateStr = Global.KanbanData.ElementAt(i).CreatedAt;

                        DateTime cdate = DateTime.Parse(dateStr);

                        // TimeSpan.Days counts whole days only, so 23 hours ago gives 0, and a
                        // CreatedAt in the future gives a negative count.
                        days = (DateTime.Now - cdate).Days;

                    }
                    catch
                    {
                        // Reached when DateTime.Parse rejects the string or gets null.
                        createdat = "Updated long ago";
                        // 110 lands in the 90-or-more band of the label chain below.
                        days = 110;
                    }


                    // Bands are tested from the top down and the first match wins: 0 or less gives
                    // "Updated today", 1 gives "Updated yesterday", 20 fails the 90, 60 and 30
                    // tests and stops at "More than 2 weeks", and 5 falls through to "5 days ago".
                    if (days <= 0)
                            createdat = "Updated today";
                        else if (days == 1)
                            createdat = "Updated yesterday";
                        else if (days >= 90)
                            createdat = "More than 3 months";
                        else if (days >= 60)
                            createdat = "More than 2 months";
                        else if (days >= 30)
                            createdat = "More than a month";
                        else if (days >= 14)
                            createdat = "More than 2 weeks";
                        else if (days >= 7)
                            createdat = "More than a week";
                        else
                            createdat = days.ToString() + " days ago";
                    
                    



                    try
                    {
                        // Any exception while reading the entry or building the card is swallowed,
                        // so that entry gets no card and the loop goes on; Tags pairs the service
                        // category with its subcategory.
                        Cards.Add(new CustomKanbanModel()
                        {
                            ID = i,
                            OrderID = Global.KanbanData.ElementAt(i).Id,
                            Title = Global.KanbanData.ElementAt(i).Heading,
                            ImageURL = Global.KanbanData.ElementAt(i).Postcode,
                            AnimationDuration = 2000,
                            Category = Global.KanbanData.ElementAt(i).Confirmationdate,
                            Description = Global.KanbanData.ElementAt(i).Heading,
                            Source = Global.KanbanData.ElementAt(i).Agent_name,
                            Destination = Global.KanbanData.ElementAt(i).Service_category,
                            Createdat = createdat,
                            ColorKey = "Orange",
                            Rating = Global.KanbanData.ElementAt(i).Totalassign,
                            Tags = new string[]
                                     {
                                     Global.KanbanData.ElementAt(i).Service_category,
                                     Global.KanbanData.ElementAt(i).Service_subcategory
                                     }
                        });
                    }
                    catch { }
                }
            }
			
        }
    }

    /// <summary>
    /// Card type for the board, adding to KanbanModel the display properties that the view model
    /// fills from each entry.
    /// </summary>
    public class CustomKanbanModel : KanbanModel
    {
        /// <summary>
        /// Value of the star to rating pattern.
        /// </summary>
        public float Rating { get; set; }

        /// <summary>
        /// Value of the order id .
        /// </summary>
        public string OrderID { get; set; }

        /// <summary>
        /// Duration of progress bar
        /// </summary>
        public int AnimationDuration { get; set; }


        /// <summary>
        /// Source of the summary
        /// </summary>
        public string Source { get; set; }


        /// <summary>
        /// Destination of the summary.
        /// </summary>
        public string Destination { get; set; }


        /// <summary>
        /// Created at the summary.
        /// </summary>
        public string Createdat { get; set; }
    }
}
