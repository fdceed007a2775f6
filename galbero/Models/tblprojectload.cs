/*
 * Holds one user, item and subitem entry with an integer value and two image strings, each mapped
 * to a same-named JSON key by Newtonsoft's JsonProperty attributes.
 */
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tblprojectload
    {
        private string id;
        private string uname;
        private string item;
        private string subitem;
        /// <summary>
        /// Pnvalue is an int, so an absent key leaves 0 and a JSON null throws during
        /// deserialization.
        /// </summary>
        private int pnvalue;
        /// <summary>
        /// Pimage and Nimage are independent strings; nothing here picks one based on Pnvalue, so
        /// whoever reads them must choose between them.
        /// </summary>
        private string pimage;
        private string nimage;

        [JsonProperty(PropertyName = "nimage")]
        public string Nimage
        {
            get { return nimage; }
            set { nimage = value; }
        }
        [JsonProperty(PropertyName = "uname")]
        public string Uname
        {
            get { return uname; }
            set { uname = value; }
        }
        [JsonProperty(PropertyName = "pimage")]
        public string Pimage
        {
            get { return pimage; }
            set { pimage = value; }
        }
        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [JsonProperty(PropertyName = "pnvalue")]
        public int Pnvalue
        {
            get { return pnvalue; }
            set { pnvalue = value; }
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
    }
}
