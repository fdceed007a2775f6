/*
 * Holds one record with an id plus city, country and code, each a string mapped through
 * JsonProperty to a JSON key of the same lower-case name.
 */
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tblCity
    {
        private string id;
        private string createdAt;
        private string city;
        private string country;
        private string code;

        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [JsonProperty(PropertyName = "city")]
        public string City
        {
            get { return city; }
            set { city = value; }
        }


        /// <summary>
        /// The creation time is kept as raw text, so compare or sort it only after parsing it into
        /// a date.
        /// </summary>
        [JsonProperty(PropertyName = "createdAt")]
        public string CreatedAt
        {
            get { return createdAt; }
            set { createdAt = value; }
        }
        [JsonProperty(PropertyName = "country")]
        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        /// <summary>
        /// code is a free string, and nothing here checks its length or format.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }


    }
}
