using Newtonsoft.Json;

namespace galbero.Models
{
    /// <summary>
    /// Table model for an agent profile. Every field is held as a string, including counts, credit
    /// amounts and yes/no flags, so callers must parse them and handle null or non-numeric values
    /// themselves.
    /// </summary>
    public class Agent_azure
    {
        private string id;
        private string referby;
        private string accountname;
        private string accountno;
        private string accountbsb;
        private string agent_email;
        private string passcode;
        private string agent_name;
        private string agent_contact;
        private string agent_city;
        private string agent_postcode;
        private string agent_credit_total;
        private string agent_credit_pending;
        /// <summary>
        /// The field names ReferTotal, LeadTotal, CompanyName, CompanyStatus, CompanyTier and
        /// IsBusiness match the server column names, so the public properties use odd casing such
        /// as REFERTotal to avoid clashing with them.
        /// </summary>
        private string ReferTotal;
        private string LeadTotal;
        private string CompanyName;
        private string CompanyStatus;
        private string CompanyTier;
        private string IsBusiness;
        private string businesscat1;
        private string businesscat2;
        private string businesscat3;
        private string operatingArea;
        private string aboutYou;
        private string isHiring;
        private string isJobSeeking;
        private string jobSeekingOptions;
        private string skillSet;

        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "referby")]
        public string ReferBy
        {
            get { return referby; }
            set { referby = value; }
        }

        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "accountname")]
        public string Accountname
        {
            get { return accountname; }
            set { accountname = value; }
        }


        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "accountno")]
        public string Accountno
        {
            get { return accountno; }
            set { accountno = value; }
        }

        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "accountbsb")]
        public string Accountbsb
        {
            get { return accountbsb; }
            set { accountbsb = value; }
        }

        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "passcode")]
        public string Passcode
        {
            get { return passcode; }
            set { passcode = value; }
        }


        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "skillSet")]
        public string SkillSet
        {
            get { return skillSet; }
            set { skillSet = value; }
        }

        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "aboutYou")]
        public string AboutYou
        {
            get { return aboutYou; }
            set { aboutYou = value; }
        }

        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "isHiring")]
        public string IsHiring
        {
            get { return isHiring; }
            set { isHiring = value; }
        }

        [JsonProperty(PropertyName = "isJobSeeking")]
        public string IsJobSeeking
        {
            get { return isJobSeeking; }
            set { isJobSeeking = value; }
        }

        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "jobSeekingOptions")]
        public string JobSeekingOptions
        {
            get { return jobSeekingOptions; }
            set { jobSeekingOptions = value; }
        }
        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "operatingArea")]
        public string OperatingArea
        {
            get { return operatingArea; }
            set { operatingArea = value; }
        }
        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "businesscat3")]
        public string Businesscat3
        {
            get { return businesscat3; }
            set { businesscat3 = value; }
        }
        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "businesscat2")]
        public string Businesscat2
        {
            get { return businesscat2; }
            set { businesscat2 = value; }
        }
        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "businesscat1")]
        public string Businesscat1
        {
            get { return businesscat1; }
            set { businesscat1 = value; }
        }
        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "IsBusiness")]
        public string ISBusiness
        {
            get { return IsBusiness; }
            set { IsBusiness = value; }
        }
        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "CompanyTier")]
        public string COMPANYTier
        {
            get { return CompanyTier; }
            set { CompanyTier = value; }
        }
        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "CompanyStatus")]
        public string COMPANYStatus
        {
            get { return CompanyStatus; }
            set { CompanyStatus = value; }
        }
        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "CompanyName")]
        public string COMPANYName
        {
            get { return CompanyName; }
            set { CompanyName = value; }
        }
        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "ReferTotal")]
        public string REFERTotal
        {
            get { return ReferTotal; }
            set { ReferTotal = value; }
        }
        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "leadTotal")]
        public string LEADTotal
        {
            get { return LeadTotal; }
            set { LeadTotal = value; }
        }

        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "agent_name")]
        public string Agent_name
        {
            get { return agent_name; }
            set { agent_name = value; }
        }

        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "agent_email")]
        public string Agent_email
        {
            get { return agent_email; }
            set { agent_email = value; }
        }

        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "agent_contact")]
        public string Agent_contact
        {
            get { return agent_contact; }
            set { agent_contact = value; }
        }

        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "agent_city")]
        public string Agent_city
        {
            get { return agent_city; }
            set { agent_city = value; }
        }

        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "agent_postcode")]
        public string Agent_postcode
        {
            get { return agent_postcode; }
            set { agent_postcode = value; }
        }
        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "agent_credit_total")]
        public string Agent_credit_total
        {
            get { return agent_credit_total; }
            set { agent_credit_total = value; }
        }
        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "agent_credit_pending")]
        public string Agent_credit_pending
        {
            get { return agent_credit_pending; }
            set { agent_credit_pending = value; }
        }

        // Ensure that you have a Newtonsoft.Json property attribute for each property
        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

    }
}
