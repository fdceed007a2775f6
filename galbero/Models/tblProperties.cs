/*
 * Holds one parameter and value pair as plain strings, each mapped to a lowercase JSON key by
 * Newtonsoft's JsonProperty attribute, so renaming a C# property leaves the JSON unchanged while
 * editing an attribute string changes it.
 */
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tblProperties
    {
        private string id;
        private string parameter;
        private string paravalue;
        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [JsonProperty(PropertyName = "parameter")]
        public string Parameter
        {
            get { return parameter; }
            set { parameter = value; }
        }
        [JsonProperty(PropertyName = "paravalue")]
        public string Paravalue
        {
            get { return paravalue; }
            set { paravalue = value; }
        }
    }
}
