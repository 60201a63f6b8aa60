/*
 * Builds the blank laboratory result report from order ids rather than from loaded entities. The
 * settings values become report parameters, and the matching orders are read through the context's
 * Order repository. A LaboratoryResultManager over those orders supplies the rows of "DataSource".
 * Only the LaboratoryResultBlank type is accepted, and both the normal and fax versions render
 * LaboratoryResultBlank.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress.LaboratoryResult;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities;
using System.Collections.Generic;
using System.Linq;
using System;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class LaboratoryResultBlankVersionByIdBuilder : ReportBuilderExpress<int>
    {
        public LaboratoryResultBlankVersionByIdBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {

            if (type != ReportTypeEnum.LaboratoryResultBlank)
            {
                throw new System.InvalidOperationException();
            }
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            AddParameter("LogoUrl", Settings.GetValue("LogoUrl"));
            var logoUrl = AddParameter("UrlAssemblies", Settings.GetValue("UrlAssemblies"));
            var coreUrl = AddParameter("CoreUrl", Settings.GetValue("CoreUrl"));
            AddParameter("ReportType", Settings.GetValue("ReportType"));
            var imagePath = AddParameter("ImagePath", Settings.GetValue("ImagePath"));
            // Ids with no matching order are dropped without error, and an id that appears twice
            // still yields its order once. The list follows the repository's order, not the order
            // of items.
            var filter = context.GetRepository<Order>().GetAll(false).Where(x => items.Contains(x.Id)).ToList();
            var dataSource = new LaboratoryResultManager(filter, context, Settings);
            AddDataSource("DataSource", dataSource.ToList());
        }
        protected override XtraReport GetReport()
        {
            return new LaboratoryResultBlank();
        }
        protected override XtraReport GetReportFaxVersion()
        {
            return new LaboratoryResultBlank();
        }
    }
}
