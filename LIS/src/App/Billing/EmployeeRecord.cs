/*
 * Plain data holder pairing a NonLabEmployee flag with an optional numeric id and a name, all
 * settable freely with no check that they agree.
 */
namespace App.Billing {
    internal class EmployeeRecord {
        private bool nonLabEmployee;
        /// <summary>
        /// Nullable, so a record can exist without any id; it stays null until set.
        /// </summary>
        private int? employeeId;
        private string nonLabEmployeeName;
        public EmployeeRecord() {
        }
        public bool NonLabEmployee {
            get { return nonLabEmployee; }
            set { nonLabEmployee = value; }
        }
        public int? EmployeeId {
            get { return employeeId; }
            set { employeeId = value; }
        }
        public string NonLabEmployeeName {
            get { return nonLabEmployeeName; }
            set { nonLabEmployeeName = value; }
        }
    } // EmployeeRecord
} // App.Billing
