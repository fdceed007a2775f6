/*
 * Holds one update text entry linked to a project by Projectid, with author and creation time, all
 * as strings mapped to same-named JSON keys by Newtonsoft's JsonProperty attributes.
 */
using Newtonsoft.Json;

namespace galbero.Models
{
    public class tblprojecthistory
    {
        private string id;
        /// <summary>
        /// Projectid is plain text and is not checked against any project here, so an entry can
        /// name a project that does not exist.
        /// </summary>
        private string projectid;
        private string update;
        private string updateby;
        /// <summary>
        /// CreatedAt is kept as text and never parsed, so ordering entries by it depends on the
        /// string format used.
        /// </summary>
        private string createdAt;
        [JsonProperty(PropertyName = "createdAt")]
        public string CreatedAt
        {
            get { return createdAt; }
            set { createdAt = value; }
        }
        [JsonProperty(PropertyName = "projectid")]
        public string Projectid
        {
            get { return projectid; }
            set { projectid = value; }
        }
        [JsonProperty(PropertyName = "update")]
        public string Update
        {
            get { return update; }
            set { update = value; }
        }
        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [JsonProperty(PropertyName = "updateby")]
        public string Updateby
        {
            get { return updateby; }
            set { updateby = value; }
        }
    }
}
