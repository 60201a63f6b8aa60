/*
 * Copies billing data from standing orders onto their pending requisitions. For a batch of
 * standing orders, the update method opens four helper services on the same connection. It then
 * loads each patient's billing informations and each order's diagnoses and additional fees into
 * dictionaries before any write. For every order that has pending requisitions, it links the
 * patient's billing informations to each requisition and adds the order's diagnoses and fees to
 * all of them. The helper services live only inside that call, while the DAO made in the
 * constructor is released in Dispose.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Orders;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry
{
    public class BillingStandingOrderService : IBillingStandingOrderService
    {
        private IDAOBillingStandingOrder _dao;
        /// <summary>
        /// Kept so the update method can open its own helper services against the same database.
        /// </summary>
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;

        public BillingStandingOrderService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _dao = new DAOBillingStandingOrder(connectionString,configuration);
        }
        public IQueryable<BillingStandingOrderDTO> GetAll()
        {
            throw new NotSupportedException();
        }


        public IQueryable<BillingStandingOrderDTO> GetActives()
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public void UpdateFutureRequisitionFromStandingOrders(IEnumerable<BillingStandingOrderDTO> standingOrders)
        {

            // The standing-order service gets a fresh configuration that copies only the three
            // flags shown, or null when this service was given none. The other helpers share the
            // original configuration.
            using (StandingOrderService standingOrderService = new StandingOrderService(_connectionString, _configuration == null ? null : new SqlConfiguration
            {
                AutoDetectChangesEnabled = _configuration.AutoDetectChangesEnabled,
                LazyLoadingEnabled = _configuration.LazyLoadingEnabled,
                EnableProxy = _configuration.EnableProxy
            }))
            using (PatientBillingInformationService patientBillingInformationService =
                new PatientBillingInformationService(_connectionString, _configuration))
            using (DiagnosisService diagnosisService = new DiagnosisService(_connectionString, _configuration))
            using (AditionalFeeService additionalFeeService = new AditionalFeeService(_connectionString, _configuration))
            {
                // Makes one billing-information lookup per distinct patient, so a patient with
                // several standing orders is queried once.
                var patientBillingInformationsDictionary = standingOrders.Select(x => x.PatientId)
                    .Distinct()
                    .ToList()
                    .ToDictionary(x => x, x => patientBillingInformationService.GetByPatientId(x).ToList());
                // Keyed by standing-order Id, so a batch that holds the same Id twice makes
                // ToDictionary throw before any update is made.
                var diagnosisDictionary = standingOrders.ToDictionary(x=>x.Id,x=>diagnosisService.GetByStandingOrder(x.Id).ToList() );
                var additionalFeeDictionary = standingOrders.ToDictionary(x => x.Id, 
                    x=> additionalFeeService.GetByStandingOrder(x.Id).ToList());
                foreach (var standingOrder in standingOrders)
                {
                    var pendingRequisitions = standingOrderService.GetPendingRequisitions(new[] {standingOrder.Id}).ToList();

                    // An order with no pending requisitions gets no updates, though its diagnoses
                    // and fees were already loaded above.
                    if (pendingRequisitions.Any())
                    {
                        foreach (var requisitionId in pendingRequisitions)
                        {
                            // Example: a patient with 2 billing informations and 3 pending
                            // requisitions gives 3 UpdateRequisitions calls. Each call carries 2
                            // link rows, and each row keeps that information's Active flag.
                            var billingInformations = patientBillingInformationsDictionary[standingOrder.PatientId]
                                .Select(x => new M2MBillingInformationRequisitionDTO
                                {
                                    RequisitionId = requisitionId,
                                    BillingInformationId = x.Id,
                                    Active = x.Active
                                }).ToList();
                            patientBillingInformationService.UpdateRequisitions(requisitionId, billingInformations);
                        }
                        // Diagnoses and fees reach all of the order's pending requisitions in one
                        // call each, not one call per requisition.
                        diagnosisService.AddDiagnosisToRequisitions(pendingRequisitions, diagnosisDictionary[standingOrder.Id]);
                        additionalFeeService.AddAdditionalFeesMultipleRequisitions(
                            pendingRequisitions,
                            additionalFeeDictionary[standingOrder.Id].Select(x=>
                                new MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.M2MBillingAdditionalFeeRequisitionDTO
                                {
                                    AdditionalFeeId = x.AdditionalFeeId,
                                    BillingLevel = Shared.Enums.BillChargeStatus.Standing,
                                    IncludedInInvoice = true
                                }).ToList());
                    }

                }
            }
        }


    }
}
