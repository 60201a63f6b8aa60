/*
 * Holds one report row that pairs an employee with a client and a requisition count, as plain
 * read/write properties over private fields with no checks or derived values.
 */
namespace MIVITIX.LIS.Reports.Local.ViewModels {
    
    
    public class EmployeeViewModel {
        
        /// <summary>
        /// String fields stay null until set; nothing here replaces them with empty text.
        /// </summary>
        private string employeeName;
        
        private string employeeCode;
        
        private string clientName;
        
        private string clientCode;
        
        private string clientAddress;
        
        /// <summary>
        /// Any int is accepted, including zero and negatives; the count is stored as given and
        /// never recomputed from other fields.
        /// </summary>
        private int totalRequisitions;
        
        /// <summary>
        /// Explicitly starts at 0, the same as the int default, so an unset Sort equals zero.
        /// </summary>
        private int sort = 0;

        /// <summary>
        /// Empty constructor, so every value comes from the property setters after creation.
        /// </summary>
        public EmployeeViewModel() {
        }
        
        public string EmployeeName {
            get {
                return this.employeeName;
            }
            set {
                this.employeeName = value;
            }
        }
        
        public string EmployeeCode {
            get {
                return this.employeeCode;
            }
            set {
                this.employeeCode = value;
            }
        }
        
        public string ClientName {
            get {
                return this.clientName;
            }
            set {
                this.clientName = value;
            }
        }
        
        public string ClientCode {
            get {
                return this.clientCode;
            }
            set {
                this.clientCode = value;
            }
        }
        
        public string ClientAddress {
            get {
                return this.clientAddress;
            }
            set {
                this.clientAddress = value;
            }
        }
        
        public int TotalRequisitions {
            get {
                return this.totalRequisitions;
            }
            set {
                this.totalRequisitions = value;
            }
        }
        
        public int Sort {
            get {
                return this.sort;
            }
            set {
                this.sort = value;
            }
        }
    }
}
