/*
 * Treats two billed per-diem items as the same when owner, patient, CPT code and name all match.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.Comparer
{
    internal class BilledPerDiemItemDtoComparer : IEqualityComparer<BilledPerDiemItemDTO> {
        public bool Equals(BilledPerDiemItemDTO x, BilledPerDiemItemDTO y) {
            // A null argument gives false, even when both arguments are null.
            return x != null && y != null 
                             && x.OwnerId == y.OwnerId && x.PatientId == y.PatientId && x.CptCode == y.CptCode && string.Equals(x.Name, y.Name);
        }

        public int GetHashCode(BilledPerDiemItemDTO paymentOnHold) {
            // Name is left out of the hash, which stays consistent with Equals.
            return (paymentOnHold.PatientId, paymentOnHold.OwnerId, paymentOnHold.CptCode).GetHashCode();
        }
    }
}
