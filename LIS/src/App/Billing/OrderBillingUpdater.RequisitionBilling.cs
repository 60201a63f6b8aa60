/*
 * Sets a requisition's billing type and, for in-house billing, ties the requisition to a patient
 * billing record. Each entry point opens its own unit of work, loads the requisition's active
 * billing links and the requisition itself, and commits the billing type. For in-house billing it
 * then calls AssignBillingInformation and commits a second time. That method either moves a
 * matching link to position 0 or creates a new link, reusing or creating the patient's billing
 * info, and shifts the previously loaded links down by one. ProcessAsync runs ProcessBatchAsync
 * and then ExecuteAsync, so the in-house assignment runs twice, each time in a separate unit of
 * work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class OrderBillingUpdater : IDisposable
    {
        #region Patient Billing Info

        /// <summary>
        /// Joins the descriptions of in-house bill types in BillingOrder order, adding " / " after
        /// each one, so the result keeps a trailing separator: types "A" then "B" give "A / B / ".
        /// Empty input returns "".
        /// </summary>
        private string BuildBillingSummary(IEnumerable<PatientBillingInformation> billingInformations)
        {
            var info = billingInformations.Where(x => x.BillType.Inhouse).OrderBy(x => x.BillingOrder).Select(x => x.BillType.Description).ToList();

            string value = "";

            foreach (var description in info)
            {
                value += description + " / ";
            }

            return value;
        }
        #endregion

        #region IDisposable Impl.

        /// <summary>
        /// Only drops the provider reference; the methods below get a fresh provider from
        /// GlobalConfiguration on every call.
        /// </summary>
        public void Dispose()
        {
            sqlProviderService = null;
        }

        #endregion

        #region Requesition Billing Info

        /// <summary>
        /// Neither awaited method contains an await, so both run synchronously, one after the
        /// other.
        /// </summary>
        internal async Task ProcessAsync(BillingRequest request)
        {
            await ProcessBatchAsync(request);

            await ExecuteAsync(request);
        }

        internal async Task ProcessBatchAsync(BillingRequest request)
        {
            using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                var billingInfoType = request.BillTo;
                // BillTypeId.Value throws if BillTypeId is null, even when BillTo is not in-house,
                // so every request needs a bill type.
                var billTypeInhouseId = request.BillTypeId.Value;
                var payerIdInhouse = request.PayerId;

                var billingInformations = unitOfWork.GetRepository<M2MRequisitionBillingInformation>().GetActives();

                // These loaded links are the list that AssignBillingInformation matches against
                // and renumbers.
                var requisitionBillings = billingInformations.Where(x => x.RequisitionId == request.RequisitionId).ToList();

                var requisition = unitOfWork.GetRepository<Requisition>().GetById(request.RequisitionId);

                requisition.BillingInfoType = billingInfoType;
                // The billing type is committed before the in-house assignment, so the type change
                // is saved even if the assignment step throws.
                bool added = unitOfWork.Commit(true);

                if (billingInfoType == BillingType.Inhouse)
                {
                    AssignBillingInformation(requisition, requisitionBillings, unitOfWork, billTypeInhouseId, payerIdInhouse);

                    unitOfWork.Commit(true);
                }
            }
        }

        #region CheckBilling

        /// <summary>
        /// Repeats the in-house assignment of ProcessBatchAsync in a new unit of work, but leaves
        /// BillingInfoType as it is and makes no change for other billing types.
        /// </summary>
        private async Task ExecuteAsync(BillingRequest request)
        {
            using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                var billingInfoType = request.BillTo;
                var billTypeInhouseId = request.BillTypeId.Value;
                var payerIdInhouse = request.PayerId;

                var billingInformations = unitOfWork.GetRepository<M2MRequisitionBillingInformation>().GetActives();

                var requisitionBillings = billingInformations.Where(x => x.RequisitionId == request.RequisitionId).ToList();

                var requisition = unitOfWork.GetRepository<Requisition>().GetById(request.RequisitionId);

                if (billingInfoType == BillingType.Inhouse)
                {
                    AssignBillingInformation(requisition, requisitionBillings, unitOfWork, billTypeInhouseId, payerIdInhouse);

                    unitOfWork.Commit(true);
                }
            }
        }

        /// <summary>
        /// Each id runs on a thread-pool thread and is awaited before the next id starts, so
        /// requisitions are processed one at a time. With Patient billing, UpdateRequisitionBilling
        /// only sets BillingInfoType.
        /// </summary>
        internal async Task UpdateRequisitionsBillingAsync(IEnumerable<int> positions)
        {
            foreach (var id in positions)
            {
                await Task.Run(() =>
                {
                    
                        UpdateRequisitionBilling(id, BillingType.Patient, null);
                    
                });
            }
        }



        private void UpdateRequisitionsBilling(IEnumerable<int> requisitionIds, BillingType billingType, int? contractId, int? billTypeId = null, int? payerId = null, LocationType? locationType = null)
        {
            foreach (var id in requisitionIds)
            {
                UpdateRequisitionBilling(id, billingType, contractId, billTypeId, payerId, locationType);
            }
        }

        #endregion

        /// <summary>
        /// When billingType is Inhouse, billTypeId must have a value, because .Value throws
        /// otherwise. For any other type only BillingInfoType is changed.
        /// </summary>
        public void UpdateRequisitionBilling(int requisitionId, BillingType billingType, int? contractId, int? billTypeId = null, int? payerId = null, LocationType? locationType = null)
        {
            using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                var billingInformations = unitOfWork.GetRepository<M2MRequisitionBillingInformation>().GetActives();

                var requisitionBillings = billingInformations.Where(x => x.RequisitionId == requisitionId).ToList();

                var requisition = unitOfWork.GetRepository<Requisition>().GetById(requisitionId);

                requisition.BillingInfoType = billingType;
                bool added = unitOfWork.Commit(true);

                if (billingType == BillingType.Inhouse)
                {
                    AssignBillingInformation(requisition, requisitionBillings, unitOfWork, billTypeId.Value, payerId);
                    unitOfWork.Commit(true);
                }


            };
        }

        /// <summary>
        /// If a loaded link's BillingId equals billTypeId, that link is moved to position 0.
        /// Otherwise a new link is created and every loaded link shifts back by one.
        /// </summary>
        private void AssignBillingInformation(Requisition requisition, IList<M2MRequisitionBillingInformation> requisitionBillings, IUnitOfWork unitOfWork, int billTypeId, int? payerId)
        {
            var existingBilling = requisitionBillings.FirstOrDefault(x => x.BillingId == billTypeId);

            if (existingBilling != null)
            {
                AttachBillingInformation(existingBilling, requisitionBillings);
            }
            else
            {
                CreateBillingInformation(requisition, unitOfWork, billTypeId, payerId);
                ResequencePositions(requisitionBillings);
            }

        }

        /// <summary>
        /// Adds one to every position, so links at 0, 1 and 2 end up at 1, 2 and 3 and keep their
        /// relative order.
        /// </summary>
        private static void ResequencePositions(IList<M2MRequisitionBillingInformation> billings)
        {
            foreach (var item in billings)
            {
                item.Position++;
            }
        }

        private void AttachBillingInformation(M2MRequisitionBillingInformation billing, IList<M2MRequisitionBillingInformation> requisitionBillings)
        {
            // A link already at position 0 needs no renumbering.
            if (billing.Position == 0)
            {
                return;
            }

            // Only links after the moved one are renumbered, starting from 1. Example: links at 1,
            // 2 and 3 with the billing at 1 leave the others at 1 and 2 and the billing at 0.
            var photos = requisitionBillings.Where(x => x.Position > billing.Position);

            var orderedPhotos = photos.OrderBy(x => x.Position);

            var position = 1;

            foreach (var ps in orderedPhotos)
            {
                ps.Position = position++;
            }

            billing.Position = 0;
        }

        private void CreateBillingInformation(Requisition requisition, IUnitOfWork unitOfWork, int billTypeId, int? payerId)
        {
            var requisitionBilling = unitOfWork.New<M2MRequisitionBillingInformation>();

            // The link is inserted before its fields are filled in. Because the unit of work
            // tracks it, the values set below are saved when the caller commits.
            unitOfWork.Insert(requisitionBilling);

            requisitionBilling.RequisitionId = requisition.Id;

            var patientBillings = unitOfWork.GetRepository<PatientBillingInformation>().GetActives();

            var existingPatientBillings = patientBillings.Where(x => x.PatientId == requisition.PatientId).ToArray();

            // If the patient already has an active billing record for this bill type, the link
            // points to that record and no new record is created.
            var matchingBilling = existingPatientBillings.FirstOrDefault(x => x.BillTypeId == billTypeId);

            if (matchingBilling != null)
            {
                requisitionBilling.BillingId = matchingBilling.Id;
                return;
            }

            // A new record copies the insured person's details from the requisition's patient
            // fields.
            var patbilling = unitOfWork.New<PatientBillingInformation>();

            patbilling.PatientId = requisition.PatientId;
            patbilling.BillTypeId = billTypeId;
            patbilling.PayerId = payerId;

            patbilling.InsuredLastName = requisition.PatientLastName;
            patbilling.InsuredFirstName = requisition.PatientFirstName;
            patbilling.InsuredMiddleName = requisition.PatientMiddleName;
            patbilling.InsuredGender = requisition.PatientGender;
            patbilling.InsuredBirthDate = requisition.PatientDOB();
            patbilling.InsuredPhone = requisition.PatientPhone();

            // In the client-address branch only the address and zip come from PatientClient. The
            // city, state, country and zip extra stay unset.
            if (requisition.Patient.FillAddressClient)
            {
                patbilling.InsuredAddress = requisition.PatientClient.Address;
                patbilling.InsuredZipCodeId = requisition.PatientClient.ZipCodeId;
            }
            else
            {
                patbilling.InsuredAddress = requisition.PatientAddress;
                patbilling.InsuredZipCodeId = requisition.PatientZipCodeId;
                patbilling.InsuredZipCodeExtra = requisition.PatientZipCodeExtra;
                patbilling.InsuredCityId = requisition.PatientCityId;
                patbilling.InsuredStateId = requisition.PatientStateId;
                patbilling.InsuredCountryId = requisition.PatientCountryId;

            }

            // The insured person is the patient, so the relationship is always "Self" here.
            patbilling.InsuredRelationship = "Self";

            // The new record's BillingOrder is one above the patient's highest active order:
            // orders 1 and 3 give 4. With no existing records it is 1.
            if (existingPatientBillings.Any())
            {
                var maxBillingOrder = existingPatientBillings.Max(x => x.BillingOrder);

                patbilling.BillingOrder = maxBillingOrder + 1;
            }
            else
            {
                patbilling.BillingOrder = 1;
            }

            unitOfWork.Insert(patbilling);

            // The new record has no key yet, so the link refers to it through the Billing
            // navigation property instead of BillingId.
            requisitionBilling.Billing = patbilling;
        }
        #endregion
    }
}
