/*
 * Criteria for a price search: the bill-to kind, optional bill type, payer, client and patient
 * ids, and lists of test, additional-fee and travel-fee ids to price.
 */
#region

using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    public class PriceSearchFilterDTO : LISDTO
    {
        public BillingType BillTo { get; set; }
        public int? BillTypeId { get; set; }
        public int? PayerId { get; set; }
        public int? ClientId { get; set; }
        public int? PatientId { get; set; }
        public List<int> TestIds { get; set; }
        public List<int> AdditionalFeeIds { get; set; }
        public List<int> TravelFeeIds { get; set; }
    }
}
