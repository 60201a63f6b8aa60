/*
 * Queues patient eligibility checks for orders and requisitions and reads the head information
 * shown for an eligibility result. Both check methods walk the given ids, skip any id that already
 * has an outstanding request or lacks usable billing or payer data, and stage one pending log per
 * remaining id. The log is filled from the billing entry with the lowest Position that has a
 * Billing. All staged logs are then saved with a single commit. The lookup methods project the
 * order's or requisition's first billing entry to a DTO and fall back to the patient's own billing
 * records when there is none.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Eligibility;
using MIVITIX.Core.DataTransferObjects.Reports.Eligibility;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Eligibility;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Eligibility
{
    public class EligibilityLogServices : IEligibilityLogService
    {
        /// <summary>
        /// Created in the constructor and used by every method; repositories come from it, and
        /// BulkCommit saves what they staged.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// Only the connection string reaches EfUnitOfWork.
        /// </summary>
        public EligibilityLogServices(string connectionString, SqlConfiguration configuration)
        {
            _unitOfWork = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// The null-conditional call makes Dispose a no-op if the unit of work was never created.
        /// </summary>
        public void Dispose()
        {
            _unitOfWork?.Dispose();
        }

        /// <summary>
        /// errors maps each skipped order id to its reason, and ids absent from it got a pending
        /// log. Callers always receive a dictionary, empty rather than null when nothing was
        /// skipped. If a repeated id fails on each pass, Dictionary.Add throws ArgumentException on
        /// the second failure.
        /// </summary>
        public void CheckOrdersPatientEligibility(IEnumerable<int> orderIds, out IDictionary<int, string> errors)
        {
            errors = new Dictionary<int, string>();

            // Returning here means no repository is opened and no commit runs for null or empty
            // input.
            if (orderIds == null || !orderIds.Any())
            {
                return;
            }

            // Both repositories are disposed when the block ends, which happens after the commit.
            using (var repo = _unitOfWork.GetRepository<OrderEligibilityLog>())
            using (var orderBillingRepo = _unitOfWork.GetRepository<Domain.Data.Entities.Billing.BillingInformations.M2MOrderBillingInformation>())
            {
                foreach (var orderId in orderIds)
                {
                    // An active log in Pending or InProcessing blocks a new request for the same
                    // order. Logs in any other status do not block it, so a finished check can be
                    // requested again.
                    if (repo.GetActives().Any(l => l.OrderId == orderId &&
                        (l.Status == EligibilityProcessingStatus.Pending || l.Status == EligibilityProcessingStatus.InProcessing)))
                    {
                        errors.Add(orderId, "Eligibility check request already exists for this order. Please wait for the previous request to complete.");
                        continue;
                    }

                    // ToList loads every active billing row of the order, so the Billing filter
                    // and Position ordering below run in memory.
                    var billingInformations = orderBillingRepo.GetActives().Where(o => o.OrderId == orderId).ToList();

                    if (!billingInformations.Any())
                    {
                        errors.Add(orderId, "No billing information found for this order.");
                        continue;
                    }

                    // For rows with Position 1 (Billing null) and Position 2 (Billing set), the
                    // row at Position 2 is chosen. Rows with only null Billing give the same
                    // message as having no rows.
                    var billingInformation = billingInformations.Where(b => b.Billing != null).OrderBy(b => b.Position).FirstOrDefault();
                    if (billingInformation == null)
                    {
                        errors.Add(orderId, "No billing information found for this order.");
                        continue;
                    }

                    // Billing is known to be non-null here, so only its Payer can be missing.
                    var payer = billingInformation.Billing.Payer;
                    if (payer == null)
                    {
                        errors.Add(orderId, "No payer information found for this order.");
                        continue;
                    }

                    // DateOfService is the order date, and PayerId is the payer's
                    // ClearingHouseCode. Patient names and birth date come from Order.Patient,
                    // while the patient gender is read from the order itself.
                    var log = new OrderEligibilityLog
                    {
                        OrderId = orderId,
                        Status = EligibilityProcessingStatus.Pending,
                        PatientRelationship = billingInformation.Billing.InsuredRelationship,
                        DateOfService = billingInformation.Order.OrderDate,
                        PayerId = payer.ClearingHouseCode,
                        InsuredFirstName = billingInformation.Billing.InsuredFirstName,
                        InsuredLastName = billingInformation.Billing.InsuredLastName,
                        InsuredInsuranceId = billingInformation.Billing.InsuranceId,
                        InsuredGender = billingInformation.Billing.InsuredGender,
                        InsuredDateOfBirth = billingInformation.Billing.InsuredBirthDate,
                        PatientFirstName = billingInformation.Order.Patient.FirstName,
                        PatientLastName = billingInformation.Order.Patient.LastName,
                        PatientDateOfBirth = billingInformation.Order.Patient.BirthDate,
                        PatientGender = billingInformation.Order.PatientGender,
                        Active = true
                    };

                    // Insert only stages the log, and nothing is written until BulkCommit.
                    repo.Insert(log);
                }

                // One commit covers every log staged in the loop, so an exception thrown midway
                // leaves none of them saved. The commit also runs when every id was skipped.
                _unitOfWork.BulkCommit(true);
            }
        }

        /// <summary>
        /// Applies the same rules, order of checks and single commit as the order variant, but uses
        /// requisition logs and requisition billing links.
        /// </summary>
        public void CheckRequisitionsPatientEligibility(IEnumerable<int> requisitionIds, out IDictionary<int, string> errors)
        {
            errors = new Dictionary<int, string>();

            if (requisitionIds == null || !requisitionIds.Any())
            {
                return;
            }

            using (var repo = _unitOfWork.GetRepository<RequisitionEligibilityLog>())
            using (var reqBillingRepo = _unitOfWork.GetRepository<Domain.Data.Entities.Billing.BillingInformations.M2MRequisitionBillingInformation>())
            {
                foreach (var requisitionId in requisitionIds)
                {
                    // The duplicate guard works per requisition, with the same Pending or
                    // InProcessing rule as for orders.
                    if (repo.GetActives().Any(l => l.RequisitionId == requisitionId &&
                        (l.Status == EligibilityProcessingStatus.Pending || l.Status == EligibilityProcessingStatus.InProcessing)))
                    {
                        errors.Add(requisitionId, "Eligibility check request already exists for this requisition. Please wait for the previous request to complete.");
                        continue;
                    }

                    // This query is materialised just as in the order variant.
                    var billingInformations = reqBillingRepo.GetActives().Where(o => o.RequisitionId == requisitionId).ToList();

                    if (!billingInformations.Any())
                    {
                        errors.Add(requisitionId, "No billing information found for this requisition.");
                        continue;
                    }

                    // Among rows with a Billing, the lowest Position wins.
                    var billingInformation = billingInformations.Where(b => b.Billing != null).OrderBy(b => b.Position).FirstOrDefault();
                    if (billingInformation == null)
                    {
                        errors.Add(requisitionId, "No billing information found for this requisition.");
                        continue;
                    }

                    var payer = billingInformation.Billing.Payer;
                    if (payer == null)
                    {
                        errors.Add(requisitionId, "No payer information found for this requisition.");
                        continue;
                    }

                    // DateOfService uses the requisition's OrderDate, and patient data comes from
                    // Requisition.Patient and Requisition.PatientGender.
                    var log = new RequisitionEligibilityLog
                    {
                        RequisitionId = requisitionId,
                        Status = EligibilityProcessingStatus.Pending,
                        PatientRelationship = billingInformation.Billing.InsuredRelationship,
                        DateOfService = billingInformation.Requisition.OrderDate,
                        PayerId = payer.ClearingHouseCode,
                        InsuredFirstName = billingInformation.Billing.InsuredFirstName,
                        InsuredLastName = billingInformation.Billing.InsuredLastName,
                        InsuredInsuranceId = billingInformation.Billing.InsuranceId,
                        InsuredGender = billingInformation.Billing.InsuredGender,
                        InsuredDateOfBirth = billingInformation.Billing.InsuredBirthDate,
                        PatientFirstName = billingInformation.Requisition.Patient.FirstName,
                        PatientLastName = billingInformation.Requisition.Patient.LastName,
                        PatientDateOfBirth = billingInformation.Requisition.Patient.BirthDate,
                        PatientGender = billingInformation.Requisition.PatientGender,
                        Active = true
                    };

                    repo.Insert(log);
                }

                // All staged requisition logs are saved together here.
                _unitOfWork.BulkCommit(true);
            }
        }

        /// <summary>
        /// Retrieves eligibility check result head information for the requisition's billing information.
        /// </summary>
        /// <param name="requisitionId">The requisition identifier.</param>
        /// <returns>The eligibility check result head information for the specified requisition.</returns>
        public EligibilityCheckResultHeadInfoDTO GetElegibilityCheckResultHeadInfoByRequisition(int requisitionId)
        {
            // ProjectTo builds the DTO inside the query through the shared mapper configuration.
            // Unlike the check methods, this step does not skip entries whose Billing is null.
            var reqEligibilityLog = _unitOfWork.GetRepository<Domain.Data.Entities.Billing.BillingInformations.M2MRequisitionBillingInformation>()
                .GetActives()
                .Where(b => b.RequisitionId == requisitionId)
                .OrderBy(b => b.Position)
                .ProjectTo<EligibilityCheckResultHeadInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .FirstOrDefault();

            if (reqEligibilityLog == null)
            {
                // First throws InvalidOperationException when no active requisition has this id,
                // so an unknown id raises an exception instead of returning null.
                var patientId = _unitOfWork.GetRepository<Domain.Data.Entities.OrderEntry.Requisitions.Requisition>()
                    .GetActives()
                    .Where(r => r.Id == requisitionId)
                    .Select(r => r.PatientId).First();

                // Falls back to the patient's active billing information with the lowest
                // BillingOrder, and may still give null.
                reqEligibilityLog = _unitOfWork.GetRepository<Domain.Data.Entities.Billing.BillingInformations.PatientBillingInformation>()
                    .GetActives()
                    .Where(b => b.PatientId == patientId)
                    .OrderBy(b => b.BillingOrder)
                    .Select(t => t)
                    .ProjectTo<EligibilityCheckResultHeadInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                    .FirstOrDefault();
            }

            // The result is null when neither the requisition links nor the patient billing rows
            // have a match.
            return reqEligibilityLog;
        }

        /// <summary>
        /// Retrieves eligibility check result head information for the order's billing information.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <returns>The eligibility check result head information for the specified order.</returns>
        public EligibilityCheckResultHeadInfoDTO GetElegibilityCheckResultHeadInfoByOrder(int orderId)
        {
            // Takes the order's active billing link with the lowest Position, projected directly
            // to the DTO.
            var orderEligibilityLog = _unitOfWork.GetRepository<Domain.Data.Entities.Billing.BillingInformations.M2MOrderBillingInformation>()
                .GetActives()
                .Where(b => b.OrderId == orderId)
                .OrderBy(b => b.Position)
                .ProjectTo<EligibilityCheckResultHeadInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .FirstOrDefault();

            if (orderEligibilityLog == null)
            {
                // An id with no active order makes First throw before the fallback query runs.
                var patientId = _unitOfWork.GetRepository<Domain.Data.Entities.OrderEntry.Order>()
                    .GetActives()
                    .Where(r => r.Id == orderId)
                    .Select(r => r.PatientId).First();

                // The patient-level fallback is ordered by BillingOrder rather than Position.
                orderEligibilityLog = _unitOfWork.GetRepository<Domain.Data.Entities.Billing.BillingInformations.PatientBillingInformation>()
                    .GetActives()
                    .Where(b => b.PatientId == patientId)
                    .OrderBy(b => b.BillingOrder)
                    .Select(t => t)
                    .ProjectTo<EligibilityCheckResultHeadInfoDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                    .FirstOrDefault();
            }

            // The result may be null, just like the requisition lookup.
            return orderEligibilityLog;
        }
    }
}
