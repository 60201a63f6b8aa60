namespace MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs
{
    #region Usings

    using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

    #endregion

    /// <summary>
    /// Links a reference-lab test to a billing code charged for the result. Both keys are required,
    /// unlike the order links.
    /// </summary>
    public class M2MTestRefLabResultBillingCptCode : LISEntity
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="M2MTestRefLabResultBillingCptCode"/> class.
        /// </summary>
        public M2MTestRefLabResultBillingCptCode()
        {
            // Defaults to one unit, so a link created without a quantity still bills once.
            this.Quantity = 1;
        }


        #endregion

        /// <summary>
        /// Examen
        /// </summary>
        public int TestReferenceLabId { get; set; }
        public virtual TestReferenceLab TestReferenceLab { get; set; }

        /// <summary>
        /// Código CUPS resultado
        /// </summary>
        public int ResultCptCodeId { get; set; }
        public virtual BillingCptCode ResultCptCode { get; set; }

        /// <summary>
        ///     Cantidad.
        /// </summary>
        public int Quantity { get; set; }
    }
}
