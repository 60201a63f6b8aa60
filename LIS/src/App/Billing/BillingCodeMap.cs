/*
 * Plain data holder that pairs a CptCodeId with an ItemId and a BillableType; each property reads
 * and writes its backing field directly, with no checks.
 */
namespace App.Billing {
    class BillingCodeMap {
        private int cptCodeId;
        private int itemId;
        private MIVITIX.Core.Shared.Enums.BillableType billableType;

        /// <summary>
        /// Nothing is set here, so both ids stay 0 until assigned.
        /// </summary>
        public BillingCodeMap () {
        }

        public int CptCodeId {
            get {
                return cptCodeId;
            }
            set {
                cptCodeId = value;
            }
        }

        public int ItemId {
            get {
                return itemId;
            }
            set {
                itemId = value;
            }
        }

        public MIVITIX.Core.Shared.Enums.BillableType BillableType {
            get {
                return billableType;
            }
            set {
                billableType = value;
            }
        }
    }
}
