/*
 * Holds a list of Person entries for binding, seeded with five names, and raises PropertyChanged
 * when the Employees collection is replaced. Changes inside the collection are reported by
 * ObservableCollection itself, not by this class.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;


namespace galbero.Chips
{
    public class Person
    {
        public string Name { get; set; }
    }


    public class ViewModel : INotifyPropertyChanged
    {
        #region Fields  

        private ObservableCollection<Person> employees;

        #endregion

        #region Properties  

        /// <summary>  
        /// Gets or sets the value of Employee  
        /// </summary>  
        public ObservableCollection<Person> Employees
        {
            get { return employees; }
            set
            {
                // The field is assigned before the notification, so handlers that read Employees
                // during the event see the new collection.
                this.employees = value;
                this.OnPropertyChanged("Employees");
            }
        }

        #endregion

        #region Constructor  

        public ViewModel()
        {
            // Creating the collection here means Employees is non-null after construction unless a
            // caller later assigns null.
            employees = new ObservableCollection<Person>();
            employees.Add(new Person() { Name = "Property" });
            employees.Add(new Person() { Name = "Mortgage" });
            employees.Add(new Person() { Name = "Financial Plan" });
            employees.Add(new Person() { Name = "Renovation" });
            employees.Add(new Person() { Name = "Handyman Service" });
        }

        #endregion

        #region Notify Property Changed  

        /// <summary>  
        /// Called when [property changed].  
        /// </summary>  
        /// <param name="property">The property.</param>  
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string property)
        {
            // With no subscribers the event field is null, and invoking it would throw
            // NullReferenceException.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion
    }
}
