/*
 * Links a billing information record to an order, with the billing kind, bill type, optional
 * payer, position and ABN flag. Equality compares only BillingInformationId and OrderId.
 */
#region

using MIVITIX.Core.Shared.Enums;
using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.BillingInformations
{
    [Serializable]
    public class M2MBillingInformationOrderDTO : LISDTO
    {
        public int OrderId { get; set; }
        public BillingType OrderBillingInfoType { get; set; }
        public int BillingInformationId { get; set; }
        public int BillTypeId { get; set; }
        public string BillTypeName { get; set; }
        public int Position { get; set; }
        public int? PayerId { get; set; }
        public string PayerName { get; set; }
        public bool ABNCheck { get; set; }

        public override bool Equals(object obj)
        {
            // Example: two links with BillingInformationId 5 and OrderId 9 are equal even if
            // Position or PayerId differ; null or another type gives false.
            M2MBillingInformationOrderDTO otherDto = obj as M2MBillingInformationOrderDTO;

            return otherDto != null && otherDto.BillingInformationId == BillingInformationId 
                   && otherDto.OrderId == OrderId;
        }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string PatientBillingInformation { get; set; }
    }
}
