/*
 * Builds the rows for the alpha laboratory result report from a list of order ids.
 * ConfigureForGeneric loads the matching orders once and hands that same list to the physician,
 * result, employee and comment helpers. It then merges their per-order output into one
 * LaboratoryResultViewModel per order and registers the rows under the ALaboratoryResult data
 * source name. GetReport picks the print layout from the default laboratory result type setting,
 * while the fax layout does not depend on it.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.DataExpress.Standard;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
   public class AlphaLaboratoryResultBuilder : ReportBuilderExpress<int>
   {
      public AlphaLaboratoryResultBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
      {
         // The type check runs after the base constructor, so a wrong type still throws but only
         // once the base has been set up.
         if (type != ReportTypeEnum.AlphaLaboratoryReport)
            throw new InvalidOperationException();
         unitOfWork = context;
      }

      protected override void ConfigureForGeneric(IList<int> items)
      {

         // Only orders whose Id appears in items are kept, and each order appears once even if its
         // id is repeated in items. Ids with no matching order are dropped without error.
         List<Order> orders = context.GetRepository<Order>().GetAll()
                             .Where(o => items.Contains(o.Id))
                             .ToList();

         var physicianPerSpecimen = ReportHelpers.BuildPhysicianGroups(orders);

         var results = new AlphaResultRegion(orders);
         var employees = new OrderInfoEmployeeManager(orders, context);
         var comments = new OrderInfoCommentManager(orders);

         // Orders missing from results.OrderIds produce no row at all. For example, with orders 5
         // and 7 where only 7 has results, the data source holds a single row for order 7.
         var dictionaryResultToLab = orders
            .Where(o => results.OrderIds.Contains(o.Id))
            .Select(o => new LaboratoryResultViewModel
            {
               Client = ClientInfoManager.Get(o),
               Patient = PatientInfoManager.Get(o),
               Order = OrderInfoManager.Get(o, ReportHelpers.GetOrderPhysicianDtos(physicianPerSpecimen, o.Id)),
               ReportType = ReportType.RC,
               LabDirector = employees.Get(o.Id).LabDirector,
               LaboratoryTechnologistName = employees.Get(o.Id).LaboratoryTechnologistName,
               NormalResult = results.GetResults(o.Id),
               AdditionalCopies = comments.Get(o.Id).AdditionalCopies,
               ReportComent = comments.Get(o.Id).ReportComent,
               CancellationReason = comments.Get(o.Id).CancellationReason,
            }).ToList();

         AddDataSource(ReportDataSourceName.ALaboratoryResult, dictionaryResultToLab);
      }

      protected override XtraReport GetReport()
      {
         // Only the LaboratoryResult setting selects LaboratoryResults; every other value falls
         // through to LaboratoryResults2.
         if (Settings.GetLaboratoryResultDefaultType() == ReportTypeEnum.LaboratoryResult)
            return new LaboratoryResults();
         return new LaboratoryResults2();
      }
      protected override XtraReport GetReportFaxVersion()
      {
         var reportType = Settings.GetLaboratoryResultDefaultType();
         // The fax layout is fixed, whatever the default type setting says.
         return new DefinitionsExpress.Fax.LaboratoryResultsFax();
      }
   }
}
