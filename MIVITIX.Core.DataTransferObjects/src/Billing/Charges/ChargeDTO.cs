/*
 * Abstract base for order charges. It holds the pricing, patient-share and insurance detail shared
 * by the charge kinds, sets defaults on construction and treats two charges as equal when they
 * have the same order and CPT code. Subclasses fix Type and narrow equality further. Callers set
 * the three change flags, and HasChange combines them.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    [Serializable]
    public abstract class ChargeDTO : LISDTO
    {
        /// <summary>
        /// New charges start in status New with one unit. Object initializers run after this
        /// constructor and can replace both values.
        /// </summary>
        public ChargeDTO()
        {
            Status = BillingChargeStatus.New;
            Units = 1;
        }

        public string Name { get; set; }
        public int? ParentChargeId { get; set; }
        public int OrderId { get; set; }
        public int? OrderingPhysicianId { get; set; }
        public int? RenderingProviderId { get; set; }
        public BillingChargeStatus Status { get; set; }
        public decimal Price { get; set; }
        public int Units { get; set; }
        public ChargeInsuranceModifierDTO ModifierForInsuranceCharge { get; set; }
        public ChargeInsuranceDiagnosisDTO DiagnosisForInsuranceCharge { get; set; }
        public int? CptCodeId { get; set; }
        public int? PriceRuleId { get; set; }
        public ICollection<ChargeInternalCommentDTO> InternalComments { get; set; }
        /// <summary>
        /// Subclasses override this getter to fix the kind. The setter remains, but on those
        /// subclasses a value set through it is never read back.
        /// </summary>
        public virtual BillingCharge Type { get; set; }
        public decimal Deductible { get; set; }
        public decimal CoIns { get; set; }
        public decimal CoPay { get; set; }
        public decimal PatientResponsabilityAmount { get; set; }
        public BillingChargeBillMode BillMode { get; set; }

        /// <summary>
        /// Name, price, status and every id other than OrderId and CptCodeId are ignored. Nullable
        /// ints compare null equal to null, so two charges on order 12 that both lack a CPT code
        /// are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ChargeDTO objCharge)
                return objCharge.OrderId == this.OrderId
                    && objCharge.CptCodeId == this.CptCodeId;

            return false;
        }

        /// <summary>
        /// Computed on each read: it is true when any one of the three flags below is set, and it
        /// has no setter or state of its own.
        /// </summary>
        public bool HasChange => (HasChargeChange || HasModifiersChange || HasDiagnosisChange);
        public bool HasChargeChange { get; set; }
        public bool HasModifiersChange { get; set; }
        public bool HasDiagnosisChange { get; set; }
    }
}
