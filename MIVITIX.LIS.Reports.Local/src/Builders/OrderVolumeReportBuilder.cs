/*
 * Turns a list of orders into rows for the bill-to volume reports, in summary or detailed form.
 * The constructor rejects every other report type. ConfigureForGeneric maps each order to a
 * ViewItemVolume holding the client data, order date, a cancelled flag, the billing type and one
 * string of the client's salesmen, then passes the list to AddDataSource. The salesmen string is
 * built by appending each name plus a fixed suffix and then trimming the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class OrderVolumeReportBuilder : ReportBuilder<Order>
    {
        public OrderVolumeReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format) : base(report, type, format)
        {
            // Any other report type throws at construction, so this builder cannot be created for
            // an unrelated report.
            if (type != ReportTypeEnum.VolumeByBillToSummary && type != ReportTypeEnum.VolumeByBillToDetailed)
            {
                throw new InvalidOperationException();
            }    
        }

        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            var entities = items.Select(item => new ViewItemVolume
                {
                    Id = item.Id,
                    ClientCode = item.ClientCode(),
                    ClientAddress = item.ClientAddress(),
                    ClientId = item.PatientClientId,
                    ClientName = item.PatientClient.Name,
                    OrderDate = item.OrderDate,
                    Canceled = item.Status == OrderStatus.Canceled,
                    SalesName = JoinSalesmenNames(item.PatientClient.Salesmen.ToList()),
                    Type = item.BillingInfoType,
                })
                .ToList();

            AddDataSource(entities);
        }

        private static string JoinSalesmenNames(IList<M2MClientSalesman> salesmen)
        {
            // A null or empty list returns an empty string, so the trimming below never runs on an
            // empty result.
            if (salesmen == null || salesmen.Count == 0)
            {
                return "";
            }

            var names = salesmen.Aggregate("", AppendSalesmanName);
            if (names.Length > 1)
            {
                // Drops the last two characters of the joined text, cutting from the suffix added
                // after the final name.
                names = names.Substring(0, names.Length - 2);
            }

            return names;
        }

        private static string AppendSalesmanName(string names, M2MClientSalesman clientSalesman)
        {
            // Each call adds one name followed by the same suffix, so the result ends with that
            // suffix.
            return names + clientSalesman.Salesman.GetFullName() + 17670.ToSpanish();
        }
    }
}
