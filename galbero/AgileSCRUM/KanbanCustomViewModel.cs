/*
 * Builds the cards for an SfKanban board from the static Global.KanbanData list, all inside the
 * constructor. When the list has records, the first record's fields are copied into Global fields.
 * Each record then becomes a CustomKanbanModel whose Createdat holds a relative age label, worked
 * out from its CreatedAt text against the current local time. The class has no other code that
 * adds to Cards.
 */
using System;
using System.Linq;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using System.Collections.ObjectModel;
using Syncfusion.DataSource;
using Newtonsoft.Json;
using System.Net.Http;
using galbero.Models;

namespace galbero.AgileSCRUM
{
    /// <summary>
    /// Tells the Xamarin linker to keep every member, so members reached only through binding or
    /// reflection are not stripped.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class KanbanCustomViewModel
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public KanbanCustomViewModel()
        {
            LastOrderID = 16365;
            // Cards is created before the data check, so it is an empty collection rather than
            // null when KanbanData is null or empty.
            Cards = new ObservableCollection<CustomKanbanModel>();

            if (Global.KanbanData != null && Global.KanbanData.Count > 0)
            {
                Cards.Clear();
                // Copies the first record's fields into static Global members, overwriting what
                // they held; lead_email comes from Global.UserID instead.
                Global.GlobalLeadID = Global.KanbanData.ElementAt(0).Id;
                Global.agent_name = Global.KanbanData.ElementAt(0).Agent_name;
                Global.leadSourceName = Global.KanbanData.ElementAt(0).Sourcename;
                Global.leadCountry = Global.KanbanData.ElementAt(0).UserCountry;
                Global.Rating = Global.KanbanData.ElementAt(0).Rating;
                Global.lead_name = Global.KanbanData.ElementAt(0).Lead_name;
                Global.lead_email = Global.UserID;
                Global.lead_contact = Global.KanbanData.ElementAt(0).Lead_contact; 
                Global.postcode = Global.KanbanData.ElementAt(0).Postcode;
                Global.city = Global.KanbanData.ElementAt(0).City;
                Global.service_category = Global.KanbanData.ElementAt(0).Service_category;
                Global.service_subcategory = Global.KanbanData.ElementAt(0).Service_subcategory;
                Global.credit_status = Global.KanbanData.ElementAt(0).Credit_status;
                Global.long_comment = Global.KanbanData.ElementAt(0).Long_comment;
                Global.heading = Global.KanbanData.ElementAt(0).Heading;
                Global.isDuplicate = Global.KanbanData.ElementAt(0).IsDuplicate;
                Global.totalassign = Global.KanbanData.ElementAt(0).Totalassign;
                Global.confirmationDate = Global.KanbanData.ElementAt(0).Confirmationdate;
                Global.assignedto = Global.KanbanData.ElementAt(0).Assignedto;
                // Builds one card per record, in list order; ret, days and hours are reset on
                // every pass, so one record's age never carries into the next.
                for (int i = 0; i < Global.KanbanData.Count; i++)
                {
                    string ret = "No new update";
                    int days = 0;
                    int hours = 0;
                    try
                    {
                        // Parses only the first 16 characters, in the exact MM/dd/yyyy HH:mm form
                        // with invariant culture; a shorter string or another layout throws, and
                        // the catch below absorbs it.
                        DateTime con_date = DateTime.ParseExact(Global.KanbanData.ElementAt(i).CreatedAt.Substring(0, 16), "MM/dd/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture);
                        DateTime currentDate = DateTime.Now;
                        // The span is taken against local now, so the parsed text counts as local
                        // time; Days and Hours are its whole-day and leftover-hour parts.
                        TimeSpan difference = currentDate - con_date;
                        days = difference.Days;
                        difference = currentDate - con_date;
                        hours = difference.Hours;
                    }
                    catch
                    {
                        // On a parse failure, days and hours stay at 0, so the checks below
                        // replace this label with "Today".
                        ret = "No new update";
                        days = 0;
                    }
                    // A span under a day is split at 12 hours: 5 hours ago gives "Today" and 14
                    // hours ago gives "Yesterday"; a future timestamp has negative hours and also
                    // gives "Today".
                    if (days <= 0)
                    {
                        if(hours <= 12)
                        {
                            ret = "Today";
                        }
                        else
                        {
                            ret = "Yesterday";
                        }
                    }
                    else if (days == 1)
                    {
                        ret = "Yesterday";
                    }
                    else if (days > 1 && days < 7)
                    {
                        ret = days.ToString() + " days ago";
                    }
                    else if (days >= 7 && days < 30)
                    {
                        // Integer division floors to whole weeks: 7 to 13 days give "1 week ago",
                        // 20 days gives "2 weeks ago" and 29 days gives "4 weeks ago".
                        days = days / 7;
                        if (days == 1)
                        {
                            ret = days.ToString() + " week ago";
                        }
                        else
                        {
                            ret = days.ToString() + " weeks ago";
                        }                        
                    }
                    else
                    {
                        ret = "More than a month";
                    }

                    // ID is the loop index, and Category (the confirmation date) decides which
                    // board column the card lands in. ImageURL carries the postcode, Rating the
                    // assignment total and Tags the service category and subcategory; ColorKey and
                    // AnimationDuration are the same for every card.
                    Cards.Add(new CustomKanbanModel()
                    {
                        ID = i,
                        OrderID = Global.KanbanData.ElementAt(i).Id,
                        Title = Global.KanbanData.ElementAt(i).Lead_name,
                        ImageURL = Global.KanbanData.ElementAt(i).Postcode,
                        AnimationDuration = 2000,
                        Category = (object)Global.KanbanData.ElementAt(i).Confirmationdate,
                        Description = Global.KanbanData.ElementAt(i).Long_comment,
                        Source = Global.KanbanData.ElementAt(i).Agent_name,
                        Destination = Global.KanbanData.ElementAt(i).Lead_email,
                        Createdat = ret,
                        ColorKey = "Orange",
                        Rating = (float)Global.KanbanData.ElementAt(i).Totalassign,
                        Tags = new string[] { (string)Global.KanbanData.ElementAt(i).Service_category, (string)Global.KanbanData.ElementAt(i).Service_subcategory }
                    });
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the last order ID.
        /// </summary>
        /// <value>The last order ID.</value>
        public int LastOrderID { get; set; }

        /// <summary>
        /// Gets or sets the cards.
        /// </summary>
        /// <value>The cards.</value>
        public ObservableCollection<CustomKanbanModel> Cards { get; set; }

        #endregion
    }
}
