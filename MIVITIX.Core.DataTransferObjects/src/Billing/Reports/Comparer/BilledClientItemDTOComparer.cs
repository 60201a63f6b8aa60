/*
 * Treats two billed client items as the same when owner, patient, CPT code and name all match, for
 * use with hashing collections.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.Comparer
{
    internal class BilledClientItemDTOComparer : IEqualityComparer<BilledClientItemDTO> {
        public bool Equals(BilledClientItemDTO x, BilledClientItemDTO y) {
            // A null argument gives false, even when both arguments are null.
            return x != null && y != null 
                             && x.OwnerId == y.OwnerId 
                             && x.PatientId == y.PatientId 
                             && x.CptCode == y.CptCode
                             && string.Equals(x.Name, y.Name);
        }

        public int GetHashCode(BilledClientItemDTO paymentOnHold) {
            // Name is left out of the hash, which still agrees with Equals.
            return (paymentOnHold.PatientId, paymentOnHold.OwnerId, paymentOnHold.CptCode).GetHashCode();
        }
    }
}
