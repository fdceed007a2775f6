/*
 * Turns each record in the shared Global.salesdata list into a Kanban card with order, source,
 * destination and a relative age label. The constructor does all the work. For each record it
 * parses the update time, falling back to the creation time, and turns the gap to now into text
 * such as "Today" or "3 weeks ago". It then reads a true/false flag from Body1 and adds the card
 * to Cards, which stays empty when Global.salesdata is null.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Xamarin.Forms.Internals;

namespace galbero.MellaFen
{
    /// <summary>
    /// Keeps every member through the Xamarin linker, so properties reached only by data binding
    /// still exist at run time.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class KanbanCustomViewModel
    {
        //initialize ObservableCollection
        public ObservableCollection<CustomKanbanModel> Cards { get; set; }

        //Last order ID
        public int LastOrderID { get; set; }

        //fill the cards from the sales data
        public KanbanCustomViewModel()
        {
            LastOrderID = 16365;
            Cards = new ObservableCollection<CustomKanbanModel>();
            if (Global.salesdata != null)
            {
                Cards.Clear();
                for (int i=0; i < Global.salesdata.Count; i++)
                {
                   string postingdate = "No new update";
                 int  days=0, hours=0;
                    try
                    {
                        // Only the first 16 characters are parsed, so they must match MM/dd/yyyy
                        // HH:mm exactly and any seconds are dropped; a null, short or differently
                        // formatted value throws and sends control to the catch.
                        var postdate = DateTime.ParseExact(Global.salesdata.ElementAt(i).UpdatedAt.Substring(0, 16), "MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                        var currenttime = DateTime.Now;
                        TimeSpan timeDifference = currenttime - postdate;
                        days = timeDifference.Days;

                        //calculate no of hours
                         timeDifference = currenttime - postdate;
                        // Hours is the leftover part after whole days (0 to 23), not the total, so
                        // a gap of 1 day 5 hours gives days 1, hours 5.
                        hours = timeDifference.Hours;
                    }
                    catch
                    {
                        // If CreatedAt also fails to parse, the exception leaves the constructor.
                        var postdate = DateTime.ParseExact(Global.salesdata.ElementAt(i).CreatedAt.Substring(0, 16), "MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
                        var currenttime = DateTime.Now;
                        //first calculate days ago
                        TimeSpan timeDifference = currenttime - postdate;
                        days = timeDifference.Days;

                        //calculate no of hours
                         timeDifference = currenttime - postdate;
                        hours = timeDifference.Hours;

                    }
                   
             //calculate days
             if (days<=0)
                    {
                        // With less than a day elapsed, up to 12 hours reads "Today" and 13 to 23
                        // hours reads "Yesterday"; a future time gives zero or negative values and
                        // reads "Today".
                        if (hours <=12)
                        {
                            postingdate= "Today";
                        }else
                            postingdate= "Yesterday";
                  }else if(days==1)
                    {
                        postingdate = "Yesterday";
                    }
                    else if (days > 1 && days < 7)
                    {
                        postingdate = days.ToString()+ " days ago";
                    }else if(days>=7 && days<30)
                    {
                        // Whole weeks by integer division: 10 days gives "1 week ago", 20 days
                        // gives "2 weeks ago"; 30 days or more falls to "More than a month".
                        days = days / 7;
                        if (days==1)
                        {
                            postingdate = days.ToString() + " week ago"; 
                        }
                        else
                        postingdate = days.ToString() + " weeks ago";
                    }
                    else
                        postingdate = "More than a month";
                    bool destination = false;
                    // destination node
                   var value = Global.salesdata.ElementAt(i).Body1.ToLower();
                            // After lowercasing, only "true" sets the flag; any other text leaves
                            // it false.
                            if (value == "false")
                                {
                                    destination = false;
                                }
                                else if (value == "true")
                                {
                                    destination = true;
                                }
                    // ID is the position in the list while OrderID is the record's own Id;
                    // ImageURL takes Requester and Tags holds Body twice.
                    Cards.Add(new CustomKanbanModel()
                    {
                        ID = i,
                        OrderID = Global.salesdata.ElementAt(i).Id,
                        Title = Global.salesdata.ElementAt(i).Heading,
                        ImageURL = Global.salesdata.ElementAt(i).Requester,
                        AnimationDuration = 2000,
                        Category = Global.salesdata.ElementAt(i).Heading,
                        Description = Global.salesdata.ElementAt(i).Body,
                        Source = Global.salesdata.ElementAt(i).Body2,
                        Destination=destination,
                        Createdat=postingdate,
                        ColorKey = "Orange",
                        Rating = 0,
                        Tags = new string[] { Global.salesdata.ElementAt(i).Body, Global.salesdata.ElementAt(i).Body}
                    });
                }
            }
        }
        
    }
    /// <summary>
    /// Extends Syncfusion's KanbanModel with order fields; Createdat holds the relative age text,
    /// not a timestamp.
    /// </summary>
    public class CustomKanbanModel : Syncfusion.SfKanban.XForms.KanbanModel
        {
        //Property for rating
        public float Rating { get; set; }

        //Property for ordder ID
        public string OrderID { get; set; }

        //Property for animation duration
        public Int32 AnimationDuration { get; set; }

        //Property for source node
        public string Source { get; set; }

        //Property for destination node
        public Boolean Destination { get; set; }

        //Property for createdat
        public String Createdat { get; set; }

    }
}
