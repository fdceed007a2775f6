/*
 * Holds one monthly per-operator record of text values for JSON exchange, each mapped by a
 * Newtonsoft JsonProperty attribute. All fields are strings with plain get/set properties, and
 * none is derived from another.
 */
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tbloaautomationalarm
    {
        private string id;
        /// <summary>
        /// The operator value travels under the JSON key "operator" while the C# property is
        /// Operatorname.
        /// </summary>
        private string operatorname;
        private string month;
        private string year;
        /// <summary>
        /// Enriched, Correlated, Filtered, Mate and Ackowledged are independent strings; nothing
        /// here requires any one to be at least or at most another, and numbers stay text until
        /// parsed.
        /// </summary>
        private string enriched;
        private string correlated;
        private string filtered;
        private string mate;
        private string ackowledged;
        [JsonProperty(PropertyName = "month")]
        public string Month
        {
            get { return month; }
            set { month = value; }
        }
        [JsonProperty(PropertyName = "year")]
        public string Year
        {
            get { return year; }
            set { year = value; }
        }
        [JsonProperty(PropertyName = "filtered")]
        public string Filtered
        {
            get { return filtered; }
            set { filtered = value; }
        }
        [JsonProperty(PropertyName = "mate")]
        public string Mate
        {
            get { return mate; }
            set { mate = value; }
        }
        /// <summary>
        /// The key "ackowledged" must match the producer's spelling exactly, or the value is left
        /// null on read.
        /// </summary>
        [JsonProperty(PropertyName = "ackowledged")]
        public string Ackowledged
        {
            get { return ackowledged; }
            set { ackowledged = value; }
        }
        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [JsonProperty(PropertyName = "operator")]
        public string Operatorname
        {
            get { return operatorname; }
            set { operatorname = value; }
        }
        [JsonProperty(PropertyName = "enriched")]
        public string Enriched
        {
            get { return enriched; }
            set { enriched = value; }
        }
        [JsonProperty(PropertyName = "correlated")]
        public string Correlated
        {
            get { return correlated; }
            set { correlated = value; }
        }
    }
}
