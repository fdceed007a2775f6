/*
 * Describes one record that Newtonsoft.Json reads and writes by the key named in each property's
 * JsonProperty attribute. Every value is kept as a string, including the creation time.
 */
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json;
using System.ComponentModel;

namespace galbero.Models
{
    public class tblCRM
    {
        private string id;
        private string createdAt;
        private string LeadId;
        private string actionType;
        private string description;
        private string status;

        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// The backing field is named LeadId and the property LEADID, and the JSON key follows the
        /// field's spelling, not the property's.
        /// </summary>
        [JsonProperty(PropertyName = "LeadId")]
        public string LEADID
        {
            get { return LeadId; }
            set { LeadId = value; }
        }
        /// <summary>
        /// createdAt stays a string, so any date parsing or ordering must happen in the caller.
        /// </summary>
        [JsonProperty(PropertyName = "createdAt")]
        public string CreatedAt
        {
            get { return createdAt; }
            set { createdAt = value; }
        }
        [JsonProperty(PropertyName = "actionType")]
        public string ActionType
        {
            get { return actionType; }
            set { actionType = value; }
        }
        [JsonProperty(PropertyName = "description")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        [JsonProperty(PropertyName = "status")]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }


    }
}
