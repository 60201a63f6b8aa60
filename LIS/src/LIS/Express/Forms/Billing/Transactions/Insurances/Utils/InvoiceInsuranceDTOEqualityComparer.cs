/*
 * Compares invoice insurance DTOs by Id alone, so sets and Distinct treat records with one Id as
 * the same.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System.Collections.Generic;

namespace LIS.Express.Forms.Billing.Transactions.Insurances.Utils
{
    public class InvoiceInsuranceDTOEqualityComparer : IEqualityComparer<InvoiceInsuranceDTO>
    {
        public InvoiceInsuranceDTOEqualityComparer()
        {

        }

        public bool Equals(InvoiceInsuranceDTO x, InvoiceInsuranceDTO y)
        {
            // Two nulls are equal; a null is never equal to a non-null.
            if (ReferenceEquals(x, null))
            {
                if (ReferenceEquals(y, null))
                    return true;
            }

            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
                return false;

            return x.Id == y.Id;
        }

        public int GetHashCode(InvoiceInsuranceDTO obj)
        {
            // Hashes only the Id, matching Equals.
            return obj.Id.GetHashCode();
        }
    }
}
