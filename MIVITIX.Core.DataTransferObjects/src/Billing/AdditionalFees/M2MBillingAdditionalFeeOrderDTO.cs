/*
 * Links an additional fee to an order, carrying the fee's code, name and CPT codes, whether it is
 * included in the invoice, and its billing level. Marked [Serializable] for .NET runtime
 * serialization.
 */
#region

using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees
{
    [Serializable]
    public class M2MBillingAdditionalFeeOrderDTO : LISDTO
    {
        public int OrderId { get; set; }
        public int AdditionalFeeId { get; set; }
        public List<M2MAditionalFeeCptCodeDTO> CptCodes { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool IncludedInInvoice { get; set; }
        public BillChargeStatus BillingLevel { get; set; }
    }
}
