/*
 * Holds one record for Newtonsoft.Json, with each field bound to a JSON key by JsonProperty, and
 * implements INotifyPropertyChanged so listeners can be told of edits. Only the Opportunitydetails
 * setter raises PropertyChanged, and only when the new text differs. Every other setter stores its
 * value silently, so a view bound to one of them won't refresh after a change. Numbers are int or
 * float, so a key missing from the JSON leaves 0, and a JSON null on one of them makes
 * deserialization fail.
 */
using Newtonsoft.Json;
using System.ComponentModel;

namespace galbero.Models
{
    public class tblmoaimap: INotifyPropertyChanged
    {
        /// <summary>
        /// The field is county while the property is Country, and the JSON key follows the field as
        /// "county". A payload sending "country" leaves the value null.
        /// </summary>
        private string county;
        private string id;
        /// <summary>
        /// alat and along are float, holding about 7 significant digits, so a value like
        /// 151.2093456 is read back rounded to roughly 151.2093.
        /// </summary>
        private float alat;
        private float along;
        /// <summary>
        /// iscountry is an int flag rather than a bool, so tests compare it to numbers.
        /// </summary>
        private int iscountry;
        private int costpersite;
        private string compops;
        private string operatorname;
        private string ops;
        private string cu;
        /// <summary>
        /// maxvalue, total and the huawei, nokia, zte and samsung values are separate ints, and
        /// nothing here sums or checks them against each other.
        /// </summary>
        private int maxvalue;
        private int calvalin;
        private int huawei;
        private int nokia;
        private int zte;
        private int samsung;
        private int total;
        private string footprint;
        private string footprintcolor;
        private string mspartner;
        private string mspartnercolor;
        private int calvalinms;
        private string operatormindset;
        private string opportunitytype;
        private string opportunitydetails;
        private int engagement;
        private int defend;
        private int farm;
        private int hunt;
        private int dealsize;
        private string scope;
        private string comment;

        [JsonProperty(PropertyName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [JsonProperty(PropertyName = "comment")]
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        [JsonProperty(PropertyName = "scope")]
        public string Scope
        {
            get { return scope; }
            set { scope= value; }
        }
        /// <summary>
        /// dealsize is an int, so it is limited to the Int32 range of about ±2.1 billion.
        /// </summary>
        [JsonProperty(PropertyName = "dealsize")]
        public int Dealsize
        {
            get { return dealsize; }
            set { dealsize= value; }
        }
        /// <summary>
        /// hunt, farm and defend are plain ints with no range check; tblmapdata keeps similar keys
        /// prefixed op1 as doubles.
        /// </summary>
        [JsonProperty(PropertyName = "hunt")]
        public int Hunt
        {
            get { return hunt; }
            set { hunt= value; }
        }
        [JsonProperty(PropertyName = "farm")]
        public int Farm
        {
            get { return farm; }
            set { farm = value; }
        }
        [JsonProperty(PropertyName = "defend")]
        public int Defend
        {
            get { return defend; }
            set { defend= value; }
        }
        [JsonProperty(PropertyName = "engagement")]
        public int Engagement
        {
            get { return engagement; }
            set { engagement = value; }
        }
        [JsonProperty(PropertyName = "opportunitydetails")]
        public string Opportunitydetails
        {
            get { return opportunitydetails; }
            set
            {
                // The != test compares string contents, so the same text assigned twice raises the
                // event only once. Setting "A" fires the event, and setting "A" again does
                // nothing.
                if (opportunitydetails != value)
                {
                    // The field is updated before notifying, so a handler reading
                    // Opportunitydetails sees the new value.
                    opportunitydetails = value;
                    // The name passed is the property's own. Renaming the property without
                    // updating this string would leave listeners watching the old name.
                    OnPropertyChanged("Opportunitydetails");
                }
            }
        }
        
        /// <summary>
        /// From here on, setters assign directly and raise no event, even when the value changes.
        /// </summary>
        [JsonProperty(PropertyName = "opportunitytype")]
        public string Opportunitytype
        {
            get { return opportunitytype; }
            set { opportunitytype = value; }
        }
        [JsonProperty(PropertyName = "operatormindset")]
        public string Operatormindset
        {
            get { return operatormindset; }
            set { operatormindset = value; }
        }
        [JsonProperty(PropertyName = "calvalinms")]
        public int Calvalinms
        {
            get { return calvalinms; }
            set { calvalinms = value; }
        }
        [JsonProperty(PropertyName = "mspartnercolor")]
        public string Mspartnercolor
        {
            get { return mspartnercolor; }
            set { mspartnercolor = value; }
        }
        [JsonProperty(PropertyName = "mspartner")]
        public string Mspartner
        {
            get { return mspartner; }
            set { mspartner = value; }
        }
        [JsonProperty(PropertyName = "footprintcolor")]
        public string Footprintcolor
        {
            get { return footprintcolor; }
            set { footprintcolor = value; }
        }
        [JsonProperty(PropertyName = "footprint")]
        public string Footprint
        {
            get { return footprint; }
            set { footprint = value; }
        }
        [JsonProperty(PropertyName = "total")]
        public int Total
        {
            get { return total; }
            set { total = value; }
        }
        [JsonProperty(PropertyName = "samsung")]
        public int Samsung
        {
            get { return samsung; }
            set { samsung = value; }
        }
        [JsonProperty(PropertyName = "zte")]
        public int Zte
        {
            get { return zte; }
            set { zte = value; }
        }
        [JsonProperty(PropertyName = "nokia")]
        public int Nokia
        {
            get { return nokia; }
            set { nokia = value; }
        }
        [JsonProperty(PropertyName = "huawei")]
        public int Huawei
        {
            get { return huawei; }
            set { huawei = value; }
        }
        [JsonProperty(PropertyName = "calvalin")]
        public int Calvalin
        {
            get { return calvalin; }
            set { calvalin = value; }
        }
        [JsonProperty(PropertyName = "maxvalue")]
        public int Maxvalue
        {
            get { return maxvalue; }
            set { maxvalue = value; }
        }
        [JsonProperty(PropertyName = "cu")]
        public string Cu
        {
            get { return cu; }
            set { cu = value; }
        }
        [JsonProperty(PropertyName = "ops")]
        public string Ops
        {
            get { return ops; }
            set { ops = value; }
        }

        [JsonProperty(PropertyName = "operatorname")]
        public string Operatorname
        {
            get { return operatorname; }
            set { operatorname = value; }
        }
        [JsonProperty(PropertyName = "compops")]
        public string Compops
        {
            get { return compops; }
            set { compops = value; }
        }
        [JsonProperty(PropertyName = "costpersite")]
        public int Costpersite
        {
            get { return costpersite; }
            set { costpersite = value; }
        }
        [JsonProperty(PropertyName = "iscountry")]
        public int Iscountry
        {
            get { return iscountry; }
            set { iscountry = value; }
        }
        [JsonProperty(PropertyName = "county")]
        public string Country
        {
            get { return county; }
            set { county = value; }
        }
        /// <summary>
        /// Alat and Along expose the float fields, while tblmapdata reads the same keys as double.
        /// </summary>
        [JsonProperty(PropertyName = "alat")]
        public float Alat
        {
            get { return alat; }
            set { alat = value; }
        }
        [JsonProperty(PropertyName = "along")]
        public float Along
        {
            get { return along; }
            set { along = value; }
        }

        /// <summary>
        /// PropertyChanged is null until a handler subscribes, and OnPropertyChanged checks for
        /// that before invoking it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// OnPropertyChanged is protected virtual, so a subclass can override it to add work around
        /// each notification.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                // Handlers run synchronously on the thread that called the setter and receive this
                // instance as the sender.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


    }
}
