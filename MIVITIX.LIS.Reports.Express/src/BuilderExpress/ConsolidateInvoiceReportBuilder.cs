/*
 * Produces a consolidated invoice statement for a single configuration. The configuration supplies
 * the parent client, the child clients, the date range and the open-balance flag.
 * ConfigureForGeneric passes these to InvoiceClientReportService, gets back one consolidated
 * invoice and binds it as the DataSource. Statements3 serves both print and fax.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Reports;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.ReportConfig;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
   public class ConsolidateInvoiceReportBuilder : ReportBuilderExpress<ConsolidateReportConfig>
   {
      public ConsolidateInvoiceReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
      {
         if (type != ReportTypeEnum.ConsolidateInvoice)
            throw new InvalidOperationException();
      }
      protected override void ConfigureForGeneric(IList<ConsolidateReportConfig> items)
      {      
         // Single throws InvalidOperationException when zero or more than one configuration is
         // passed, so callers must supply exactly one.
         var consolidateConfiguration = items.Single();
         using (InvoiceClientReportService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientReportService>())
         {
            var invoice = service.GetConsolidateInvoices(consolidateConfiguration.ParentClientId, consolidateConfiguration.ChildclientIds, consolidateConfiguration.StarDate, consolidateConfiguration.EndDate, consolidateConfiguration.OpenBalance);
            // The single invoice is wrapped in a one-element array so that it binds as a list and
            // the report receives exactly one row.
            this.AddDataSource(ReportDataSourceName.DataSource, new[] { invoice });
         }
      }
      protected override XtraReport GetReport()
      {
         return new Statements3();
      }

      protected override XtraReport GetReportFaxVersion()
      {
         return new Statements3();
      }      
   }
}
