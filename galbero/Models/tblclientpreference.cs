/*
 * Holds one client's settings as strings keyed by clientid and clientemail, plus three flag-like
 * values. Newtonsoft.Json maps each one by the lower-case key on its JsonProperty.
 */
using System;
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tblclientpreference
    {
        private string id;
        private string clientid;
        private string clientemail;
        /// <summary>
        /// String and string name the same System.String type, so these three fields behave exactly
        /// like the others.
        /// </summary>
        private String sendemail;
        private String sendnotification;
        private String autoactivation;
        

        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [JsonProperty(PropertyName = "clientid")]
        public string Clientid
        {
            get { return clientid; }
            set { clientid = value; }
        }
        [JsonProperty(PropertyName = "clientemail")]
        public string Clientemail
        {
            get { return clientemail; }
            set { clientemail = value; }
        }

        /// <summary>
        /// The three flags are strings, not bools, so a test must compare text. A key absent from
        /// the JSON leaves the value null.
        /// </summary>
        [JsonProperty(PropertyName = "sendnotification")]
        public string Sendnotification
        {
            get { return sendnotification; }
            set { sendnotification = value; }
        }
        [JsonProperty(PropertyName = "sendemail")]
        public string Sendemail
        {
            get { return sendemail; }
            set { sendemail = value; }
        }
        [JsonProperty(PropertyName = "autoactivation")]
        public string Autoactivation
        {
            get { return autoactivation; }
            set { autoactivation = value; }
        }

       
    }
}
