/*
 * Builds the call-results report from orders. Each call on each order becomes one flat row of
 * order, patient, room and contact fields in the main data source. A subreport handler later
 * supplies the test rows for one order. ConfigureForGeneric must run first, because it stores the
 * unit of work that the handler queries and that Dispose releases. The handler reads the first
 * subreport parameter as an order id, keeps the active tests of that order, narrows them by the
 * client's call rules and passes the result through ApplyDomainRestrinctions.
 */
using MIVITIX.Core.BusinessLogic.Archive;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class CallResultReportBuilder : ReportBuilder<Order>
    {
        private IUnitOfWork context;

        #region Constructors

        public CallResultReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format) : base(report, type, format)
        {
            // Only the two call-results report types are accepted; any other type throws at
            // construction.
            if (type != ReportTypeEnum.CallsResults && type != ReportTypeEnum.CallsResultsMultiple)
                throw new InvalidOperationException();
        }

        #endregion

        #region Reporting Methods

        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            // Kept for the subreport handler, which runs later during rendering; from here on the
            // builder disposes it.
            this.context = context;
            // Rows come from calls, not orders, so an order with two calls yields two rows and an
            // order with no calls yields none.
            var v = items.SelectMany(o => o.Calls).Select(c => new
            {
                PatientClientId = c.Order.PatientClientId,
                PatientId = c.Order.PatientId,
                OrderId = c.OrderId,
                OrderNumber = c.Order.CodeValue,
                OrderDate = c.Order.OrderDate,
                PatientClient = c.Order.PatientClient.Name,
                PatientName = c.Order.PatientFullName(),
                PatientCode = c.Order.PatientCode(),
                PatientPhone = c.Order.PatientPhone(),
                PatientDOB = c.Order.PatientDOB(),
                Unit = c.Order.PatientRoom == null ? "" : c.Order.PatientRoom.Unit.ShortName,
                Room = c.Order.PatientRoom == null ? "" : c.Order.PatientRoom.Name,
                ContactName = c.ContactName,
                ContactPhone = c.ContactPhone,
            });
            AddSubReport(Constants.NULLABLE_BARCODE);
            AddDataSource(Constants.MAIN_CR, v.ToList());
            AddSubreportProcessing(SubreportProcessing);
        }

        private void SubreportProcessing(object s, IReportSubprocessingEventArgs e)
        {
            int this_patient;
            // A missing or non-numeric first parameter leaves the subreport without a data source
            // instead of failing.
            if (e.ParametersCount <= 0 || !int.TryParse(e.GetParameterValue(0, 0), out this_patient))
            {
                return;
            }
            IQueryable<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest> tests2 = context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest>().GetActives();
            // The parsed value is matched against OrderId, and tests whose type, taken as an
            // integer, is 8 or 16 are dropped.
            var allitems1 = tests2.Where(m => m.OrderId == this_patient && (int)m.Test.Type != 8 && (int)m.Test.Type != 16).AsEnumerable();
            // Every remaining row belongs to the same order, so the first row's client id serves
            // for the call-rule lookup; with no rows it is the type's default.
            var patient_id = allitems1.Select(t => t.Order.PatientClientId).FirstOrDefault();
            allitems1 = CallRuleHelper.GetOnlyTestsbyCallRules(context.GetRepository<CallRule>(), allitems1.ToList(), patient_id);
            var list = allitems1.ToList();
            e.AddDataSource(Constants.SUBREPORT_CR, ApplyDomainRestrinctions(list));
        }

        public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items) => items;

        #endregion

        #region IDisposable methods

        public override void Dispose()
        {
            if (context != null)
            {
                context.Dispose();
                // Set to null so that a second Dispose call skips it.
                context = null;
            }
            base.Dispose();
        }
        #endregion
    }
}
