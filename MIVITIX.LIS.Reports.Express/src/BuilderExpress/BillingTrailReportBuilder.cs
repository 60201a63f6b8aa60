/*
 * Produces the billing trail report from a list of transactions. The constructor accepts only the
 * BillingTrail type. ConfigureForGeneric passes the transactions through BalanceManager and
 * registers the resulting rows as the DataSource. Print and fax both use the BillingTrail layout.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress.Billing;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using System;
using System.Collections;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
   public class BillingTrailReportBuilder : ReportBuilderExpress<Transaction>
   {
      public BillingTrailReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
      {
         if (type != ReportTypeEnum.BillingTrail)
            throw new InvalidOperationException();
      }

      protected override void ConfigureForGeneric(IList<Transaction> items)
      {
         // The BalanceManager output is copied into a list before binding, so the report receives
         // a fixed set of rows.
         IList result = new BalanceManager(items, false).ToList();
         IReportBuilderExpress reportLineAdjustment = this.AddDataSource(ReportDataSourceName.DataSource, result);
      }

      protected override XtraReport GetReport()
      {
         return new BillingTrail();
      }
      protected override XtraReport GetReportFaxVersion()
      {
         return new BillingTrail();
      }
   }
}
