/*
 * Holds one record pairing a country code with menuname and menuredirect strings, each mapped by
 * JsonProperty to the key of the same lower-case name.
 */
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tblbusinessmenu
    {
        private string id;
        private string countrycode;
        private string menuname;
        private string menuredirect;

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
        /// <summary>
        /// Nothing checks the menuname or menuredirect text; whatever the JSON holds passes through
        /// unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "menuname")]
        public string Menuname
        {
            get { return menuname; }
            set { menuname = value; }
        }
        [JsonProperty(PropertyName = "menuredirect")]
        public string Menuredirect
        {
            get { return menuredirect; }
            set { menuredirect = value; }
        }

    }
}
