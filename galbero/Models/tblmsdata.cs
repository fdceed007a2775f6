/*
 * Maps one row of per-operator and per-country figures to JSON through Newtonsoft's JsonProperty
 * attributes, with every key the same as the lowercase field name. Values are held in private
 * fields behind plain get/set properties that neither validate nor derive anything, so each
 * figure, including the color strings, is exactly what was last read or assigned. Numeric fields
 * mix float, long and int, and that choice decides both the precision kept and how a missing or
 * null key is treated on deserialization.
 */
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tblmsdata
    {
        private string ops;
        private string country;
        /// <summary>
        /// Alat and Along are single-precision floats, which keep about seven significant digits; a
        /// value read as 77.5946234 is held as roughly 77.59462, and that rounded value is what
        /// gets written back out.
        /// </summary>
        private float alat;
        private float along;
        /// <summary>
        /// Physical and Logical are long, so they hold counts above int's limit of 2,147,483,647
        /// that would overflow the int fields below.
        /// </summary>
        private long physical;
        private long logical;
        /// <summary>
        /// The int fields default to 0, so a key missing from the payload reads as 0 rather than as
        /// absent, and a JSON null for any of them makes Newtonsoft throw.
        /// </summary>
        private int nodeperfte;
        private int nodeperftela1;
        private int nodeperftela2;
        private int sitesperfte;
        private int totalfte;
        private int automationindex;
        private int npsindex;
        private int costpersite;
        /// <summary>
        /// Eoe, Colorcode and Eoecolor are separate strings; nothing here ties a color to the other
        /// values, so each must be set on its own.
        /// </summary>
        private string eoe;
        private string colorcode;
        private string eoecolor;

        /// <summary>
        /// Declared after the other fields, but the JSON key stays "id" because the attribute alone
        /// sets the name.
        /// </summary>
        private string id;
        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        
        [JsonProperty(PropertyName = "eoecolor")]
        public string Eoecolor
        {
            get { return eoecolor; }
            set { eoecolor = value; }
        }
        [JsonProperty(PropertyName = "colorcode")]
        public string Colorcode
        {
            get { return colorcode; }
            set { colorcode = value; }
        }
        [JsonProperty(PropertyName = "eoe")]
        public string Eoe
        {
            get { return eoe; }
            set { eoe = value; }
        }
        [JsonProperty(PropertyName = "costpersite")]
        public int Costpersite
        {
            get { return costpersite; }
            set { costpersite = value; }
        }
        [JsonProperty(PropertyName = "npsindex")]
        public int Npsindex
        {
            get { return npsindex; }
            set { npsindex = value; }
        }
        [JsonProperty(PropertyName = "automationindex")]
        public int Automationindex
        {
            get { return automationindex; }
            set { automationindex = value; }
        }
        [JsonProperty(PropertyName = "totalfte")]
        public int Totalfte
        {
            get { return totalfte; }
            set { totalfte = value; }
        }
        [JsonProperty(PropertyName = "sitesperfte")]
        public int Sitesperfte
        {
            get { return sitesperfte; }
            set { sitesperfte = value; }
        }
        [JsonProperty(PropertyName = "nodeperftela2")]
        public int Nodeperftela2
        {
            get { return nodeperftela2; }
            set { nodeperftela2 = value; }
        }
        [JsonProperty(PropertyName = "nodeperftela1")]
        public int Nodeperftela1
        {
            get { return nodeperftela1; }
            set { nodeperftela1 = value; }
        }
        [JsonProperty(PropertyName = "nodeperfte")]
        public int Nodeperfte
        {
            get { return nodeperfte; }
            set { nodeperfte = value; }
        }
        [JsonProperty(PropertyName = "logical")]
        public long Logical
        {
            get { return logical; }
            set { logical = value; }
        }
        [JsonProperty(PropertyName = "physical")]
        public long Physical
        {
            get { return physical; }
            set { physical = value; }
        }
        [JsonProperty(PropertyName = "along")]
        public float Along
        {
            get { return along; }
            set { along = value; }
        }
        [JsonProperty(PropertyName = "alat")]
        public float Alat
        {
            get { return alat; }
            set { alat = value; }
        }
        [JsonProperty(PropertyName = "country")]
        public string Country
        {
            get { return country; }
            set { country = value; }
        }
        [JsonProperty(PropertyName = "ops")]
        public string Ops
        {
            get { return ops; }
            set { ops = value; }
        }
    }
}
