/*
 * Holds one record of id, countrycode, supporttype and isactive, all strings bound to same-named
 * JSON keys by JsonProperty.
 */
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tblbusinesssupport
    {
        private string id;
        private string countrycode;
        private string supporttype;
        private string isactive;

        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [JsonProperty(PropertyName = "countrycode")]
        public string Countrycode
        {
            get { return countrycode; }
            set { countrycode = value; }
        }
        [JsonProperty(PropertyName = "supporttype")]
        public string Supporttype
        {
            get { return supporttype; }
            set { supporttype = value; }
        }
        /// <summary>
        /// isactive is text rather than bool, so callers must compare it against whatever string
        /// the data stores. A missing key leaves it null.
        /// </summary>
        [JsonProperty(PropertyName = "isactive")]
        public string Isactive
        {
            get { return isactive; }
            set { isactive = value; }
        }

    }
}
