/*
 * Abstract base for every billing charge on an order. Subtypes add the billed item, such as a
 * test, fee, organism, sensitivity, procedure or rule. Charges can form a tree through
 * ParentChargeId and Children. Each charge carries price, units, status, physicians, CPT code,
 * price rule, insurance modifier and diagnosis attachments, and the patient cost amounts.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

public abstract class Charge: LISEntity
{
    #region ParentChildRelation

    /// <summary>
    /// A null ParentChargeId marks a top-level charge. Child charges point back here and appear in
    /// Children.
    /// </summary>
    public int? ParentChargeId { get; set; }
    public virtual Charge ParentCharge { get; set; }

    public virtual ICollection<Charge> Children { get; set; }

    #endregion

    #region Order

    public int OrderId { get; set; }
    public virtual Order Order { get; set; }

    #endregion

    #region OrderingPhysician

    public int? OrderingPhysicianId { get; set; }
    public virtual Physician OrderingPhysician { get; set; }

    #endregion

    #region RenderingPhysician

    /// <summary>
    /// The rendering side can be a physician, a reference laboratory or neither, because both ids
    /// are nullable.
    /// </summary>
    public virtual Physician RenderingProvider { get; set; }
    public int? RenderingProviderId { get; set; }

    #region RenderingProviderLab

    public virtual ReferenceLaboratory RenderingProviderLab { get; set; }
    public int? RenderingProviderLabId { get; set; }
    #endregion
    #endregion

    #region Status

    public BillingChargeStatus Status { get; set; }

    #endregion

    public decimal Price { get; set; }
    public int Units { get; set; }

    #region ChargeName
    /// <summary>
    /// ChargeName has a private setter, so only code inside Charge itself can assign it; subclasses
    /// and callers can only read it.
    /// </summary>
    public string ChargeName { get; private set; }
    #endregion

    /// <summary>
    /// Modifier and diagnosis slots live in separate rows, and each of those rows refers back to
    /// this charge.
    /// </summary>
    public virtual ChargeInsuranceModifier ModifierForInsuranceCharge { get; set; }

    public virtual ChargeInsuranceDiagnosis DiagnosisForInsuranceCharge { get; set; }

    public virtual BillingCptCode CptCode { get; set; }

    public virtual BillingPriceRule PriceRule { get; set; }

    public virtual ICollection<ChargeInternalComment> InternalComments { get; set; }

    public decimal Deductible { get; set; }
    public decimal CoIns { get; set; }
    public decimal CoPay { get; set; }

    public BillingChargeBillMode BillMode { get; set; }
    public decimal PatientResponsabilityAmount { get; set; }
    public int? TOS { get; set; }
    public int? POS { get; set; }
}
