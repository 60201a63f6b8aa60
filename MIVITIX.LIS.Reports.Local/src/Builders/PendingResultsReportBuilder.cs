/*
 * Builds the pending-results report for orders that still have unresulted tests.
 * ConfigureForGeneric keeps non-cancelled orders with at least one test that is not a profile or
 * panel and has no result, passes them through ApplyDomainRestrinctions, and turns each into a
 * row. Each row holds the order details plus four comma-joined lists of pending test names:
 * text-result, standard, microbiology and pathology. The private HasResult decides what counts as
 * resulted.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class PendingResultsReportBuilder : ReportBuilder<Order>
    {
        #region Public Methods

        public PendingResultsReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format) : base(report, type, format)
        {
            // Only the pending-results report type is accepted; any other type throws here, before
            // the builder can be used.
            if (type != ReportTypeEnum.PendingResultsReport) throw new InvalidOperationException();
        }

        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            var data = ApplyDomainRestrinctions(items.Select(x => x)
                .Where(o => o.Status != OrderStatus.Cancelled && o.NotCancelledTests().Any(t => t.Test.Type != TestType.Profile && t.Test.Type != TestType.Panel && !HasResult(t)))
                .AsEnumerable())
                .Select(o => o)
                .ToList();

            Func<IEnumerable<M2MOrderTest>, ReportResultTypeEnum, string> getResult = (result, type) =>
            {
                // Reuses the sequence if it is already an array, so it is enumerated only once.
                var resultArray = result as M2MOrderTest[] ?? result.ToArray();
                // An order with no live tests gets empty cells in every result column.
                if (!resultArray.Any()) return string.Empty;

                Func<M2MOrderTest, bool> resultFilter;

                switch (type)
                {
                    case ReportResultTypeEnum.AlphaResult:
                        resultFilter = t => t.Test.ResultType == ResultType.Text;
                        break;
                    case ReportResultTypeEnum.MicroResult:
                        resultFilter = t => t.Test.Type == TestType.Microbiology;
                        break;
                    case ReportResultTypeEnum.PathologyResult:
                        resultFilter = t => t.Test.Type == TestType.Pathology;
                        break;
                    default:
                        // StandardResult and any other unlisted value land here, matching tests
                        // whose type is in the test's NotMicrobiologyTypes set.
                        resultFilter = t => t.Test.NotMicrobiologyTypes().Contains(t.Test.Type);
                        break;
                }

                // Short names win over full names; for example, a pending test with short name
                // "GLU" and one with only the name "Potassium" give "GLU , Potassium".
                return String.Join(" , ", resultArray
                    .Where(t => t.Active && t.Test.Type != TestType.Profile && t.Test.Type != TestType.Panel && !t.HasResult())
                    .Where(resultFilter)
                    .Select(t => !String.IsNullOrEmpty(t.Test.ShortName) ? t.Test.ShortName : t.Test.Name));
            };

            var res = AddDataSource(data
                .Select(o => new
                {
                    ClientName = o.ClientName(),
                    DispatchDate = o.CollectionDate,
                    o.CodeValue,
                    PatientName = o.PatientFullName(),
                    DOB = o.PatientDOB(),
                    Location = o.UnitName(),
                    RoomAndBed = o.PatientRoomAndBed(),
                    o.ReportComment,
                    Alpha = getResult(o.NotCancelledTests(), ReportResultTypeEnum.AlphaResult),
                    Standard = getResult(o.NotCancelledTests(), ReportResultTypeEnum.StandardResult),
                    Micro = getResult(o.NotCancelledTests(), ReportResultTypeEnum.MicroResult),
                    Pathology = getResult(o.NotCancelledTests(), ReportResultTypeEnum.PathologyResult)
                })
                .ToList());
        }

        public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items)
        {
            // Keeps an order only if at least one of its not-cancelled tests points back to an
            // order whose status is not Cancelled.
            return items.Where(o => o.NotCancelledTests().Any(t => t.Order.Status != OrderStatus.Cancelled));
        }

        #endregion Public Methods

        #region Private Methods

        private bool HasResult(M2MOrderTest orderTest)
        {
            // Text-result tests and tests other than microbiology or pathology count as resulted
            // once GetResult returns a non-empty value. Other microbiology and pathology tests
            // count as resulted as soon as their status leaves Pending.
            if ((orderTest.Test.Type != TestType.Microbiology && orderTest.Test.Type != TestType.Pathology) || orderTest.Test.ResultType == ResultType.Text)
                return !String.IsNullOrEmpty(orderTest.GetResult());

            return orderTest.Status != TestStatus.Pending;
        }

        #endregion Private Methods
    }
}
