/*
 * Join row mapping a microbiology procedure to a CPT code. Quantity is stored on the link, so each
 * procedure and code pair carries its own count.
 */
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

public class M2MBillingCptCodeProcedure : LISEntity
{
    public int ProcedureId { get; set; }
    public virtual Procedure Procedure { get; set; }

    public int BillingCptCodeId { get; set; }
    public virtual BillingCptCode CptCode { get; set; }

    public int Quantity { get; set; }
}
