/*
 * Configures diagnoses in Entity Framework: a required code and short name, optional ranges,
 * many-to-many links to patients and life stages, and a CodePure value that the database computes.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    /// <summary>
    /// Map for <see cref="Diagnosis"/> entity.
    /// </summary>
    [global::System.Obsolete("This wont be used anymore.")]
    internal class DiagnosisMap : LISEntityMap<Diagnosis>
    {
        /// <summary>
        /// Initializes the <see cref="DiagnosisMap"/> class.
        /// </summary>
        public DiagnosisMap()
        {
            this.Property(d => d.Code)
                .IsRequired();

            this.Property(d => d.ShortName)
                .IsRequired();

            // WithOptional lets a range exist with a null DiagnosisId.
            this.HasMany(d => d.Ranges)
                .WithOptional(r => r.Diagnosis)
                .HasForeignKey(r => r.DiagnosisId);

            this.HasMany(d => d.Patients)
                .WithMany(p => p.Diagnoses);

            this.HasMany(d => d.LifeStages)
                .WithMany();
            // Computed means Entity Framework leaves CodePure out of inserts and updates and reads
            // the database's value back after saving.
            this.Property(t => t.CodePure).HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
        }
    }
}
