/*
 * Carries one record of lead, agent, service, status and timing text between JSON and C#. Each
 * value sits in a private field and is exposed through a get/set property whose JsonProperty
 * attribute fixes the JSON key. No property checks or converts what it receives, so whatever
 * Newtonsoft reads is stored as given, null included. Dates and the duplicate marker are strings,
 * and Totalassign is the only numeric property. Two properties use keys that differ from their C#
 * names, so a lookup by JSON key and a lookup by property name do not match one to one.
 */
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tblReferrals
    {
        /// <summary>
        /// The fields are private and carry no attribute, so Newtonsoft's default contract skips
        /// them; each value reaches JSON only through its public property below.
        /// </summary>
        private string id;
        private string rating;
        private string agent_name;
        private string lead_name;
        private string lead_email;
        private string sourcename;
        private string heading;
        private string lead_contact;
        private string city;
        private string postcode;
        private string service_category;
        private string service_subcategory;
        private string credit_status;
        private string long_comment;
        private string assignedto;
        private string createdAt;
        private string isDuplicate;
        /// <summary>
        /// As an int this field starts at 0, so a payload without "totalassignment" leaves
        /// Totalassign at 0, while an explicit null for it makes Newtonsoft throw instead of
        /// storing a value.
        /// </summary>
        private int totalassignment;
        private string userCountry;
        private string confirmationdate;

        private string descriptioncdc;
        private string actioncdc;
        private string bebefitcdc;
        /// <summary>
        /// The key strings, "bebefitcdc" among them, must match the producer's keys character for
        /// character; a key that differs is ignored on read, and the property stays null.
        /// </summary>
        [JsonProperty(PropertyName = "bebefitcdc")]
        public string Bebefitcdc
        {
            get { return bebefitcdc; }
            set { bebefitcdc = value; }
        }
        [JsonProperty(PropertyName = "actioncdc")]
        public string Actioncdc
        {
            get { return actioncdc; }
            set { actioncdc = value; }
        }
        [JsonProperty(PropertyName = "descriptioncdc")]
        public string Descriptioncdc
        {
            get { return descriptioncdc; }
            set { descriptioncdc = value; }
        }
        
        [JsonProperty(PropertyName = "confirmationdate")]
        public string Confirmationdate
        {
            get { return confirmationdate; }
            set { confirmationdate = value; }
        }
        [JsonProperty(PropertyName = "userCountry")]
        public string UserCountry
        {
            get { return userCountry; }
            set { userCountry = value; }
        }
        [JsonProperty(PropertyName = "heading")]
        public string Heading
        {
            get { return heading; }
            set { heading = value; }
        }
        [JsonProperty(PropertyName = "rating")]
        public string Rating
        {
            get { return rating; }
            set { rating = value; }
        }
        /// <summary>
        /// Sourcename is read from and written to the key "leadsource", not "sourcename", so JSON
        /// built by hand must use "leadsource" or the value is dropped.
        /// </summary>
        [JsonProperty(PropertyName = "leadsource")]
        public string Sourcename
        {
            get { return sourcename; }
            set { sourcename = value; }
        }
        /// <summary>
        /// The C# name is shortened to Totalassign while the key stays "totalassignment"; reading a
        /// value such as 3 sets the backing field to 3.
        /// </summary>
        [JsonProperty(PropertyName = "totalassignment")]
        public int Totalassign
        {
            get { return totalassignment; }
            set { totalassignment = value; }
        }
        /// <summary>
        /// Typed as string rather than bool, so any text in the payload is kept unchanged and
        /// nothing here turns it into true or false; callers must compare the strings themselves.
        /// </summary>
        [JsonProperty(PropertyName = "isDuplicate")]
        public string IsDuplicate
        {
            get { return isDuplicate; }
            set { isDuplicate = value; }
        }

        /// <summary>
        /// CreatedAt and Confirmationdate are kept as text, and no parsing or format check happens
        /// in this class.
        /// </summary>
        [JsonProperty(PropertyName = "createdAt")]
        public string CreatedAt
        {
            get { return createdAt; }
            set { createdAt = value; }
        }
        [JsonProperty(PropertyName = "assignedto")]
        public string Assignedto
        {
            get { return assignedto; }
            set { assignedto = value; }
        }
        [JsonProperty(PropertyName = "agent_name")]
        public string Agent_name
        {
            get { return agent_name; }
            set { agent_name = value; }
        }
        [JsonProperty(PropertyName = "lead_name")]
        public string Lead_name
        {
            get { return lead_name; }
            set { lead_name = value; }
        }
        [JsonProperty(PropertyName = "lead_email")]
        public string Lead_email
        {
            get { return lead_email; }
            set { lead_email = value; }
        }
        [JsonProperty(PropertyName = "lead_contact")]
        public string Lead_contact
        {
            get { return lead_contact; }
            set { lead_contact = value; }
        }
        [JsonProperty(PropertyName = "city")]
        public string City
        {
            get { return city; }
            set { city = value; }
        }
        [JsonProperty(PropertyName = "postcode")]
        public string Postcode
        {
            get { return postcode; }
            set { postcode = value; }
        }
        [JsonProperty(PropertyName = "service_category")]
        public string Service_category
        {
            get { return service_category; }
            set { service_category = value; }
        }
        [JsonProperty(PropertyName = "service_subcategory")]
        public string Service_subcategory
        {
            get { return service_subcategory; }
            set { service_subcategory = value; }
        }
        [JsonProperty(PropertyName = "credit_status")]
        public string Credit_status
        {
            get { return credit_status; }
            set { credit_status = value; }
        }
        [JsonProperty(PropertyName = "long_comment")]
        public string Long_comment
        {
            get { return long_comment; }
            set { long_comment = value; }
        }
        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

    }
}
