/*
 * Builds the order log report from Order entities. Orders that pass the domain restrictions are
 * flattened into OrderReport rows that hold client, patient, status and cancellation details. Each
 * row also gets a text summary of its root tests. The optional start and end dates are copied from
 * the owning report's parameters into this report as formatted strings. The constructor accepts
 * only the OrderLogReport type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Billing;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class OrderLogReportBuilder : ReportBuilder<Order>
    {
        private const string StartDateParameterName = "StartDate";
        private const string EndDateParameterName = "EndDate";

        public OrderLogReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, type, format)
        {
            // The type is checked here but is also passed to the base above, so the base receives
            // it even when this throws.
            if (type != ReportTypeEnum.OrderLogReport)
            {
                throw new InvalidOperationException();
            }
        }

        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            // Only cancelled orders show a reason, and only the name of the first listed reason.
            // Cancelled orders with no reasons, and orders with any other status, get an empty
            // string.
            Func<Order, string> cancellationReasonFunction = order =>
            {
                if (order.Status == OrderStatus.Cancelled && order.CancellationReasons != null && order.CancellationReasons.Any())
                {
                    return order.CancellationReasons.First().Name;
                }
                return string.Empty;
            };

            // ToList materialises the rows now, so the loop below can change each Tests list
            // before the rows are bound.
            var orderViewModels = ApplyDomainRestrinctions(items).Select(order => new OrderReport
            {
                Id = order.Id,
                ClientCode = order.ClientCode(),
                ClientName = order.ClientName(),
                ClientAddress = order.ClientAddress(),
                CollectionDate = order.CollectionDate,
                OrderDate = order.OrderDate,
                CodeValue = order.CodeValue,
                PatientFullName = order.PatientFullName(),
                PatientCode = order.PatientCode(),
                PatientDOB = order.PatientDOB(),
                PatientRoomAndBed = order.PatientRoomAndBed(),
                UnitName = order.UnitName(),
                Tests = order.Tests.ToList(),
                ReportComment = order.ReportComment,
                Status = order.Status,
                StatusValue = order.Status.ToString().ToUpper(),
                CancellationReason = cancellationReasonFunction(order)
            })
                .ToList();

            foreach (var order in orderViewModels)
            {
                // The ids of the tests that pass the domain restrictions for this order. Root
                // tests outside that set are left out of the display.
                var ids = ApplyDomainRestrinctions(order.Tests.Select(x => x.Test)).Select(x => x.Id);
                // Keeps only level-0, non-cancelled, permitted tests and joins their short names
                // with a trailing separator. For example, tests A and B give "A; B; ", and no
                // match gives "".
                order.RootTestsDisplay = order.Tests.Where(x => x.Level == 0 && !x.Cancelled && ids.Contains(x.TestId)).Aggregate("", (current, test) => current + (test.Test.ShortName + "; "));
                // Tests is cleared once the summary string is built, so the report gets only
                // RootTestsDisplay and not the test collection.
                order.Tests = null;
            }

            AddDataSource(orderViewModels);

            AddParameter(StartDateParameterName, AttachOrderDateStart());
            AddParameter(EndDateParameterName, AttachOrderDateEnd());
        }

        private string AttachOrderDateStart()
        {
            // The owner parameter must be a DateTime or null for this cast to succeed. A null
            // value gives an empty parameter rather than a formatted date.
            var startDate = (DateTime?)GetOwnerParameter(StartDateParameterName);
            if (!startDate.HasValue)
            {
                return string.Empty;
            }
            return startDate.Value.ToString(Constants.DateFormat);
        }

        private string AttachOrderDateEnd()
        {
            // Same handling as the start date: a missing end date becomes an empty string, and any
            // other value is formatted with Constants.DateFormat.
            var endDate = (DateTime?)GetOwnerParameter(EndDateParameterName);
            if (!endDate.HasValue)
            {
                return string.Empty;
            }
            return endDate.Value.ToString(Constants.DateFormat);
        }

        /// <summary>
        /// Items pass through unchanged; domain restriction happens in ConfigureForGeneric.
        /// </summary>
        public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items)
        {
            return items;
        }
    }
}
