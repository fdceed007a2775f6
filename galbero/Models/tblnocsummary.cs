using Newtonsoft.Json;

namespace galbero.Models
{
    /// <summary>
    /// Holds one row of item, subitem, count and status figures for JSON exchange through
    /// Newtonsoft's JsonProperty attributes, with each key equal to its field name and no
    /// validation or derived value in any property.
    /// </summary>
    public class tblnocsummary
    {
        private string id;
        private int sl;
        private string item;
        private string subitem;
        private int count;
        /// <summary>
        /// Sunburst is a float, about seven significant digits, and is set only by assignment or
        /// deserialization, never computed from Count.
        /// </summary>
        private float sunburst;
        /// <summary>
        /// Status (text) and Statusn (int) are independent fields; setting one never updates the
        /// other, so callers must keep them in step.
        /// </summary>
        private string status;
        private int statusn;

        [JsonProperty(PropertyName = "statusn")]
        public int Statusn
        {
            get { return statusn; }
            set { statusn = value; }
        }
        [JsonProperty(PropertyName = "status")]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [JsonProperty(PropertyName = "sl")]
        public int Sl
        {
            get { return sl; }
            set { sl = value; }
        }
        [JsonProperty(PropertyName = "item")]
        public string Item
        {
            get { return item; }
            set { item = value; }
        }
        [JsonProperty(PropertyName = "subitem")]
        public string Subitem
        {
            get { return subitem; }
            set { subitem = value; }
        }
        [JsonProperty(PropertyName = "count")]
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        [JsonProperty(PropertyName = "sunburst")]
        public float Sunburst
        {
            get { return sunburst; }
            set { sunburst = value; }
        }
    }
}
