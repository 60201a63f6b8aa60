/*
 * Produces the case-code-copay report from a list of case ids. The constructor rejects any other
 * report type. ConfigureForGeneric creates a CaseServices instance through the global provider
 * service, fetches the report cases for the ids, and binds them as an unnamed data source. The
 * Cases layout serves both print and fax.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common.Cases;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
   public class CasesReportBuilder : ReportBuilderExpress<int>
   {
      public CasesReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
      {
         if (type != ReportTypeEnum.CaseCodeCopay)
            throw new InvalidOperationException();
      }

      protected override void ConfigureForGeneric(IList<int> items)
      {
         // The service is disposed when the using block ends, so all work with it has to finish
         // inside the block.
         using (CaseServices caseServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CaseServices>())
         {
            // ToList reads every case while the service is still alive, so the bound data does not
            // depend on the service after disposal.
            var caseCodesCopays = caseServices.GetReportCases(items).ToList();
            IReportBuilderExpress result = this.AddDataSource(caseCodesCopays);
         }
      }
      protected override XtraReport GetReport()
      {
         return new Cases();
      }
      protected override XtraReport GetReportFaxVersion()
      {
         return new Cases();
      }
   }
}
