/*
 * Holds one record of monthly per-operator text values for JSON exchange through Newtonsoft's
 * JsonProperty attributes. Every field is a string with a plain get/set property, so nothing is
 * parsed, totalled or checked. The operator name alone uses a key that differs from its C#
 * property name.
 */
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tbloaalarmvstt
    {
        private string id;
        /// <summary>
        /// Operatorname maps to the JSON key "operator", a reserved word in C#; JSON built or
        /// queried by key must use "operator", not "operatorname".
        /// </summary>
        private string operatorname;
        private string month;
        private string year;
        private string type;
        /// <summary>
        /// Autofm, Automate, Semiauto and Manual are strings even when they carry counts, so "12"
        /// plus "8" concatenates to "128" unless parsed first.
        /// </summary>
        private string autofm;
        private string automate;
        private string semiauto;
        private string manual;
        [JsonProperty(PropertyName = "month")]
        public string Month
        {
            get { return month; }
            set { month = value; }
        }
        [JsonProperty(PropertyName = "year")]
        public string Year
        {
            get { return year; }
            set { year = value; }
        }
        [JsonProperty(PropertyName = "type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        [JsonProperty(PropertyName = "autofm")]
        public string Autofm
        {
            get { return autofm; }
            set { autofm = value; }
        }
        [JsonProperty(PropertyName = "automate")]
        public string Automate
        {
            get { return automate; }
            set { automate = value; }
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
        [JsonProperty(PropertyName = "semiauto")]
        public string Semiauto
        {
            get { return semiauto; }
            set { semiauto = value; }
        }
        [JsonProperty(PropertyName = "manual")]
        public string Manual
        {
            get { return manual; }
            set { manual = value; }
        }
    }
}
