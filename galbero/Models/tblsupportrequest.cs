/*
 * Holds one support request as a flat set of string values that Newtonsoft.Json maps to and from
 * the JSON keys named in the JsonProperty attributes. Each public property only reads or writes
 * its private field, so nothing is parsed, checked or trimmed, and a key missing from the input
 * leaves its property null.
 */
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tblsupportrequest
    {
        /// <summary>
        /// Backing fields start null and every value, timestamps and status included, stays a
        /// string, so any conversion to dates or other types must happen in the caller.
        /// </summary>
        private string id;
        private string requester;
        private string createdAt;
        private string heading;
        private string body;
        private string body1;
        private string body2;
        private string body3;
        private string status;
        private string updatedAt;

        /// <summary>
        /// The attribute string, not the C# property name, decides the JSON key, so renaming the
        /// property keeps the wire format while editing the attribute changes it.
        /// </summary>
        [JsonProperty(PropertyName = "createdAt")]
        public string CreatedAt
        {
            get
            {
                return createdAt;
            }
            set
            {
                createdAt = value;
            }
        }
        [JsonProperty(PropertyName = "updatedAt")]
        public string UpdatedAt
        {
            get
            {
                return updatedAt;
            }
            set
            {
                updatedAt = value;
            }
        }



        /// <summary>
        /// Body, Body1, Body2 and Body3 are four independent keys that the class neither joins nor
        /// orders; with default serializer settings, a request that sets only body writes the other
        /// three as null.
        /// </summary>
        [JsonProperty(PropertyName = "body1")]
        public string Body1
        {
            get
            {
                return body1;
            }
            set
            {
                body1 = value;
            }
        }

        [JsonProperty(PropertyName = "body2")]
        public string Body2
        {
            get
            {
                return body2;
            }
            set
            {
                body2 = value;
            }
        }

        [JsonProperty(PropertyName = "body3")]
        public string Body3
        {
            get
            {
                return body3;
            }
            set
            {
                body3 = value;
            }
        }
        /// <summary>
        /// Id is a string, so an identifier in any format passes through unchanged, and no presence
        /// or uniqueness check happens here.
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
        [JsonProperty(PropertyName = "requester")]
        public string Requester
        {
            get
            {
                return this.requester;
            }
            set
            {
                this.requester = value;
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
        [JsonProperty(PropertyName = "body")]
        public string Body
        {
            get
            {
                return this.body;
            }
            set
            {
                this.body = value;
            }
        }
        /// <summary>
        /// Status accepts any text, and a value outside whatever set the caller expects is stored
        /// as it is.
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public string Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }
    }
}
