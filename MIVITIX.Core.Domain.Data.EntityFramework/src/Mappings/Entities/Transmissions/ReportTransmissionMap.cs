/*
 * Configures ReportTransmission, which is stored in the TransmissionReports table. Each one must
 * point at a TransmissionItems record, and it may point at a custom report that removes it on
 * delete.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions
{
    using MIVITIX.Core.Domain.Data.Entities.Reports;
    using MIVITIX.Core.Domain.Data.Entities.Transmissions;
    using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
    using MIVITIX.Core.Shared.Enums;
    using global::System.Data.Entity.ModelConfiguration;

    internal class ReportTransmissionMap : LISEntityMap<ReportTransmission>
    {
        public ReportTransmissionMap()
        {
            Map(t =>
            {
                t.Requires(m => m.Type).Equals(TransmissionType.Report);
            }).ToTable("TransmissionReports");

            // No inverse navigation is given, so a TransmissionItems record cannot reach the
            // report transmissions that use it.
            HasRequired<global::MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems.TransmissionItems>(t => t.Items).WithMany();

            // Deleting a custom report also deletes every report transmission whose CustomReportId
            // refers to it.
            HasOptional(t => t.CustomReport)
                .WithMany()
                .HasForeignKey(m => m.CustomReportId)
                .WillCascadeOnDelete(true);
        }
    }
}
