using System.Collections.Generic;
using System.Linq;
using Aoe;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    /// <summary>The laboratory requisition (the locator's RequisitionReportLab for any T but int): the rows of RequisitionReport.</summary>
    public class RequisitionLabByReqBuilder : ReportBuilderExpress<Requisition>
    {
        public RequisitionLabByReqBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override void ConfigureForGeneric(IList<Requisition> items) => AddDataSource(new RequisitionReport(items, context).ToList());

        protected override XtraReport GetReport() => new RequisitionLab();

        protected override XtraReport GetReportFaxVersion() => new RequisitionLabFax();
    }

    /// <summary>The laboratory requisition by requisition ids (the locator's RequisitionReportLab for int).</summary>
    public class RequisitionLabBuilder : ReportBuilderExpress<int>
    {
        public RequisitionLabBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override void ConfigureForGeneric(IList<int> items) =>
            AddDataSource(new RequisitionReport(context.GetRepository<Requisition>().GetAll().Where(r => items.Contains(r.Id)).ToList(), context).ToList());

        protected override XtraReport GetReport() => new RequisitionLab();

        protected override XtraReport GetReportFaxVersion() => new RequisitionLabFax();
    }
}
