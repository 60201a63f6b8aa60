/*
 * Generic builder for the DESIGN report type. It rejects every other type at construction and, in
 * this code, supplies no data sources of its own. Its only addition is in AddElements, which
 * decorates the report with an optional work-order logo filename from the owner parameters
 * together with the logo from settings.
 */
using Aoe;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.DataTransferObjects.Reports.Microbiology;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Microbiology;
using System;
using MIVITIX.LIS.Reports.Express.DataExpress.Billing;
using MIVITIX.LIS.Reports.Express.ViewModels;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class DefaultReportBuilder<T> : ReportBuilderExpress<T>
    {
        public DefaultReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // DESIGN is the only type this builder serves. Any other value throws.
            switch (type)
            {
                case ReportTypeEnum.DESIGN:
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        protected override void AddElements()
        {
            // An empty string here means the caller did not supply the work-order logo parameter.
            string logo = this.GetFilenameImageLogo();

            // Both the owner-supplied filename and the settings logo are passed on, and the layout
            // helper decides how to use them.
            ReportLayoutHelper.DecorateReport(Report, logo, this.Settings.GetLogo());
        }

        private string GetFilenameImageLogo()
        {
            string filenameImageLogo = string.Empty;

            // The key is checked first so that a missing parameter yields an empty string instead
            // of a failed dictionary lookup.
            if (OwnerParameters.ContainsKey(OwnerParametersKeys.DisplayReportWorkOrderLogo))
            {
                filenameImageLogo = OwnerParameters[OwnerParametersKeys.DisplayReportWorkOrderLogo].ToString();
            }

            return filenameImageLogo;
        }
    }
}
