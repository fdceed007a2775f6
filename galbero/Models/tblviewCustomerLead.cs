/*
 * Represents one customer lead as twenty string values that Newtonsoft.Json maps to and from the
 * JSON keys given by the JsonProperty attributes. Each property simply passes its private field
 * through, with no parsing, defaults or validation, so rating, duplicate flag and credit status
 * arrive as whatever text the source sent. Every key matches its field name except the lead
 * source, whose key differs from both its field and its property name.
 */
using Newtonsoft.Json;


namespace galbero.Models
{
    public class tblviewCustomerLead
    {
        /// <summary>
        /// All fields start null and stay strings, so callers that compare ratings numerically or
        /// treat isDuplicate as a boolean must convert the text themselves; a rating of "5" stays
        /// the string "5".
        /// </summary>
        private string id;
        private string referby;
        private string rating;
        private string agent_name;
        private string sourcename;
        private string lead_name;
        private string lead_email;
        private string heading;
        private string lead_contact;
        private string city;
        private string postcode;
        private string primaryservice;
        private string secondaryservice1;
        private string secondaryservice2;
        private string secondaryservice3;
        private string credit_status;
        private string long_comment;
        private string assignedto;
        private string isDuplicate;
        private string userCountry;

        /// <summary>
        /// The attribute overrides the C# name, so this value is written under userCountry rather
        /// than UserCountry.
        /// </summary>
        [JsonProperty(PropertyName = "userCountry")]
        public string UserCountry
        {
            get
            {
                return this.userCountry;
            }
            set
            {
                this.userCountry = value;
            }
        }

        [JsonProperty(PropertyName = "heading")]
        public string Heading
        {
            get
            {
                return this.heading;
            }
            set
            {
                this.heading = value;
            }
        }

        /// <summary>
        /// The property is spelled ReferBy, but the key written is the all-lowercase referby, taken
        /// from the attribute.
        /// </summary>
        [JsonProperty(PropertyName = "referby")]
        public string ReferBy
        {
            get
            {
                return this.referby;
            }
            set
            {
                this.referby = value;
            }
        }

        [JsonProperty(PropertyName = "rating")]
        public string Rating
        {
            get
            {
                return this.rating;
            }
            set
            {
                this.rating = value;
            }
        }

        /// <summary>
        /// Sourcename is serialized under the key leadsource rather than sourcename, so a client
        /// reading a sourcename key from the output would find nothing.
        /// </summary>
        [JsonProperty(PropertyName = "leadsource")]
        public string Sourcename
        {
            get
            {
                return this.sourcename;
            }
            set
            {
                this.sourcename = value;
            }
        }

        /// <summary>
        /// IsDuplicate is text, so "true", "1" or an empty string are all kept exactly as given,
        /// and any test against them is an ordinary string comparison.
        /// </summary>
        [JsonProperty(PropertyName = "isDuplicate")]
        public string IsDuplicate
        {
            get
            {
                return this.isDuplicate;
            }
            set
            {
                this.isDuplicate = value;
            }
        }
        /// <summary>
        /// Assignedto and Agent_name are separate keys, and nothing in this class keeps them
        /// consistent with each other.
        /// </summary>
        [JsonProperty(PropertyName = "assignedto")]
        public string Assignedto
        {
            get
            {
                return this.assignedto;
            }
            set
            {
                this.assignedto = value;
            }
        }

        [JsonProperty(PropertyName = "agent_name")]
        public string Agent_name
        {
            get
            {
                return this.agent_name;
            }
            set
            {
                this.agent_name = value;
            }
        }
        [JsonProperty(PropertyName = "lead_name")]
        public string Lead_name
        {
            get
            {
                return this.lead_name;
            }
            set
            {
                this.lead_name = value;
            }
        }
        [JsonProperty(PropertyName = "lead_email")]
        public string Lead_email
        {
            get
            {
                return this.lead_email;
            }
            set
            {
                this.lead_email = value;
            }
        }

        /// <summary>
        /// Contact, city and postcode are stored without format checks, so a postcode with spaces
        /// or leading zeros keeps them because it is never converted to a number.
        /// </summary>
        [JsonProperty(PropertyName = "lead_contact")]
        public string Lead_contact
        {
            get
            {
                return this.lead_contact;
            }
            set
            {
                this.lead_contact = value;
            }
        }

        [JsonProperty(PropertyName = "city")]
        public string City
        {
            get
            {
                return this.city;
            }
            set
            {
                this.city = value;
            }
        }

        [JsonProperty(PropertyName = "postcode")]
        public string Postcode
        {
            get
            {
                return this.postcode;
            }
            set
            {
                this.postcode = value;
            }
        }
        [JsonProperty(PropertyName = "primaryservice")]
        public string Primaryservice
        {
            get
            {
                return this.primaryservice;
            }
            set
            {
                this.primaryservice = value;
            }
        }
        /// <summary>
        /// Secondaryservice2 is declared before Secondaryservice1, but each property maps by its
        /// own key, so that order does not change which value lands where when JSON is read.
        /// </summary>
        [JsonProperty(PropertyName = "secondaryservice2")]
        public string Secondaryservice2
        {
            get
            {
                return this.secondaryservice2;
            }
            set
            {
                this.secondaryservice2 = value;
            }
        }
        [JsonProperty(PropertyName = "secondaryservice1")]
        public string Secondaryservice1
        {
            get
            {
                return this.secondaryservice1;
            }
            set
            {
                this.secondaryservice1 = value;
            }
        }

        [JsonProperty(PropertyName = "secondaryservice3")]
        public string Secondaryservice3
        {
            get
            {
                return this.secondaryservice3;
            }
            set
            {
                this.secondaryservice3 = value;
            }
        }


        /// <summary>
        /// Credit status is free text, and no set of allowed values is enforced here.
        /// </summary>
        [JsonProperty(PropertyName = "credit_status")]
        public string Credit_status
        {
            get
            {
                return this.credit_status;
            }
            set
            {
                this.credit_status = value;
            }
        }
        /// <summary>
        /// The class sets no length limit on the comment, so the whole string is kept as received.
        /// </summary>
        [JsonProperty(PropertyName = "long_comment")]
        public string Long_comment
        {
            get
            {
                return this.long_comment;
            }
            set
            {
                this.long_comment = value;
            }
        }

        /// <summary>
        /// Id is kept as a string, so an identifier such as "00042" keeps its leading zeros through
        /// a read and write.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
    }
}
