/*
 * Holds one record for Newtonsoft.Json, binding each field through JsonProperty to a key spelled
 * like the field. Text values stay strings, while most numeric values are doubles. A key missing
 * from the JSON therefore leaves a double at 0, and a JSON null on a double key makes
 * deserialization fail. Several values come in numbered sets (ns, um, com and op with suffixes 1
 * to 3), each a separate property with no logic tying them together.
 */
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tblmapdata
    {
        private string id;
        private string state;
        /// <summary>
        /// along and alat are doubles read from numeric JSON. Newtonsoft's conversion also accepts
        /// a quoted numeric string, but non-numeric text throws.
        /// </summary>
        private double along;
        private double alat;
        private double nsp;
        private double ns;
        private double um;
        private string com;
        private string op;
        private double ns1;
        private double um1;
        private string com1;
        /// <summary>
        /// op1 is a double even though op, op2 and op3 are strings. A text value under "op1"
        /// therefore fails to convert, while the same text under "op2" is kept.
        /// </summary>
        private double op1;
        private double ns2;
        private double um2;
        private string com2;
        private string op2;
        private double ns3;
        private double um3;
        private string com3;
        private string op3;
        private string status;
        private string salesmsg;
        private string deliverymsg;
        private string vis1;
        private string vis2;
        private string vis3;

        /// <summary>
        /// isms and iscountry are doubles, not bools, so a test compares numbers. When the key is
        /// absent the value stays 0.
        /// </summary>
        private double isms;
        private double iscountry;
        private double costpersite;
        private string operatorname;
        private string cu;
        private double total;
        private string operatormindset;
        private string opportunitytype;
        private string opportunitydetails;
        private double engagement;
        private double op1defend;
        private double op1farm;
        private double op1hunt;
        private double op1r;

        /// <summary>
        /// op1hunt, op1farm, op1defend and op1r are separate keys, and none of them is computed
        /// from Op1 or from each other.
        /// </summary>
        [JsonProperty(PropertyName = "op1hunt")]
        public double Op1hunt
        {
            get { return op1hunt; }
            set { op1hunt = value; }
        }
        [JsonProperty(PropertyName = "op1farm")]
        public double Op1farm
        {
            get { return op1farm; }
            set { op1farm = value; }
        }
        [JsonProperty(PropertyName = "op1defend")]
        public double Op1defend
        {
            get { return op1defend; }
            set { op1defend = value; }
        }
        [JsonProperty(PropertyName = "op1r")]
        public double Op1r
        {
            get { return op1r; }
            set { op1r = value; }
        }

        /// <summary>
        /// engagement is a double here, while tblmoaimap holds a key of the same name as int.
        /// </summary>
        [JsonProperty(PropertyName = "engagement")]
        public double Engagement
        {
            get { return engagement; }
            set { engagement = value; }
        }
        [JsonProperty(PropertyName = "opportunitydetails")]
        public string Opportunitydetails
        {
            get { return opportunitydetails; }
            set { opportunitydetails = value; }
        }

        [JsonProperty(PropertyName = "opportunitytype")]
        public string Opportunitytype
        {
            get { return opportunitytype; }
            set { opportunitytype = value; }
        }
        [JsonProperty(PropertyName = "operatormindset")]
        public string Operatormindset
        {
            get { return operatormindset; }
            set { operatormindset = value; }
        }
        /// <summary>
        /// total is stored as received; nothing here sums ns, um or any other value into it.
        /// </summary>
        [JsonProperty(PropertyName = "total")]
        public double Total
        {
            get { return total; }
            set { total = value; }
        }
        [JsonProperty(PropertyName = "cu")]
        public string Cu
        {
            get { return cu; }
            set { cu = value; }
        }
        [JsonProperty(PropertyName = "operatorname")]
        public string Operatorname
        {
            get { return operatorname; }
            set { operatorname = value; }
        }
        /// <summary>
        /// costpersite is a double, so a fractional amount such as 12.5 survives a round trip
        /// unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "costpersite")]
        public double Costpersite
        {
            get { return costpersite; }
            set { costpersite = value; }
        }
        [JsonProperty(PropertyName = "iscountry")]
        public double Iscountry
        {
            get { return iscountry; }
            set { iscountry = value; }
        }
        [JsonProperty(PropertyName = "isms")]
        public double Isms
        {
            get { return isms; }
            set { isms = value; }
        }
        [JsonProperty(PropertyName = "vis3")]
        public string Vis3
        {
            get { return vis3; }
            set { vis3 = value; }
        }
        [JsonProperty(PropertyName = "vis2")]
        public string Vis2
        {
            get { return vis2; }
            set { vis2 = value; }
        }
        [JsonProperty(PropertyName = "vis1")]
        public string Vis1
        {
            get { return vis1; }
            set { vis1 = value; }
        }
        [JsonProperty(PropertyName = "op")]
        public string Op
        {
            get { return op; }
            set { op = value; }
        }
        [JsonProperty(PropertyName = "op1")]
        public double Op1
        {
            get { return op1; }
            set { op1 = value; }
        }
        [JsonProperty(PropertyName = "op2")]
        public string Op2
        {
            get { return op2; }
            set { op2 = value; }
        }
        [JsonProperty(PropertyName = "op3")]
        public string Op3
        {
            get { return op3; }
            set { op3 = value; }
        }
        [JsonProperty(PropertyName = "state")]
        public string State
        {
            get { return state; }
            set { state = value; }
        }
        /// <summary>
        /// Alat and Along are doubles, keeping about 15 to 17 significant digits. tblmoaimap holds
        /// the same keys as float, with about 7.
        /// </summary>
        [JsonProperty(PropertyName = "alat")]
        public double Alat
        {
            get { return alat; }
            set { alat = value; }
        }
        [JsonProperty(PropertyName = "along")]
        public double Along
        {
            get { return along; }
            set { along = value; }
        }
        [JsonProperty(PropertyName = "nsp")]
        public double Nsp
        {
            get { return nsp; }
            set { nsp = value; }
        }
        /// <summary>
        /// status, salesmsg and deliverymsg are free text passed through as the JSON holds them,
        /// and nothing here restricts their values.
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// Id is text, not a number, so it can hold any identifier form the JSON supplies.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [JsonProperty(PropertyName = "salesmsg")]
        public string Salesmsg
        {
            get { return salesmsg; }
            set { salesmsg = value; }
        }
        [JsonProperty(PropertyName = "deliverymsg")]
        public string Deliverymsg
        {
            get { return deliverymsg; }
            set { deliverymsg = value; }
        }
        /// <summary>
        /// Ns, Um and Com form the unsuffixed set, and the numbered sets that follow repeat the
        /// same pattern of two doubles and one string.
        /// </summary>
        [JsonProperty(PropertyName = "ns")]
        public double Ns
        {
            get { return ns; }
            set { ns = value; }
        }
        [JsonProperty(PropertyName = "um")]
        public double Um
        {
            get { return um; }
            set { um = value; }
        }
        [JsonProperty(PropertyName = "com")]
        public string Com
        {
            get { return com; }
            set { com = value; }
        }



        /// <summary>
        /// Set 1 uses keys ns1, um1 and com1. Its op1 partner is declared earlier and, unlike the
        /// other op values, is a double.
        /// </summary>
        [JsonProperty(PropertyName = "ns1")]
        public double Ns1
        {
            get { return ns1; }
            set { ns1 = value; }
        }
        [JsonProperty(PropertyName = "um1")]
        public double Um1
        {
            get { return um1; }
            set { um1 = value; }
        }
        [JsonProperty(PropertyName = "com1")]
        public string Com1
        {
            get { return com1; }
            set { com1 = value; }
        }

        /// <summary>
        /// Set 2 pairs the ns2 and um2 doubles with com2 text, and its op2 stays a string.
        /// </summary>
        [JsonProperty(PropertyName = "ns2")]
        public double Ns2
        {
            get { return ns2; }
            set { ns2 = value; }
        }
        [JsonProperty(PropertyName = "um2")]
        public double Um2
        {
            get { return um2; }
            set { um2 = value; }
        }
        [JsonProperty(PropertyName = "com2")]
        public string Com2
        {
            get { return com2; }
            set { com2 = value; }
        }

        /// <summary>
        /// Set 3 mirrors set 2: ns3 and um3 default to 0 when missing, and com3 to null.
        /// </summary>
        [JsonProperty(PropertyName = "ns3")]
        public double Ns3
        {
            get { return ns3; }
            set { ns3 = value; }
        }
        [JsonProperty(PropertyName = "um3")]
        public double Um3
        {
            get { return um3; }
            set { um3 = value; }
        }
        /// <summary>
        /// com3 closes the list. Adding another set means new fields, properties and keys, since no
        /// collection holds them.
        /// </summary>
        [JsonProperty(PropertyName = "com3")]
        public string Com3
        {
            get { return com3; }
            set { com3 = value; }
        }




    }
}
