using Newtonsoft.Json;

namespace galbero.Models
{
    /// <summary>
    /// Holds one record of customer, sales, automation, progress and comment text for JSON
    /// exchange, each key set by Newtonsoft's JsonProperty and matching its field name. Every
    /// value, including month, year and completion, is a string, and the properties neither parse
    /// nor check what they hold. Any numeric meaning must therefore be handled by whoever reads the
    /// record.
    /// </summary>
    public class tbloaPerformance
    {
        private string id;
        private string customer;
        private string customercode;
        private string presales;
        private string postsales;
        /// <summary>
        /// All fields are strings, so a missing key leaves null rather than a zero, and number-like
        /// values keep whatever format the payload used.
        /// </summary>
        private string automation;
        private string netperformance;
        private string oaprogress;
        /// <summary>
        /// Oamonth and Oayear are text, so ordering them compares characters: "10" sorts before
        /// "9", and a month given as "Mar" or "03" is stored as given.
        /// </summary>
        private string oamonth;
        private string oayear;
        private string projectcomment;
        private string area;
        /// <summary>
        /// Completion is a string, so comparing values as text gives "80" greater than "100"; parse
        /// it before any numeric comparison.
        /// </summary>
        private string completion;

        [JsonProperty(PropertyName = "completion")]
        public string Completion
        {
            get { return completion; }
            set { completion = value; }
        }
        [JsonProperty(PropertyName = "area")]
        public string Area
        {
            get { return area; }
            set { area = value; }
        }
        [JsonProperty(PropertyName = "projectcomment")]
        public string Projectcomment
        {
            get { return projectcomment; }
            set { projectcomment = value; }
        }
        [JsonProperty(PropertyName = "customercode")]
        public string Customercode
        {
            get { return customercode; }
            set { customercode = value; }
        }
        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [JsonProperty(PropertyName = "netperformance")]
        public string Netperformance
        {
            get { return netperformance; }
            set { netperformance = value; }
        }
        [JsonProperty(PropertyName = "oaprogress")]
        public string Oaprogress
        {
            get { return oaprogress; }
            set { oaprogress = value; }
        }
        [JsonProperty(PropertyName = "oamonth")]
        public string Oamonth
        {
            get { return oamonth; }
            set { oamonth = value; }
        }
        [JsonProperty(PropertyName = "oayear")]
        public string Oayear
        {
            get { return oayear; }
            set { oayear = value; }
        }
        [JsonProperty(PropertyName = "customer")]
        public string Customer
        {
            get { return customer; }
            set { customer = value; }
        }
        [JsonProperty(PropertyName = "presales")]
        public string Presales
        {
            get { return presales; }
            set { presales = value; }
        }
        [JsonProperty(PropertyName = "postsales")]
        public string Postsales
        {
            get { return postsales; }
            set { postsales = value; }
        }
        [JsonProperty(PropertyName = "automation")]
        public string Automation
        {
            get { return automation; }
            set { automation = value; }
        }
    }
}
