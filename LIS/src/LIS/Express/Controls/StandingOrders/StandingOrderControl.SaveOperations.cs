/*
 * Saves standing-order edits through services made by providerService, mostly running each
 * blocking service call on the thread pool with Task.Run so the control stays responsive. The
 * multi-order save methods follow one pattern: an Update call that targets only the first order in
 * the list, followed by an Add call that receives every selected order. Each await finishes before
 * the next call starts, so the calls run in order. The using block disposes the service only after
 * the last awaited call completes. GetStandingOrder reloads the orders and puts the one selected
 * in standingOrderFilter at index 0, the position the save methods treat as the first order.
 */
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl : ExpressControlBase
    {
        /// <summary>
        /// Runs in two ordered steps and writes the id returned by UpdatePatientInformation back
        /// into the patientId field, so AddStandingOrder receives that returned id, not the earlier
        /// value.
        /// </summary>
        private async void AddStandingOrder(int standingOrderTypeId)
        {
            using (var standingOrderService = providerService.Create<StandingOrderService>())
            {
                patientId = await Task.Run(() =>
                {
                    return standingOrderService.UpdatePatientInformation(patientId);
                });
                await Task.Run(() =>
                {
                    standingOrderService.AddStandingOrder(patientId, standingOrderTypeId);
                });
            }
        }

        /// <summary>
        /// Synchronous, unlike the other save methods: passes the ids to
        /// MassStandingOrderCancellation and returns its OperationDbResult to the caller.
        /// </summary>
        private OperationDbResult SaveStandingOrder(List<int> standingOrderIds)
        {
            using (var standingOrderService = providerService.Create<StandingOrderServices>())
            {
                return standingOrderService.MassStandingOrderCancellation(standingOrderIds);
            }
        }

        /// <summary>
        /// First() throws InvalidOperationException on an empty list, so at least one order is
        /// required before either call runs.
        /// </summary>
        private async void SaveCase(List<StandingOrderDTO> standingOrders, IEnumerable<int> casesIds)
        {
            try
            {
                using (var standingOrderService = providerService.Create<StandingOrderService>())
                {
                    // Only the first order's id is updated; AddCases below then gets the ids of
                    // all orders, the first included.
                    await Task.Run(() =>
                    {
                        standingOrderService.UpdateCases(standingOrders.First().Id, casesIds.ToList());
                    });
                    await Task.Run(() =>
                    {
                        standingOrderService.AddCases(standingOrders.Select(x => x.Id).ToList(), casesIds.ToList());
                    });
                }
            }
            catch (Exception error)
            {

            }
        }

        /// <summary>
        /// Same update-first-then-add pattern as SaveCase, but the whole DTOs are passed instead of
        /// their ids.
        /// </summary>
        private async void SaveDocument(List<StandingOrderDTO> standingOrders, IEnumerable<int> documentIds)
        {
            try
            {
                using (var standingOrderService = providerService.Create<StandingOrderService>())
                {
                    await Task.Run(() =>
                    {
                        standingOrderService.UpdateDocuments(standingOrders.First(), documentIds.ToList());
                    });
                    await Task.Run(() =>
                    {
                        standingOrderService.AddDocuments(standingOrders.ToList(), documentIds.ToList());
                    });
                }
            }
            catch (Exception error)
            {

            }
        }

        /// <summary>
        /// Makes one call covering every id, with no separate update of the first order.
        /// </summary>
        private async void SavePhysician(List<int> standingOrderIds, int physicianId)
        {
            try
            {
                using (var standingOrderService = providerService.Create<StandingOrderService>())
                {
                    await Task.Run(() =>
                    {
                        standingOrderService.UpdatePhysician(standingOrderIds, physicianId);
                    });
                }
            }
            catch (Exception error)
            {

            }
        }

        /// <summary>
        /// standingOrderIds must be non-empty, because all three calls use First() or the full
        /// list.
        /// </summary>
        private async void SaveDiagnosis(List<int> standingOrderIds, List<int> diagnosisCodes)
        {
            using (var diagnosisService = providerService.Create<DiagnosisService>())
            {
                // Reads the first order's existing diagnoses before any change is written.
                var current = await Task.Run(() =>
                {
                    return diagnosisService.GetByStandingOrder(standingOrderIds.First()).ToList();
                });
                await Task.Run(() =>
                {
                    diagnosisService.UpdateStandingOrder(standingOrderIds.First(), diagnosisCodes);
                });
                await Task.Run(() =>
                {
                    diagnosisService.AddDiagnosisToStandingOrder(standingOrderIds, diagnosisCodes);
                });
            }
        }

        /// <summary>
        /// Mirrors SaveDiagnosis for additional fees: reads the first order's fees, updates the
        /// first order, then adds the fee ids to every order.
        /// </summary>
        private async void SaveAdditionalFee(List<int> standingOrderIds, List<int> additionalFees)
        {
            using (var additionalFeeService = providerService.Create<AditionalFeeService>())
            {
                var current = await Task.Run(() =>
                {
                    return additionalFeeService.GetByStandingOrder(standingOrderIds.First()).ToList();
                });
                await Task.Run(() =>
                {
                    additionalFeeService.UpdateStandingOrder(standingOrderIds.First(), additionalFees);
                });
                await Task.Run(() =>
                {
                    additionalFeeService.AddAdditionalFeeToStandingOrder(standingOrderIds, additionalFees);
                });
            }
        }

        /// <summary>
        /// For orders with ids 4 and 8, UpdateAdditionalCopies runs for 4, then AddAdditionalCopies
        /// receives both 4 and 8.
        /// </summary>
        private async void SaveAdditionalCopies(List<StandingOrderDTO> standingOrders, List<StandingOrderAdditionalCopyDTO> additionalCopies)
        {
            using (var standingOrderService = providerService.Create<StandingOrderService>())
            {
                await Task.Run(() =>
                {
                    standingOrderService.UpdateAdditionalCopies(standingOrders.First().Id, additionalCopies);
                });
                await Task.Run(() =>
                {
                    standingOrderService.AddAdditionalCopies(standingOrders.Select(x => x.Id), additionalCopies);
                });
            }
        }

        /// <summary>
        /// Runs synchronously and builds a BillingStandingOrderDTO for each order with only Id set,
        /// so billing receives ids and no other order fields.
        /// </summary>
        private void UpdateFutureStandingOrdersInBilling(IEnumerable<StandingOrderDTO> standingOrders)
        {
            using (var billingStandingOrderService = providerService.Create<BillingStandingOrderService>())
            {
                billingStandingOrderService.UpdateFutureRequisitionFromStandingOrders(standingOrders.Select(s => new BillingStandingOrderDTO() {  Id = s.Id }));
            }
        }

        /// <summary>
        /// Example: if the reload returns ids [5, 7, 9] and the filter's first row has id 7, the
        /// result is [7, 5, 9].
        /// </summary>
        private async Task<List<StandingOrderDTO>> GetStandingOrder(List<StandingOrderDTO> standingOrders)
        {
            using (var standingOrderService = providerService.Create<StandingOrderService>())
            {
                List<StandingOrderDTO> standingOrderIds = await Task.Run(() =>
                {
                    return standingOrderService.GetById(standingOrders.Select(x => x.Id)).ToList();
                });
                // The filter must have at least one row, because First() throws on an empty
                // sequence.
                StandingOrderDTO selectedStandingOrder = standingOrderFilter.GetRows().First();
                StandingOrderDTO firstElement = standingOrderIds.FirstOrDefault(c => c.Id == selectedStandingOrder.Id);
                // The match is removed and then inserted at index 0, so it moves to the front and
                // does not appear twice.
                standingOrderIds.Remove(firstElement);
                standingOrderIds.Insert(0, firstElement);
                return standingOrderIds;
            }
        }
    }
}
