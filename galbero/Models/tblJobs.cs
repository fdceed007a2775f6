/*
 * Holds one job record for JSON exchange, with each string property bound by JsonProperty to a
 * named key. Newtonsoft.Json fills and reads the properties by those keys rather than by the C#
 * names. Flags such as open and duplicate are strings too, so their meaning depends on the text
 * other code writes there.
 */
using Newtonsoft.Json;
using System.ComponentModel;
using Microsoft.WindowsAzure.MobileServices;

namespace galbero.Models
{
    public class tblJobs
    {
        private string id;
        private string createdAt;
        private string OwnerID;
        private string companyName;
        private string jobType;
        private string Description;
        private string skillCategory;
        private string Location;
        private string isDuplicate;
        private string isOpen;
        private string applicantID;
        private string website;

        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "aplicationID")]
        public string Website
        {
            // Website is read from and written to the JSON key "aplicationID". A payload carrying
            // a "website" key therefore leaves this value null.
            get { return website; }
            set { website = value; }
        }

        /// <summary>
        /// The fields Location and Description are spelled like their JSON keys, while the
        /// properties are LOCation and DEScription. Callers must use those property names.
        /// </summary>
        [JsonProperty(PropertyName = "Location")]
        public string LOCation
        {
            get { return Location; }
            set { Location = value; }
        }
        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "applicantID")]
        public string ApplicantID
        {
            get { return applicantID; }
            set { applicantID = value; }
        }
        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "isOpen")]
        public string IsOpen
        {
            // isOpen and isDuplicate hold text, not bool, so a check must compare strings. Null
            // means the key was absent or null in the JSON.
            get { return isOpen; }
            set { isOpen = value; }
        }
        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "isDuplicate")]
        public string IsDuplicate
        {
            get { return isDuplicate; }
            set { isDuplicate = value; }
        }
        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "skillCategory")]
        public string SkillCategory
        {
            get { return skillCategory; }
            set { skillCategory = value; }
        }

        [JsonProperty(PropertyName = "Description")]
        public string DEScription
        {
            get { return Description; }
            set { Description = value; }
        }
        [JsonProperty(PropertyName = "jobType")]
        public string JobType
        {
            get { return jobType; }
            set { jobType = value; }
        }

        [JsonProperty(PropertyName = "companyName")]
        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }


        /// <summary>
        /// OWNERID maps to "OwnerID" and ApplicantID to "applicantID", and both hold ids as plain
        /// strings with no format check.
        /// </summary>
        [JsonProperty(PropertyName = "OwnerID")]
        public string OWNERID
        {
            get { return OwnerID; }
            set { OwnerID = value; }
        }


        [JsonProperty(PropertyName = "createdAt")]
        public string CreatedAt
        {
            get { return createdAt; }
            set { createdAt = value; }
        }
        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }


    }
}
