using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    /// <summary>
    /// The requisition log by requisition ids (the locator's RequisitionLogReport for int): the rows of
    /// RequisitionLogByReqBuilder for the requisitions read from the unit of work.
    /// </summary>
    public class RequisitionLogBuilder : ReportBuilderExpress<int>
    {
        public RequisitionLogBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            var requisitions = context.GetRepository<Requisition>().GetAll().Where(r => items.Contains(r.Id)).ToList();
            AddDataSource(RequisitionLogByReqBuilder.ToLogRows(requisitions));
        }

        protected override XtraReport GetReport() => new DefinitionsExpress.RequisitionLog();

        protected override XtraReport GetReportFaxVersion() => new DefinitionsExpress.Fax.RequisitionLogFax();
    }
}
