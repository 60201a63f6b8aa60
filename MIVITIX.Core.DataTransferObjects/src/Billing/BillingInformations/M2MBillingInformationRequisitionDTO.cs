/*
 * Links a billing information record to a requisition, with position, bill type, optional payer
 * and ABN flag. Equality compares only BillingInformationId and RequisitionId.
 */
#region

using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.BillingInformations
{
    [Serializable]
    public class M2MBillingInformationRequisitionDTO : LISDTO
    {
        public int RequisitionId { get; set; }
        public int BillingInformationId { get; set; }
        public int Position { get; set; }
        public int BillTypeId { get; set; }
        public int? PayerId { get; set; }
        public bool ABNCheck { get; set; }

        #region Overrides of Object

        public override bool Equals(object obj)
        {

            // Example: BillingInformationId 5 and RequisitionId 9 on both sides gives true
            // whatever Position, BillTypeId or PayerId hold; null or another type gives false.
            M2MBillingInformationRequisitionDTO otherDto = obj as M2MBillingInformationRequisitionDTO;

            return otherDto != null && otherDto.BillingInformationId == BillingInformationId
                   && otherDto.RequisitionId == RequisitionId;
        }

        #endregion Overrides of Object

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string Billing { get; set; }
        public string PatientBillingInformation { get; set; }
    }
}
