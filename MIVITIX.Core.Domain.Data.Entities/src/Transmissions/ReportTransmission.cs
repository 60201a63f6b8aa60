/*
 * Transmission that sends a report of a given type, built from a set of items, and can be linked
 * to a custom report by id.
 */
namespace MIVITIX.Core.Domain.Data.Entities.Transmissions
{
	using global::System;
	using MIVITIX.Core.Domain.Data.Entities.Reports;
	using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
	using MIVITIX.Core.Shared.Enums;

    public class ReportTransmission : Transmission
    {
        #region Constructors

        /// <summary>
        /// Runs the base parameterless constructor, so Target, Items and ReportType stay unset and
        /// CorrelationId stays an empty Guid.
        /// </summary>
        public ReportTransmission()
        {
        }

        public ReportTransmission(ReportTypeEnum reportType, TransmissionTarget target, TransmissionItems.TransmissionItems items) : base(target)
        {
            // The base constructor has already thrown for a null target, so this check is only
            // reached once the target is valid.
            if (items == null)
                throw new ArgumentNullException("items");
            this.ReportType = reportType;
            this.Items = items;
            this.Type = TransmissionType.ReportTransmission;
        }

        #endregion

        public ReportTypeEnum ReportType { get; set; }
        public virtual TransmissionItems.TransmissionItems Items { get; set; }

        /// <summary>
        /// Reporte Personalizado
        /// </summary>
        public int? CustomReportId { get; set; }
        public virtual CustomReport CustomReport { get; set; }
    }
}
