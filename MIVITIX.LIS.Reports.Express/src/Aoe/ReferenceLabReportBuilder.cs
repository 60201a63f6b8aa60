/*
 * Builds one report row per distinct order and reference lab pair. The rows draw on each order's
 * non-cancelled tests whose test has a reference lab and whose laboratory id is in the requested
 * list. Diagnosis codes for all orders are fetched once up front and then joined per row. All rows
 * are built eagerly in the constructor, and GetReportRows returns them.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.DataExpress.LaboratoryResult;
using MIVITIX.LIS.Reports.Express.DataExpress.ReferenceLab;
using MIVITIX.LIS.Reports.Express.ViewModels.ReferenceLab;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Aoe
{
    class ReferenceLabReportBuilder
    {
        private readonly IList<ReferenceLabViewModel> _displayList;

        public ReferenceLabReportBuilder(IEnumerable<Order> orders, List<int> laboratoryIds, IUnitOfWork uow)
        {
            var diagnosisDTOs = new List<DiagnosisDTO>();

            // The service is disposed right after one batched fetch covering every order id, so no
            // diagnosis lookup happens per row.
            using (var diagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
                diagnosisDTOs.AddRange(diagnosisService.GetDiagnosisDtoByOrders(orders.Select(order => order.Id).ToList()));

            // This filter is not materialized, so it re-runs over the orders each time it is
            // enumerated, both by the grouping below and through the mapper it is passed to.
            var tests = orders.SelectMany(order => order.Tests).Where(m2m => m2m.Cancelled == false && m2m.Test.ReferenceLab != null && laboratoryIds.Contains(m2m.Test.LaboratoryId.Value));

            // The anonymous-type key groups by Order and ReferenceLab together. An order with
            // three tests at one reference lab yields one row, while an order split across two
            // reference labs yields two rows.
            var labTestOrders = tests.GroupBy(m2n => new { m2n.Order, m2n.Test.ReferenceLab }).Select(m2m => new { m2m.Key.Order, m2m.Key.ReferenceLab });

            var porMapper = new ReferenceLabReportBuilder2(tests, uow);
            var labMapper = new LocationViewModelProvider(uow);

            // ToList builds every row once here. Diagnoses joins the codes of each diagnosis whose
            // OrderIds include the row's order, and falls back to an empty string when none match.
            _displayList = labTestOrders.Select(m2m =>
                new ReferenceLabViewModel
                {
                    Patient = PatientInfoManager.Get(m2m.Order),

                    Order = OrderInfoManager.Get(m2m.Order),

                    Laboratory = LaboratoryInfoManager.Get(m2m.Order, m2m.ReferenceLab),

                    Location = labMapper.GetLocationViewModel(),

                    ResponsiblePartyContact = ResponsiblePartyContactManager.Get(m2m.Order),

                    tests = porMapper.GetTestsForOrder(m2m.Order.Id, m2m.ReferenceLab.Id),

                    bills = BillInfoManager.GetBill(m2m.Order, m2m.ReferenceLab.Id),

                    Diagnoses = diagnosisDTOs.Any(d => d.OrderIds.Contains(m2m.Order.Id)) ? string.Join(SpecialCharacters.DEFAULT_SEPARATOR, diagnosisDTOs.Where(d => d.OrderIds.Contains(m2m.Order.Id)).Select(d => d.Code).ToArray()) : string.Empty,

                    RequisitionComments = m2m.Order.RefLabRequisitionComments,

                    OrderEntryAlert = m2m.Order.OrderEntryAlert,
                }).ToList();

        }


        /// <summary>
        /// Returns the list built in the constructor rather than a copy, so changes made by callers
        /// show up in the builder's rows.
        /// </summary>
        public IList GetReportRows()
        {
            return (IList)_displayList;
        }
    }
}
