/*
 * Builds the same order log rows as OrderLogBuilder, but from order–test links instead of orders.
 * The links are grouped by their Order so that each order yields one row with the same fields.
 * Each row's RootTestsDisplay is then built from the links for that order id that are top-level
 * and not cancelled. Unlike OrderLogBuilder, no ApplyDomainRestrinctions filtering is applied, and
 * both dates are formatted with ToShortDateUtc.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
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
    using System.Collections.Generic;

    using DevExpress.XtraReports.UI;

    /// <summary>
    /// The build.
    /// </summary>
    public class OrderLogByTestBuilder : ReportBuilderExpress<M2MOrderTest>
    {
        public OrderLogByTestBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // Only ReportTypeEnum.OrderLog passes; any other type throws InvalidOperationException
            // after the base constructor.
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
        protected override void ConfigureForGeneric(IList<M2MOrderTest> items)
        {
            // Every field is read from the group's Key, the Order that the links point to. The
            // grouped links themselves are not read here, since the test text is rebuilt from
            // items in the loop below.
            var list = items.GroupBy(m2mordertest => m2mordertest.Order).Select(a => new OrderLogViewModel
            {
                Id = a.Key.Id,
                ClientCode = a.Key.ClientCode(),
                ClientName = a.Key.ClientName(),
                ClientAddress = a.Key.ClientAddress(),
                CollectionDate = a.Key.CollectionDate.ToShortDateUtc(),
                OrderDate = a.Key.OrderDate.ToShortDateUtc(),
                CodeValue = a.Key.CodeValue,
                PatientFullName = a.Key.PatientFullName(),
                PatientCode = a.Key.PatientCode(),
                PatientDob = a.Key.PatientDOB().ToShortDate(),
                PatientRoomAndBed = a.Key.PatientRoomAndBed(),
                UnitName = a.Key.PatientUnit?.Name ?? string.Empty,
                ReportComment = a.Key.ReportComment,
                StatusValue = a.Key.Status.GetCategoryStatusOrder(),
                CancellationReason = a.Key.Status == OrderStatus.Cancelled && a.Key.CancellationReasons != null && a.Key.CancellationReasons.Any() ?
                a.Key.CancellationReasons.First().Name : string.Empty,
            }).ToList();

            foreach (var item in list)
            {
                // This rescans the whole input for each row and matches on OrderId rather than on
                // the group. For example, links for order 7 with X at level 0, a cancelled Y at
                // level 0 and Z at level 1 give "X ". An order with none of these gets "".
                item.RootTestsDisplay = items.Where(a => a.OrderId == item.Id)
                    .Where(t => t.Level == 0)
                    .Where(t => !t.Cancelled)
                                             .Aggregate("", (text, next) => text
                                                                            + next.Test.ShortName
                                                                            + " ");
            }
                        

            // The rows are bound once all of the test text has been filled in.
            var assignParametersBuilder = AddDataSource(list);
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
        /// The fax layout is fed the same rows as GetReport.
        /// </summary>
        protected override XtraReport GetReportFaxVersion()
        {
            return new OrderLogFax();
        }
    }
}
