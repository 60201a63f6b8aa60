using MIVITIX.Core.Domain.Data.Entities.Reports;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Settings.Reports
{
    /// <summary>
    /// Report branding and layout. SystemSetting refers to it through ReportSettingId.
    /// </summary>
    public class ReportSetting : LISEntity
    {
        public string Address { get; set; }

        public string Fax { get; set; }

        public string Url { get; set; }

        public string Phone { get; set; }

        public string Footer { get; set; }
        /// <summary>
        /// Raw image bytes. LogoName travels alongside them.
        /// </summary>
        public byte[] Logo { get; set; }

        public string LogoName { get; set; }

        public byte[] LogoBlankRequisition { get; set; }

        public string LogoBlankRequisitionName { get; set; }

        public string LaboratoryNameHeader { get; set; }

        public string CoverPageName { get; set; }

        public ReportTypeEnum ResultDefault { get; set; }
        public string ResultAddressAlign { get; set; }

        /// <summary>
        /// The four padding values are plain integers with no range check here.
        /// </summary>
        public int PaddingLeftLogo { get; set; }

        public int PaddingTopLogo { get; set; }

        public int PaddingTopAddress { get; set; }

        public int PaddingLeftAddress { get; set; }
        public bool ShowCollectionTime { get; set; }
        /// <summary>
        /// CustomReport and CustomReportFax are separate references, so the faxed layout can differ
        /// from the default one.
        /// </summary>
        public int? CustomReportId { get; set; }
        /// <summary>
        /// Reporte personalizado
        /// </summary>
        public virtual CustomReport CustomReport { get; set; }
        public int? CustomReportFaxId { get; set; }
        /// <summary>
        /// Reporte personalizado que se exporta por fax a través de Fax Service
        /// </summary>
        public virtual CustomReport CustomReportFax { get; set; }
        /// <summary>
        /// The requisition layouts follow the same split: one reference for the default layout and
        /// one for fax.
        /// </summary>
        public int? RequsitionCustomReportId { get; set; }
        /// <summary>
        /// Reporte personalizado de Requsition
        /// </summary>
        public virtual CustomReport RequsitionCustomReport { get; set; }
        public int? RequsitionCustomReportFaxId { get; set; }
        /// <summary>
        /// Reporte personalizado que se exporta por fax a través de Fax Service
        /// </summary>
        public virtual CustomReport RequsitionCustomReportFax { get; set; }
    }
}
