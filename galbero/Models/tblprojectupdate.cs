/*
 * Holds one project status record, covering customer, type, name, owner, scope, rating and
 * completion, for JSON exchange through Newtonsoft's JsonProperty attributes, with each key equal
 * to its field name. Every field is a string and every property only reads or writes its field, so
 * values arrive and leave exactly as given, with nothing parsed or cross-checked. Numeric-looking
 * values such as completion and rating need parsing before arithmetic or ordering.
 */
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tblprojectupdate
    {
        private string id;
        /// <summary>
        /// Id and Projectid are separate strings; setting one never fills the other, so both must
        /// be assigned.
        /// </summary>
        private string projectid;
        private string customer;
        private string customercode;
        private string type;
        private string tg;
        private string projectname;
        private string status;
        private string comment;
        /// <summary>
        /// Owner and Ownerid are independent; nothing ties a name to an id, so changing one leaves
        /// the other stale unless set too.
        /// </summary>
        private string owner;
        /// <summary>
        /// Completion is text, so comparing "75" with "100" as strings puts "75" after "100".
        /// </summary>
        private string completion;
        private string ownerid;
        private string scope;
        /// <summary>
        /// Rating is text as well; a value like "4.5" is kept as written and not range-checked.
        /// </summary>
        private string rating;
        /// <summary>
        /// CreatedAt is stored unparsed, so its format is whatever the payload supplied.
        /// </summary>
        private string createdAt;

        [JsonProperty(PropertyName = "customercode")]
        public string Customercode
        {
            get { return customercode; }
            set { customercode = value; }
        }
        [JsonProperty(PropertyName = "createdAt")]
        public string CreatedAt
        {
            get { return createdAt; }
            set { createdAt = value; }
        }
        [JsonProperty(PropertyName = "rating")]
        public string Rating
        {
            get { return rating; }
            set { rating = value; }
        }
        [JsonProperty(PropertyName = "ownerid")]
        public string Ownerid
        {
            get { return ownerid; }
            set { ownerid = value; }
        }
        [JsonProperty(PropertyName = "scope")]
        public string Scope
        {
            get { return scope; }
            set { scope = value; }
        }
        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [JsonProperty(PropertyName = "projectid")]
        public string Projectid
        {
            get { return projectid; }
            set { projectid = value; }
        }
        [JsonProperty(PropertyName = "type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        [JsonProperty(PropertyName = "tg")]
        public string Tg
        {
            get { return tg; }
            set { tg = value; }
        }
        [JsonProperty(PropertyName = "projectname")]
        public string Projectname
        {
            get { return projectname; }
            set { projectname = value; }
        }
        [JsonProperty(PropertyName = "customer")]
        public string Customer
        {
            get { return customer; }
            set { customer = value; }
        }
        [JsonProperty(PropertyName = "status")]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        [JsonProperty(PropertyName = "comment")]
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        [JsonProperty(PropertyName = "owner")]
        public string Owner
        {
            get { return owner; }
            set { owner = value; }
        }
        [JsonProperty(PropertyName = "completion")]
        public string Completion
        {
            get { return completion; }
            set { completion = value; }
        }
    }
}
