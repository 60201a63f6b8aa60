/*
 * Per-charge diagnosis attachment for insurance billing. It has up to four diagnosis slots, each
 * an optional BillingDiagnosis reference, plus an optional permitted-diagnosis rule, and it is
 * reached from Charge.DiagnosisForInsuranceCharge.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

public class ChargeInsuranceDiagnosis : LISEntity
{
    public virtual Charge Charge { get; set; }
        
    /// <summary>
    /// The slots are independent nullable keys, so slots 1 and 3 may be filled while slot 2 stays
    /// empty.
    /// </summary>
    public virtual BillingDiagnosis PermittedDiagnosis1 { get; set; }
    public int? PermittedDiagnosis1Id { get; set; }
    public virtual BillingDiagnosis PermittedDiagnosis2 { get; set; }
    public int? PermittedDiagnosis2Id { get; set; }
    public virtual BillingDiagnosis PermittedDiagnosis3 { get; set; }
    public int? PermittedDiagnosis3Id { get; set; }
    public virtual BillingDiagnosis PermittedDiagnosis4 { get; set; }
    public int? PermittedDiagnosis4Id { get; set; }

    public virtual BillingPermittedDiagnosis PermittedDiagnosisRule { get; set; }
    public int? PermittedDiagnosisRuleId { get; set; }



}
