/*
 * Join row linking a requisition to a patient billing information record. Position stores an
 * ordering number among the billing records attached to the same requisition.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;

public class M2MRequisitionBillingInformation : LISEntity
{
    public int RequisitionId { get; set; }
    public virtual Requisition Requisition { get; set; }

    public int BillingId { get; set; }
    public virtual PatientBillingInformation Billing { get; set; }

    public int Position { get; set; }
}
