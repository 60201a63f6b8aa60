namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
    using MIVITIX.Core.Shared.Attributes;
    using MIVITIX.Core.Domain.Data.Interfaces;
    using MIVITIX.Core.Shared.Enums;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;
    using global::System;

    /// <summary>
    ///     Diagnosis
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    [EntityName(Many = "Diagnoses")]
    public class Diagnosis : LISEntity, ICoded
    {
        /// <summary>
        ///     Gets or sets the code.
        /// </summary>
        /// <value>
        ///     The code.
        /// </value>
        [MaxLength(20)]
        public string Code { get; set; }

        /// <summary>
        ///     Gets the code pure.
        /// </summary>
        /// <value>
        ///     The code pure.
        /// </value>
        public string CodePure { get; private set; }

        /// <summary>
        ///     Gets or sets the short name.
        /// </summary>
        /// <value>
        ///     The name of the short.
        /// </value>
        [MaxLength(50)]
        public string ShortName { get; set; }

        /// <summary>
        /// Gets or sets the alternate names.
        /// </summary>
        /// <value>
        /// The alternate names.
        /// </value>
        [MaxLength(2000)]
        public string AlternateNames { get; set; }

        /// <summary>
        ///     Gets or sets the long name.
        /// </summary>
        /// <value>
        ///     The long name.
        /// </value>
        [MaxLength(100)]
        public string LongName { get; set; }

        /// <summary>
        ///     Gets or sets the description.
        /// </summary>
        /// <value>
        ///     The description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        ///     Gets or sets the comments.
        /// </summary>
        /// <value>
        ///     The comments.
        /// </value>
        public string Comments { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [apply only to gender].
        /// </summary>
        /// <value>
        ///     The gender.
        /// </value>
        public Gender ApplyOnlyToGender { get; set; }

        /// <summary>
        /// Keeps the ICD version the code belongs to. The same code text can appear in more than
        /// one version, so this field is what separates those rows. CodePure has a private setter,
        /// so this class never writes it; any value comes from loading. Code allows at most 20
        /// characters, and AlternateNames holds up to 2000 characters in one string, not a
        /// collection. ApplyOnlyToGender limits the diagnosis to one gender. The many collections
        /// below link diagnoses to patients, orders, requisitions and life stages.
        /// </summary>
        public DxIcdType IcdVersion { get; set; }

        /// <summary>
        ///     Gets or sets the ranges.
        /// </summary>
        /// <value>
        ///     The ranges.
        /// </value>
        public virtual ICollection<Range> Ranges { get; set; }

        /// <summary>
        ///     Gets or sets the patients.
        /// </summary>
        /// <value>
        ///     The patients.
        /// </value>
        public virtual ICollection<Patient> Patients { get; set; }

        /// <summary>
        ///     Gets or sets the orders.
        /// </summary>
        /// <value>
        ///     The orders.
        /// </value>
        public virtual ICollection<Order> Orders { get; set; }

        /// <summary>
        ///     Gets or sets the requisitions.
        /// </summary>
        /// <value>
        ///     The requisitions.
        /// </value>
        public virtual ICollection<Requisition> Requisitions { get; set; }

        /// <summary>
        /// Gets or sets the life stages.
        /// </summary>
        /// <value>
        /// The life stages.
        /// </value>
        public virtual ICollection<LifeStage> LifeStages { get; set; }
        /// <summary>
        /// Gets or sets the m2 m_ diagnosis_ permitted_ diagnosis.
        /// </summary>
        /// <value>
        /// The m2 m_ diagnosis_ permitted_ diagnosis.
        /// </value>
        public virtual ICollection<M2MDiagnosisPermittedDiagnosis> M2MDiagnosisPermitedDiagnosis { get; set; }
    }
}
