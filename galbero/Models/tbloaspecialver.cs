/*
 * Holds one area, operator, topic and subtopic entry with an integer value, mapped to JSON by
 * Newtonsoft's JsonProperty attributes.
 */
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tbloaspecialver
    {
        private string id;
        private string subtopic;
        /// <summary>
        /// The operator name uses the key "operator", not "operatorname".
        /// </summary>
        private string operatorname;
        private string topic;
        /// <summary>
        /// Valuename maps to the key "value"; as an int it reads as 0 when the key is absent, and a
        /// JSON null makes Newtonsoft throw.
        /// </summary>
        private int valuename;
        private string area;
        [JsonProperty(PropertyName = "area")]
        public string Area
        {
            get { return area; }
            set { area = value; }
        }
        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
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
        [JsonProperty(PropertyName = "subtopic")]
        public string Subtopic
        {
            get { return subtopic; }
            set { subtopic = value; }
        }
        [JsonProperty(PropertyName = "value")]
        public int Valuename
        {
            get { return valuename; }
            set { valuename = value; }
        }
    }
}
