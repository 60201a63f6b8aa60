/*
 * Builds a blank requisition from settings-to-test links rather than from ready-made lines.
 * ConfigureForGeneric feeds the links to BlankRequisitionBuilder and binds only its Lines to
 * BlankRequisition2, along with title and help parameters read from settings. The constructor
 * accepts any report type, and the filter passes the items through untouched.
 */
using Aoe;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
   public class BlankTestRequisitionSettingReportBuilder : ReportBuilderExpress<M2MBlankRequisitionSettingTest>
   {
      public BlankTestRequisitionSettingReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
      {

      }

      protected override void ConfigureForGeneric(IList<M2MBlankRequisitionSettingTest> items)
      {
         // The raw links are not bound to the report; only the Lines this builder produces reach
         // the data source below.
         var ProfileBlanksParameter = new BlankRequisitionBuilder(items, 1);
         IReportBuilderExpress reportTitle = AddParameter(ReportParameterName.ReportTitle, Settings.GetValue(ReportParameterName.ReportTitle));
         IReportBuilderExpress helpMessage = AddParameter(ReportParameterName.HelpMessage, Settings.GetValue(ReportParameterName.HelpMessage));
         IReportBuilderExpress result = AddDataSource(ReportDataSourceName.BlankRequisition, ProfileBlanksParameter.Lines.ToList());
      }
      /// <summary>
      /// With no filtering here, every link given to the builder is used when the lines are
      /// produced.
      /// </summary>
      public override IEnumerable<M2MBlankRequisitionSettingTest> FilterReportDataGeneric(IEnumerable<M2MBlankRequisitionSettingTest> items)
      {
         return items;
      }
      protected override XtraReport GetReport()
      {
         return new BlankRequisition2();
      }
      protected override XtraReport GetReportFaxVersion()
      {
         return new BlankRequisition2();
      }
   }
}
