/*
 * Binds blank requisition lines, already in view-model form, to the BlankRequisition2 layout, with
 * a title and help message read from settings. The constructor does no report-type check, so any
 * type is accepted. FilterReportDataGeneric returns the items unchanged, so every line supplied
 * reaches the report.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.ViewModels.BlankRequisition;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
   public class BlankTestRequisitionReportBuilder : ReportBuilderExpress<BlankRequisitionLinesViewModel>
   {
      public BlankTestRequisitionReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
      {

      }

      protected override void ConfigureForGeneric(IList<BlankRequisitionLinesViewModel> items)
      {
         // Each setting is read under the same name as the report parameter it fills, so renaming
         // one means renaming the other.
         IReportBuilderExpress reportTitle = AddParameter(ReportParameterName.ReportTitle, Settings.GetValue(ReportParameterName.ReportTitle));
         IReportBuilderExpress helpMessage = AddParameter(ReportParameterName.HelpMessage, Settings.GetValue(ReportParameterName.HelpMessage));
         // The lines are copied into a new list, so later changes to the caller's collection do
         // not reach the bound data.
         IReportBuilderExpress result = AddDataSource(ReportDataSourceName.BlankRequisition, items.ToList());
      }
      public override IEnumerable<BlankRequisitionLinesViewModel> FilterReportDataGeneric(IEnumerable<BlankRequisitionLinesViewModel> items)
      {
         return items;
      }
      protected override XtraReport GetReport()
      {
         return new BlankRequisition2();
      }

      /// <summary>
      /// Fax output uses the same layout as print.
      /// </summary>
      protected override XtraReport GetReportFaxVersion()
      {
         return new BlankRequisition2();
      }
   }
}
