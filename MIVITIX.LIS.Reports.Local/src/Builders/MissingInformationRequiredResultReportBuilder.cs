/*
 * Feeds a report of required results with missing information. It accepts only the
 * RequiredResultsRelease type, passes every item through unfiltered, and binds the whole list as
 * the data source with the missing-information parameter set to true.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Data;
using MIVITIX.Core.BusinessLogic.Utils;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class MissingInformationRequiredResultReportBuilder : ReportBuilder<RequiredResult>
    {
        public static readonly string IsMissingInformationParameter =
            "9957".ToSpanish();

        public MissingInformationRequiredResultReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format) : base(report, type, format)
        {
            if(type != ReportTypeEnum.RequiredResultsRelease)
                throw new System.InvalidOperationException();
        }

        public override void ConfigureForGeneric(IList<RequiredResult> items, IUnitOfWork context)
        {

            // ToList copies the items into a new list before binding, so later changes to the
            // caller's list don't alter the data source.
            AddDataSource(items.ToList());
            AddParameter(IsMissingInformationParameter, true);
        }

        public override IEnumerable<RequiredResult> FilterReportDataGeneric(IEnumerable<RequiredResult> items)
        {
            return items;
        }
        
    }
}
