/*
 * Builds kanban cards from the records in Global.KanbanData when the view model is constructed.
 * For each record, the constructor picks a card colour from a fixed set and turns the creation
 * timestamp into a relative-age label. It then copies the record's fields into a
 * CustomKanbanModel, which extends the library's KanbanModel with extra display fields. Cards is
 * filled only in the constructor, so later changes to Global.KanbanData do not reach it.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Syncfusion.SfKanban.XForms;
using Xamarin.Forms.Internals;

namespace galbero.MimeLor
{
    [Preserve(AllMembers = true)]
    public class KanbanCustomViewModel
    {
        /// <summary>
        /// Holds one card for each record whose fields were read without an exception. Being an
        /// ObservableCollection, it raises change notifications when cards are added.
        /// </summary>
        public ObservableCollection<CustomKanbanModel> Cards { get; set; }

        /// <summary>
        /// Set to 16365 in the constructor and not changed anywhere else in this class.
        /// </summary>
        public int LastOrderID { get; set; }

        public KanbanCustomViewModel()
        {
            this.LastOrderID = 16365;
            this.Cards = new ObservableCollection<CustomKanbanModel>();
            // When KanbanData is null, Cards stays empty.
            if (Global.KanbanData != null)
            {
                this.Cards.Clear();
                for (int i = 0; i < Global.KanbanData.Count; i++)
                {
                    string CardColor = Global.KanbanData.ElementAt(i).Credit_status;
                    // Any status outside the nine listed names, including null, falls back to
                    // LightSalmon. For example, "Red" becomes "LightSalmon".
                    if (CardColor != "LightSalmon" && CardColor != "Azure" && CardColor != "LightGreen" && CardColor != "Orange" && CardColor != "LightCoral" && CardColor != "OrangeBlue" && CardColor != "DeepSkyBlue" && CardColor != "OrangeRed" && CardColor != "LightYellow")
                    {
                        CardColor = "LightSalmon";
                    }

                    string RatingText = "No new update";
                    int RatingNumeric = 0;
                    // Stays true only when the timestamp parses, which is what separates "No new
                    // update" from a zero-day age.
                    bool hasDate = true;
                    try
                    {
                        // Substring throws when CreatedAt is null or shorter than 16 characters,
                        // so the card then shows "No new update". The invariant culture is used
                        // for parsing. For example, "03/14/2024 09:30:00" is cut to
                        // "03/14/2024 09:30".
                        DateTime dt = DateTime.ParseExact(Global.KanbanData.ElementAt(i).CreatedAt.Substring(0, 16), "MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                        // Days counts whole days and drops the remainder, so 1 day 23 hours gives
                        // 1. A timestamp in the future gives a negative number, which is labelled
                        // "Submitted today".
                        int diffInDays = (DateTime.Now - dt).Days;
                        RatingNumeric = diffInDays;
                    }
                    catch
                    {
                        RatingText = "No new update";
                        RatingNumeric = 0;
                        hasDate = false;
                    }
                    if (!hasDate)
                    {
                        RatingText = "No new update";
                    }
                    else if (RatingNumeric <= 0)
                    {
                        RatingText = "Submitted today";
                    }
                    else if (RatingNumeric == 1)
                    {
                        RatingText = "Submitted yesterday";
                    }
                    else
                    {
                        // For example, a card created 3 days and 5 hours ago gives 3 and shows "3
                        // days ago".
                        RatingText = RatingNumeric.ToString() + " days ago";
                    }


                    try
                    {
                        // A failure while reading any field skips only this card. Because ID is
                        // the loop index, a skipped card leaves a gap in the IDs. Title carries
                        // the colour name, while ColorKey is always "Orange".
                        this.Cards.Add(new CustomKanbanModel()
                        {
                            ID = i,
                            OrderID = Global.KanbanData.ElementAt(i).Id,
                            Title = CardColor,
                            ImageURL = Global.KanbanData.ElementAt(i).Postcode,
                            AnimationDuration = 2000,
                            Category = Global.KanbanData.ElementAt(i).Confirmationdate,
                            Description = Global.KanbanData.ElementAt(i).Long_comment,
                            Source = Global.KanbanData.ElementAt(i).Agent_name,
                            Destination = Global.KanbanData.ElementAt(i).Lead_email,
                            Createdat = RatingText,
                            ColorKey = "Orange",
                            Rating = Global.KanbanData.ElementAt(i).Totalassign,
                            Tags = new string[] { Global.KanbanData.ElementAt(i).Service_category, Global.KanbanData.ElementAt(i).Service_subcategory },
                        });
                    }
                    catch { }
                }
            }
        }
    }

    public class CustomKanbanModel : KanbanModel
    {
        public float Rating { get; set; }
        public string OrderID { get; set; }

        public int AnimationDuration { get; set; }

        public string Source { get; set; }

        public string Destination { get; set; }

        /// <summary>
        /// Holds the relative-age label built above, not a raw timestamp.
        /// </summary>
        public string Createdat { get; set; }
    }
}
