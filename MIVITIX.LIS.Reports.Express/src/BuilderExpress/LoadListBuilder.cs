using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.DataExpress;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    /// <summary>The load list (the locator's LoadReport): one row per order from LoadListManager.</summary>
    public class LoadListBuilder : ReportBuilderExpress<Order>
    {
        public LoadListBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override void ConfigureForGeneric(IList<Order> items) => AddDataSource(new LoadListManager(items).ToList());

        protected override XtraReport GetReport() => new DefinitionsExpress.LoadList();

        protected override XtraReport GetReportFaxVersion() => new DefinitionsExpress.Fax.LoadListFax();
    }
}
