/*
 * Turns a list of orders into flat OrderLogViewModel rows for the order log report.
 * ConfigureForGeneric passes the orders through ApplyDomainRestrinctions and maps the survivors to
 * rows. It then walks the full input again and fills each surviving row's RootTestsDisplay from
 * its top-level, non-cancelled tests that also pass the restrictions, and finally binds the rows
 * with AddDataSource. GetReport and GetReportFaxVersion supply the OrderLog and OrderLogFax
 * layouts, and the constructor accepts only the OrderLog report type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.LIS.Reports.Express.Extensions;
using MIVITIX.LIS.Reports.Express.Utils;
using MIVITIX.LIS.Reports.Express.ViewModels.Log;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    using DevExpress.XtraReports.UI;

    /// <summary>
    /// The build.
    /// </summary>
    public class OrderLogBuilder : ReportBuilderExpress<Order>
    {
        public OrderLogBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // The base constructor runs first; any type other than ReportTypeEnum.OrderLog then
            // throws InvalidOperationException.
            switch (type)
            {
                case ReportTypeEnum.OrderLog:
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The configure for generic.
        /// </summary>
        /// <param name="items">
        /// The items.
        /// </param>
        protected override void ConfigureForGeneric(IList<Order> items)
        {
            // The list is materialized so the loop below can find and update rows by Id.
            // CancellationReason is set only for a cancelled order with at least one reason, and
            // it takes the first reason in collection order. Every other order gets an empty
            // string, as does UnitName when the order has no patient unit.
            var result = this.ApplyDomainRestrinctions(items)
                       .Select(
                           a => new OrderLogViewModel
                               {
                                   Id = a.Id,
                                   ClientCode = a.ClientCode(),
                                   ClientName = a.ClientName(),
                                   ClientAddress = a.ClientAddress(),
                                   CollectionDate = a.CollectionDate.ToShortDateUtc(),
                                   OrderDate = a.OrderDate.ToShortDateString(),
                                   CodeValue = a.CodeValue,
                                   PatientFullName = a.PatientFullName(),
                                   PatientCode = a.PatientCode(),
                                   PatientDob = a.PatientDOB().ToShortDate(),
                                   PatientRoomAndBed = a.PatientRoomAndBed(),
                                   UnitName = a.PatientUnit?.Name ?? string.Empty,
                                   ReportComment = a.ReportComment,
                                   StatusValue = a.Status.GetCategoryStatusOrder(),
                                   CancellationReason = a.Status == OrderStatus.Cancelled && a.CancellationReasons != null && a.CancellationReasons.Any() ? 
                                   a.CancellationReasons.First().Name : string.Empty,
                               }).ToList();

            // This loop walks the unfiltered input, so every order is visited even if it has no
            // row.
            foreach (var item in items)
            {
                // This is a lazy query, so the restriction is re-applied each time Contains runs
                // below. It yields the ids of this order's tests that pass the restrictions.
                var rootTestIds = this.ApplyDomainRestrinctions(item.Tests.Select(t => t.Test)).Select(t => t.Id);

                // Orders removed by the restrictions above have no row and are skipped;
                // SingleOrDefault still throws if an order appears twice in the input.
                var order = result.SingleOrDefault(r => r.Id == item.Id);
                if (order == null)
                {
                    continue;
                }

                // Each kept test contributes its ShortName plus a space. For example, level-0
                // tests CBC, a cancelled BMP and a level-1 child give "CBC ", with a trailing
                // space. An order with no qualifying tests gets "".
                order.RootTestsDisplay = item.Tests
                                             .Where(t => t.Level == 0)
                                             .Where(t => !t.Cancelled)
                                             .Where(t => rootTestIds.Contains(t.TestId))
                                             .Aggregate("", (text, next) => text
                                                                            + next.Test.ShortName
                                                                            + " ");            
            }

            // Binding happens only after every RootTestsDisplay is filled, so the report receives
            // completed rows.
            var assignParametersBuilder = AddDataSource(result);
        }

        /// <summary>
        /// The get report.
        /// </summary>
        /// <returns>
        /// The <see cref="XtraReport"/>.
        /// </returns>
        protected override XtraReport GetReport()
        {
            return new OrderLog();
        }

        /// <summary>
        /// The fax variant shares the same rows and only swaps the layout.
        /// </summary>
        protected override XtraReport GetReportFaxVersion()
        {
            return new OrderLogFax();
        }
    }
}
