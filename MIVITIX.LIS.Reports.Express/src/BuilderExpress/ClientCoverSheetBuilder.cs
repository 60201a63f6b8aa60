/*
 * Produces client cover sheets. Each Client is converted with ClientInfoManager.Get and the
 * resulting list is bound to the ClientCoverSheet layout, which also serves fax. The constructor
 * accepts only the ClientCoverSheet type.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
   public class ClientCoverSheetBuilder : ReportBuilderExpress<Client>
   {
      public ClientCoverSheetBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
      {
         if (type != ReportTypeEnum.ClientCoverSheet)
            throw new InvalidOperationException();
      }
      protected override void ConfigureForGeneric(IList<Client> items)
      {
         // Yields one row per client, in input order; a client given twice produces two sheets.
         var itemsList = items.Select(ClientInfoManager.Get).ToList();
         IReportBuilderExpress result = this.AddDataSource(itemsList);
      }
      protected override XtraReport GetReport()
      {
         return new ClientCoverSheet();
      }
      protected override XtraReport GetReportFaxVersion()
      {
         return new ClientCoverSheet();
      }
   }
}
