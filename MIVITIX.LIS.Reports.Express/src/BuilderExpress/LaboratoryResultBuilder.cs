/*
 * Prepares the laboratory result report for whole orders and accepts only the LaboratoryResult
 * type. The settings values become report parameters, and a LaboratoryResultManager over the
 * orders supplies the rows of "DataSource". FilterReportDataGeneric decides which orders qualify.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress.LaboratoryResult;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
	public class LaboratoryResultBuilder : ReportBuilderExpress<Order>
	{
		public LaboratoryResultBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
		{
			if (type != ReportTypeEnum.LaboratoryResult)
			{
				throw new System.InvalidOperationException();
			}
			unitOfWork = context;
        }

		protected override void ConfigureForGeneric(IList<Order> items)
		{
			AddParameter("LogoUrl", Settings.GetValue("LogoUrl"));
            var logoUrl = AddParameter("UrlAssemblies", Settings.GetValue("UrlAssemblies"));
            var coreUrl = AddParameter("CoreUrl", Settings.GetValue("CoreUrl"));
            AddParameter("ReportType", Settings.GetValue("ReportType"));
            var imagePath = AddParameter("ImagePath", Settings.GetValue("ImagePath"));
            var dataSource = new LaboratoryResultManager(items, context, Settings);
            AddDataSource("DataSource", dataSource.ToList());
        }

        public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items)
        {
            // Because && binds tighter than ||, an order with status Anulada is always kept,
            // whatever its tests. Any other order needs at least one non-cancelled test that is
            // neither Analitica nor Quirofano and is released or preliminarily released. For
            // example, a non-Anulada order whose only released test is Analitica is dropped.
            return items.Where(x => x.Status == OrderStatus.Anulada
                                    || x.NotCancelledTests() != null
                                    && x.NotCancelledTests().Any(y => y.Test.Type != TestType.Analitica
                                                                      && y.Test.Type != TestType.Quirofano
                                                                      && (y.Released
                                                                          || y.PreliminaryReleased)));
        }
	}
}
