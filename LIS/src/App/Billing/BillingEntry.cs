/*
 * Mutable record for one billing entry: an id, a patient id, optional bill type and payer ids, and
 * a date held as three separate integers. Each property passes values straight to its field with
 * no validation.
 */
namespace App.Billing {
    class BillingEntry {
        private int id;
        private int patientId;
        /// <summary>
        /// Nullable, so an entry can have no bill type at all, which is distinct from an id of 0.
        /// </summary>
        private int? billTypeId;
        private int? payerId;
        /// <summary>
        /// Day, month and year are never checked against each other, so day 31 with month 2 is
        /// accepted.
        /// </summary>
        private int day;
        private int month;
        private int year;

        public BillingEntry () {
        }

        public int Id {
            get {
                return id;
            }
            set {
                id = value;
            }
        }

        public int PatientId {
            get {
                return patientId;
            }
            set {
                patientId = value;
            }
        }

        public int? BillTypeId {
            get {
                return billTypeId;
            }
            set {
                billTypeId = value;
            }
        }

        public int? PayerId {
            get {
                return payerId;
            }
            set {
                payerId = value;
            }
        }

        public int Day {
            get {
                return day;
            }
            set {
                day = value;
            }
        }

        public int Month {
            get {
                return month;
            }
            set {
                month = value;
            }
        }

        public int Year {
            get {
                return year;
            }
            set {
                year = value;
            }
        }
    }
}
