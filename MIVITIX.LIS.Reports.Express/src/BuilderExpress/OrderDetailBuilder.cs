using System.Collections.Generic;
using Aoe;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.DataExpress.Microbiology;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.LIS.Reports.Express.ViewModels.Billing;
using MIVITIX.LIS.Reports.Express.ViewModels.ReferenceLab;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    /// <summary>The order detail (the locator's OrderDetail): the order results of OrderReportBuilder.</summary>
    public class OrderDetailBuilder : ReportBuilderExpress<Order>
    {
        public OrderDetailBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override void ConfigureForGeneric(IList<Order> items) => AddDataSource(new OrderReportBuilder(items, context).GetOrderResultsAsList());

        protected override XtraReport GetReport() => new OrderDetail();

        protected override XtraReport GetReportFaxVersion() => new OrderDetailFax();
    }

    /// <summary>The microbiology results (the locator's MicrobiologyLaboratoryResultsReport): the rows of
    /// MicrobiologyResultManager in the laboratory results layout.</summary>
    public class MicrobiologyLaboratoryResultBuilder : ReportBuilderExpress<Order>
    {
        public MicrobiologyLaboratoryResultBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override void ConfigureForGeneric(IList<Order> items) => AddDataSource(new MicrobiologyResultManager(items, context).ToList());

        protected override XtraReport GetReport() => new LaboratoryResults();

        protected override XtraReport GetReportFaxVersion() => new LaboratoryResultsFax();
    }

    /// <summary>The reference lab results (the locator's ReferenceLabResultReport): the view models given.</summary>
    public class ReferenceLabByViewModelBuilder : ReportBuilderExpress<ReferenceLabViewModel>
    {
        public ReferenceLabByViewModelBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override XtraReport GetReport() => new ReferenceLab();

        protected override XtraReport GetReportFaxVersion() => new ReferenceLabFax();
    }

    /// <summary>The pending bills (the locator's PendingBillsReport): the orders to bill given.</summary>
    public class PendingBillsReportBuilder : ReportBuilderExpress<OrderBilleableViewModel>
    {
        public PendingBillsReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override XtraReport GetReport() => new PendingBills();
    }
}
