/*
 * Produces the audit change detail report from change entry records. The constructor requires the
 * AuditChangeEntryRecord type. The records are bound to the AuditChangeDetailReport layout as they
 * are, without any transformation, and the same layout serves fax.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
   public class ChangeDetailBuilder : ReportBuilderExpress<ChangeEntryBaseDTO>
   {      

      public ChangeDetailBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
      {
         if (type != ReportTypeEnum.AuditChangeEntryRecord)
            throw new InvalidOperationException();
         unitOfWork = context;
      }
      protected override void ConfigureForGeneric(IList<ChangeEntryBaseDTO> items)
      {
         // The items are copied into a non-generic list to suit the unnamed AddDataSource
         // overload.
         IList collectionMain = items.ToList();
         IReportBuilderExpress reportMain = this.AddDataSource(collectionMain);
      }
      protected override XtraReport GetReport()
      {
         return new AuditChangeDetailReport();
      }

      protected override XtraReport GetReportFaxVersion()
      {
         return new AuditChangeDetailReport();
      }
   }
}
