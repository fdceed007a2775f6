/*
 * Maps one record with id, operator, topic and value keys onto four string properties for
 * Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tblautoimpver
    {
        private string id;
        private string operatorname;
        private string topic;
        private string valuename;

        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// The JSON key "operator" is bound to Operatorname, since operator is a C# keyword and
        /// can't be a plain member name.
        /// </summary>
        [JsonProperty(PropertyName = "operator")]
        public string Operatorname
        {
            get { return operatorname; }
            set { operatorname = value; }
        }
        [JsonProperty(PropertyName = "topic")]
        public string Topic
        {
            get { return topic; }
            set { topic = value; }
        }
        /// <summary>
        /// Valuename reads and writes the JSON key "value".
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public string Valuename
        {
            get { return valuename; }
            set { valuename = value; }
        }

    }
}
