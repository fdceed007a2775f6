/*
 * Maps one row of per-operator figures to JSON through Newtonsoft's JsonProperty attributes, with
 * Id, Ops and Ind as strings and every other value as a double. Each property only reads or writes
 * its private field, so nothing is computed, checked or kept consistent across values. A missing
 * key leaves its double at 0.0 and a JSON null for one makes Newtonsoft throw, so a payload must
 * carry a number, or omit the key, for every figure. The one key that differs from its C# property
 * name is "sub3g", which Subs3g uses.
 */
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tblmsdatacdc
    {
        private string id;
        private string ops;
       
        /// <summary>
        /// Ind is the only string among the measured values; it sits with them but is never
        /// converted to a number here.
        /// </summary>
        private string ind;
        /// <summary>
        /// Each figure is a double, so a JSON integer such as 120 is accepted and stored as 120.0,
        /// and fractional values pass through unchanged.
        /// </summary>
        private double npsnational;
        private double npsookla;
        private double subs2g;
        /// <summary>
        /// The field is named sub3g, the property Subs3g and the JSON key "sub3g", so JSON must use
        /// "sub3g" even though its neighbours use "subs2g" and "subs4g".
        /// </summary>
        private double sub3g;
        private double subs4g;
        /// <summary>
        /// Totalsubs is read and written as given; no code here adds Subs2g, Subs3g and Subs4g, so
        /// the total can differ from their sum, for example 100 against 40 + 30 + 20.
        /// </summary>
        private double totalsubs;
        private double cst3g;
        private double cst2g;
        private double tch;
        private double mttr;
        private double automation;
        private double ltespectrum;
        private double voltevoicetraffic;
        private double totaltraffic;
        private double ltetraffic;
        /// <summary>
        /// Site counts are doubles like the other figures, so a value such as 12.5 is stored as is
        /// and no rounding to whole sites happens here.
        /// </summary>
        private double site2g;
        private double site3g;
        private double site4g;
        private double physicalsites;
        private double throughput3g;
        private double throughput4g;


        [JsonProperty(PropertyName = "throughput4g")]
        public double Throughput4g
        {
            get { return throughput4g; }
            set { throughput4g = value; }
        }
        [JsonProperty(PropertyName = "throughput3g")]
        public double Throughput3g
        {
            get { return throughput3g; }
            set { throughput3g = value; }
        }
        [JsonProperty(PropertyName = "physicalsites")]
        public double Physicalsites
        {
            get { return physicalsites; }
            set { physicalsites = value; }
        }
        [JsonProperty(PropertyName = "site4g")]
        public double Site4g
        {
            get { return site4g; }
            set { site4g = value; }
        }
        [JsonProperty(PropertyName = "site3g")]
        public double Site3g
        {
            get { return site3g; }
            set { site3g = value; }
        }
        [JsonProperty(PropertyName = "site2g")]
        public double Site2g
        {
            get { return site2g; }
            set { site2g = value; }
        }
        [JsonProperty(PropertyName = "ltetraffic")]
        public double Ltetraffic
        {
            get { return ltetraffic; }
            set { ltetraffic = value; }
        }
        [JsonProperty(PropertyName = "totaltraffic")]
        public double Totaltraffic
        {
            get { return totaltraffic; }
            set { totaltraffic = value; }
        }
        [JsonProperty(PropertyName = "voltevoicetraffic")]
        public double Voltevoicetraffic
        {
            get { return voltevoicetraffic; }
            set { voltevoicetraffic = value; }
        }
        [JsonProperty(PropertyName = "ltespectrum")]
        public double Ltespectrum
        {
            get { return ltespectrum; }
            set { ltespectrum = value; }
        }
        [JsonProperty(PropertyName = "automation")]
        public double Automation
        {
            get { return automation; }
            set { automation = value; }
        }
        [JsonProperty(PropertyName = "mttr")]
        public double Mttr
        {
            get { return mttr; }
            set { mttr = value; }
        }
        [JsonProperty(PropertyName = "tch")]
        public double Tch
        {
            get { return tch; }
            set { tch = value; }
        }
        [JsonProperty(PropertyName = "cst2g")]
        public double Cst2g
        {
            get { return cst2g; }
            set { cst2g = value; }
        }
        [JsonProperty(PropertyName = "cst3g")]
        public double Cst3g
        {
            get { return cst3g; }
            set { cst3g = value; }
        }
        [JsonProperty(PropertyName = "totalsubs")]
        public double Totalsubs
        {
            get { return totalsubs; }
            set { totalsubs = value; }
        }
        [JsonProperty(PropertyName = "subs4g")]
        public double Subs4g
        {
            get { return subs4g; }
            set { subs4g = value; }
        }
        /// <summary>
        /// The property Subs3g maps to the key "sub3g"; renaming the property keeps that key, while
        /// changing the attribute string breaks reading existing payloads.
        /// </summary>
        [JsonProperty(PropertyName = "sub3g")]
        public double Subs3g
        {
            get { return sub3g; }
            set { sub3g = value; }
        }
        [JsonProperty(PropertyName = "subs2g")]
        public double Subs2g
        {
            get { return subs2g; }
            set { subs2g = value; }
        }
        [JsonProperty(PropertyName = "npsookla")]
        public double Npsookla
        {
            get { return npsookla; }
            set { npsookla = value; }
        }
        [JsonProperty(PropertyName = "npsnational")]
        public double Npsnational
        {
            get { return npsnational; }
            set { npsnational = value; }
        }
        [JsonProperty(PropertyName = "ind")]
        public string Ind
        {
            get { return ind; }
            set { ind = value; }
        }
        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [JsonProperty(PropertyName = "ops")]
        public string Ops
        {
            get { return ops; }
            set { ops = value; }
        }
    }
}
