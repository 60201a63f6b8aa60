using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs
{
    /// <summary>
    /// Links a reference-lab test to a billing code charged when the order is sent. Both keys are
    /// nullable here.
    /// </summary>
    public class M2MTestRefLabOrderBillingCptCode : LISEntity
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="M2MTestRefLabOrderBillingCptCode"/> class.
        /// </summary>
        public M2MTestRefLabOrderBillingCptCode()
        {
            // Defaults to one unit, so a link created without a quantity still bills once.
            this.Quantity = 1;
        }

        #endregion

        /// <summary>
        /// Examen
        /// </summary>
        public int? TestReferenceLabId { get; set; }
        public virtual TestReferenceLab TestReferenceLab { get; set; }

        /// <summary>
        /// Código CUPS orden
        /// </summary>
        public int? OrderCptCodeId { get; set; }
        public virtual BillingCptCode OrderCptCode { get; set; }

        /// <summary>
        ///     Cantidad.
        /// </summary>
        public int Quantity { get; set; }
    }
}
