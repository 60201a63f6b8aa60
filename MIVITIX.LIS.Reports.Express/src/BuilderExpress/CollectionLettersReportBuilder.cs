/*
 * Produces collection letters from a list of ids. ConfigureForGeneric first adds six report
 * parameters, each read from settings under its own parameter name. It then asks a
 * CollectionLetterReportService for the invoices matching the ids and binds them as an unnamed
 * data source. Print and fax use separate layouts.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Reports;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
   public class CollectionLettersReportBuilder : ReportBuilderExpress<int>
   {
      public CollectionLettersReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
      {
         if (type != ReportTypeEnum.CollectionLetter)
            throw new InvalidOperationException();
      }
      protected override void ConfigureForGeneric(IList<int> items)
      {       
         // The settings key and the report parameter name are the same value, so the layouts must
         // declare parameters under these exact names.
         IReportBuilderExpress reportTitle = this.AddParameter(ReportParameterName.ReportTitle, Settings.GetValue(ReportParameterName.ReportTitle));
         IReportBuilderExpress helpMessage = this.AddParameter(ReportParameterName.HelpMessage, Settings.GetValue(ReportParameterName.HelpMessage));
         IReportBuilderExpress phoneNumber = this.AddParameter(ReportParameterName.PhoneNumber, Settings.GetValue(ReportParameterName.PhoneNumber));
         IReportBuilderExpress url = this.AddParameter(ReportParameterName.UniformResourceLocator, Settings.GetValue(ReportParameterName.UniformResourceLocator));
         IReportBuilderExpress whitePaymentAdress = this.AddParameter(ReportParameterName.WhitePaymentAdress, Settings.GetValue(ReportParameterName.WhitePaymentAdress));
         IReportBuilderExpress faxNumber = this.AddParameter(ReportParameterName.FaxNumber, Settings.GetValue(ReportParameterName.FaxNumber));
         using (CollectionLetterReportService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CollectionLetterReportService>())
         {
            // ToList loads all invoices before the using block disposes the service.
            var invoices = service.GetInvoices(items).ToList();
            IReportBuilderExpress res = this.AddDataSource(invoices);
         }
      }

      protected override XtraReport GetReport()
      {
         // The fully qualified name is needed because only the Fax namespace is imported in this
         // file.
         return new DefinitionsExpress.CollectionLetters();
      }
      protected override XtraReport GetReportFaxVersion()
      {
         return new CollectionLettersFax();
      }
   }
}
