namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Shared.Attributes;
    using MIVITIX.Core.Domain.Data.Interfaces;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;
    using global::System;

    /// <summary>
    ///     CptCode
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    [EntityName(One = "CPT Code")]
    public class CptCode : LISEntity, ICoded
    {
        /// <summary>
        ///     Gets or sets the code.
        /// </summary>
        /// <value>
        ///     The code.
        /// </value>
        [MaxLength(25)]
        public string Code { get; set; }

        /// <summary>
        ///     Gets or sets the name of the short.
        /// </summary>
        /// <value>
        ///     The name of the short.
        /// </value>
        [MaxLength(25)]
        public string ShortName { get; set; }

        /// <summary>
        ///     Gets or sets the long name.
        /// </summary>
        /// <value>
        ///     The long name.
        /// </value>
        [MaxLength(50)]
        public string LongName { get; set; }

        /// <summary>
        ///     Gets or sets the name of the alternate.
        /// </summary>
        /// <value>
        ///     The name of the alternate.
        /// </value>
        [MaxLength(25)]
        public string AlternateName { get; set; }

        /// <summary>
        ///     Gets or sets the comments.
        /// </summary>
        /// <value>
        ///     The comments.
        /// </value>
        public string Comments { get; set; }

        /// <summary>
        ///     Gets or sets the price.
        /// </summary>
        /// <value>
        ///     The price.
        /// </value>
        public decimal Price { get; set; }

        /// <summary>
        ///     Gets or sets the addition fees.
        /// </summary>
        /// <value>
        ///     The addition fees.
        /// </value>
        public virtual ICollection<M2MAdditionalFeeCptCode> AdditionalFees { get; set; }

        /// <summary>
        /// Gets or sets the travel fee.
        /// </summary>
        /// <value>
        /// The travel fee.
        /// </value>
        public virtual ICollection<TravelFee> TravelFees { get; set; }

        /// <summary>
        ///     Gets or sets the pricing rules.
        /// </summary>
        /// <value>
        ///     The pricing rules.
        /// </value>
        public virtual ICollection<PricingRule> PricingRules { get; set; }

        /// <summary>
        /// Gets or sets the result test reference labs.
        /// </summary>
        /// <value>
        /// The result test reference labs.
        /// </value>
        public virtual ICollection<M2MTestRefLabResultCptCode> ResultTestReferenceLabs { get; set; }

        /// <summary>
        /// Gets or sets the order test reference labs.
        /// </summary>
        /// <value>
        /// The order test reference labs.
        /// </value>
        public virtual ICollection<M2MTestRefLabOrderCptCode> OrderTestReferenceLabs { get; set; }

        /// <summary>
        /// Gets or sets the permitted diagnoses.
        /// </summary>
        /// <value>
        /// The permitted diagnoses.
        /// </value>
        public virtual ICollection<PermittedDiagnosis> PermittedDiagnoses { get; set; }
    }
}
