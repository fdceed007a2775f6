/*
 * Supplies view data for the login area's map views. ViewModel copies each record of
 * Global.MapData into an ElectionData, marks the shared Global.MapUpdated flag, and fills pData
 * with a single fixed PerformData entry. CustomMarker adds an image source to a map marker.
 */
using Syncfusion.SfMaps.XForms;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace galbero.LogIn
{
    /// <summary>
    /// The collections are filled once, in the constructor, from whatever Global.MapData holds at
    /// that moment; later changes to Global.MapData are not picked up.
    /// </summary>
    public class ViewModel 
    {
        public ObservableCollection<ElectionData> Data { get; set; }
        public ObservableCollection<PerformData> pData { get; set; }
        public ViewModel()
        {
            this.Data = new ObservableCollection<ElectionData>();
            // When Global.MapData is null, Data stays empty and Global.MapUpdated is left
            // unchanged.
            if (Global.MapData != null)
            {
                this.Data.Clear();

                for (int i = 0; i < Global.MapData.Count; i++)
                {
                    // Arguments are positional: Ns1 feeds both the candidate text and the electors
                    // number, then Ns2, Total and Costpersite fill defend, farm and hunt in that
                    // order.
                    this.Data.Add(new ElectionData
                    (

                        /*State*/ Global.MapData.ElementAt(i).State.ToString(),
                        /*Candidate*/Global.MapData.ElementAt(i).Ns1.ToString(),
                        /*Electors*/Global.MapData.ElementAt(i).Ns1,
                        /*Perform*/Global.MapData.ElementAt(i).Um3,
                        /*Status*/Global.MapData.ElementAt(i).Um2.ToString(),
                        /*Statmsg*/Global.MapData.ElementAt(i).Nsp.ToString(),
                         /*defend*/Global.MapData.ElementAt(i).Ns2,
                        Global.MapData.ElementAt(i).Total,
                        Global.MapData.ElementAt(i).Costpersite,
                        Global.MapData.ElementAt(i).Vis1,
                        Global.MapData.ElementAt(i).Op1.ToString(),
                        Global.MapData.ElementAt(i).Ns3.ToString()
                     )
                   );
                    // The flag is set only once index 6 is reached, so MapData needs at least
                    // seven records. With a Count of 7 it becomes true at i = 6; with a Count of 6
                    // the loop stops at i = 5 and the flag keeps its earlier value, because it is
                    // never reset to false here.
                    if (i > 5)
                    {
                        Global.MapUpdated = true;

                    }
                }
            }

            // pData always holds exactly this one entry built from literal values, whatever is in
            // Global.MapData.
            this.pData = new ObservableCollection<PerformData>();
            this.pData.Add(new PerformData
                    (
                        /*State*/ "Saudi Arabia",
                        "Operator One",
                        "operatorone",
                          /*Candidate*/"290",
                        /*Electors*/490,
                        /*Perform*/170,
                        /*Alocation*/"25",
                        /*Along*/"44",
                        "Orange",
                        "Off track. BA support required for WFM"
        )
                   );

        }
    }
    /// <summary>
    /// Holds one map record as settable properties; it does not raise change notifications, so a
    /// bound view sees only the values given at construction.
    /// </summary>
    public class ElectionData
    {

        /// <summary>
        /// The parameter order differs from the property order: defend comes before farm and hunt,
        /// so positional callers must follow this signature.
        /// </summary>
        public ElectionData(string state, string candidate, double electors, double perform, string status, string statmsg, double defend, double farm, double hunt, string vis1, string vis2, string vis3)
        {
            this.State = state;
            this.Candidate = candidate;
            this.Electors = electors;
            this.Perform = perform;
            this.Status = status;
            this.Statmsg = statmsg;
            this.Farm = farm;
            this.Hunt = hunt;
            this.Defend = defend;
            this.Vis1 = vis1;
            this.Vis2 = vis2;
            this.Vis3 = vis3;

        }

        public double Farm { get; set; }
        public double Defend { get; set; }
        public double Hunt { get; set; }
        public string Vis3 { get; set; }
        public string Vis2 { get; set; }
        public string Vis1 { get; set; }
        public string Statmsg { get; set; }
        public string State { get; set; }

        public string Candidate { get; set; }
        public double Electors { get; set; }
        public double Perform { get; set; }
        public string Status { get; set; }


    }

    public class PerformData
    {

        /// <summary>
        /// Unlike ElectionData, electors and perform are integers and the coordinates alat and
        /// along are kept as strings.
        /// </summary>
        public PerformData(string state, string opname, string opcode, string candidate, int electors, int perform, string alat, string along, string performcolor,string statmsg)
        {
            this.State = state;
            this.Alat = alat;
            this.Along = along;
            this.Candidate = candidate;
            this.Electors = electors;
            this.Perform = perform;
            this.Performcolor = performcolor;
            this.Opname = opname;
            this.Opcode = opcode;
            this.Statmsg = statmsg;
        }
        public string Statmsg { get; set; }
        public string Candidate { get; set; }
        public int Electors { get; set; }
        public int Perform { get; set; }

        public string Opname { get; set; }

        public string Opcode { get; set; }


        public string State { get; set; }

        public string Alat { get; set; }
        public string Along { get; set; }
        public string Performcolor { get; set; }
    }
    /// <summary>
    /// Adds an image to a standard map marker so that a marker template can bind to ImageName.
    /// </summary>
    public class CustomMarker : MapMarker
    {
        public ImageSource ImageName { get; set; }
    }
}
