using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    /// <summary>
    /// Extended patient sheet: one row per patient. The rows handed to ConfigureFor are the report's data source as given.
    /// </summary>
    public class PatientExtendedReportBuilder : ReportBuilder<Patient>
    {
        public PatientExtendedReportBuilder(IReportProxy report, ReportFormat format)
            : base(report, ReportTypeEnum.PatientExtended, format)
        {
        }
    }
}
