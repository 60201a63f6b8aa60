/*
 * Keeps the ordered list of billing records attached to requisitions. Reading returns the bill
 * type and payer of the link with the lowest position. Updating handles each requisition in turn.
 * It either moves an existing link with the requested bill type and payer to position 0, or
 * creates a new link and pushes the existing links down by one. A new link reuses the patient's
 * matching active billing record or creates one. All changes are queued on the shared unit of work
 * and saved by one bulk commit after the loop.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    public class DAOM2MRequisitionBillingInformation : DAO<M2MRequisitionBillingInformation>, IDAOM2MRequisitionBillingInformation
    {
        public DAOM2MRequisitionBillingInformation(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        public DAOM2MRequisitionBillingInformation(EfUnitOfWork context) : base(context) { }

        /// <summary>
        /// Returns null when the requisition has no billing links. Otherwise the link with the
        /// lowest Position counts as primary, and a missing payer is reported as 0.
        /// </summary>
        public BillingInformationDTO GetBillingInformationByReqId(int reqId)
        {
            var reqBilling = _context.GetRepository<M2MRequisitionBillingInformation>().GetAll(false)
                        .Where(x => x.RequisitionId == reqId).OrderBy(x => x.Position).FirstOrDefault();

            if (reqBilling == null) return null;

            var projection = new BillingInformationDTO { BillTypeId = reqBilling.Billing.BillTypeId, PayerId = reqBilling.Billing.PayerId ?? 0 };

            return projection;
        }

        public void UpdateInsuranceInformation(IEnumerable<int> redIds, int billTypeId, int? payerId)
        {
            foreach (var redId in redIds)
            {
                // This ordered query is passed to both rearrange paths, so each sees the
                // requisition's links in Position order.
                var orderBillings = _context.GetRepository<M2MRequisitionBillingInformation>().GetAll(false).Where(x => x.RequisitionId == redId)
                    .OrderBy(x => x.Position);
                // A match needs both the bill type and the payer to be equal, so the same bill
                // type with a different payer leads to a new link.
                var matchBilling = orderBillings.FirstOrDefault(b => b.Billing.BillTypeId == billTypeId && b.Billing.PayerId == payerId);

                if (matchBilling != null)
                {
                    RearrangeBillings(matchBilling, orderBillings);
                    continue;
                }

                // With no match, a link is created and every existing link is moved one place
                // down.
                CreateBillingInfo(redId, billTypeId, payerId);
                RearrangeBillings(orderBillings);
            }

            _context.BulkCommit(true);
        }

        /// <summary>
        /// Shifts each link one place down, e.g. positions 0, 1, 2 become 1, 2, 3, which leaves
        /// position 0 free.
        /// </summary>
        private void RearrangeBillings(IEnumerable<M2MRequisitionBillingInformation> orderBillings)
        {
            foreach (var reqBilling in orderBillings)
            {
                reqBilling.Position += 1;
                _context.Update(reqBilling);
            }
        }

        /// <summary>
        /// Promotes match to position 0 and renumbers the others from 1 in their current order. For
        /// example, A=0, B=1, C=2 with match C gives C=0, A=1, B=2. When match is already at 0,
        /// nothing changes.
        /// </summary>
        private void RearrangeBillings(M2MRequisitionBillingInformation match, IEnumerable<M2MRequisitionBillingInformation> reqBillings)
        {
            if (match.Position == 0)
                return;

            var orderedBillings = reqBillings.Where(t => t.Id != match.Id).OrderBy(q => q.Position);var position = 1;

            foreach (var reqBilling in orderedBillings)
            {
                reqBilling.Position = position++;
                _context.Update(reqBilling);
            }

            match.Position = 0;
        }

        private void CreateBillingInfo(int reqId, int billTypeId, int? payerId)
        {
            var req = _context.GetRepository<Requisition>().GetById(reqId);
            var reqBilling = _context.New<M2MRequisitionBillingInformation>();

            reqBilling.RequisitionId = reqId;
            // Only active billing records of the requisition's patient are considered. They are
            // materialized once, so the match search and the BillingOrder maximum below use the
            // same set.
            var billings = _context.GetRepository<PatientBillingInformation>().GetActives().Where(t => t.PatientId == req.PatientId).ToArray();
            var projection = billings.FirstOrDefault(b => b.BillTypeId == billTypeId && b.PayerId == payerId);

            if (projection != null)
            {
                // Reusing the patient's existing record avoids a second record with the same bill
                // type and payer.
                reqBilling.BillingId = projection.Id;
            }
            else
            {
                var newBilling = _context.New<PatientBillingInformation>();

                newBilling.PatientId = req.PatientId;
                newBilling.BillTypeId = billTypeId;
                newBilling.PayerId = payerId;

                newBilling.InsuredLastName = req.PatientLastName;
                newBilling.InsuredFirstName = req.PatientFirstName;
                newBilling.InsuredMiddleName = req.PatientMiddleName;
                newBilling.InsuredGender = req.PatientGender;
                newBilling.InsuredBirthDate = req.Patient.BirthDate;
                newBilling.InsuredPhone = req.Patient.Phone;

                // When the address comes from the client, only the client's address and zip code
                // are copied. City, state, country and zip extra are left unset.
                if (req.Patient.FillAddressClient)
                {
                    newBilling.InsuredAddress = req.PatientClient.Address;
                    newBilling.InsuredZipCodeId = req.PatientClient.ZipCodeId;
                }
                else
                {
                    newBilling.InsuredAddress = req.PatientAddress;
                    newBilling.InsuredZipCodeId = req.PatientZipCodeId;
                    newBilling.InsuredZipCodeExtra = req.PatientZipCodeExtra;
                    newBilling.InsuredCityId = req.PatientCityId;
                    newBilling.InsuredStateId = req.PatientStateId;
                    newBilling.InsuredCountryId = req.PatientCountryId;
                }

                newBilling.InsuredRelationship = "SELF";

                // BillingOrder continues after the highest active order, e.g. orders 1 and 3 give
                // 4. With no active records it starts at 1.
                if (billings.Any())
                {
                    var lastBillingOrder = billings.Max(b => b.BillingOrder);
                    newBilling.BillingOrder = lastBillingOrder + 1;
                }
                else
                {
                    newBilling.BillingOrder = 1;
                }

                _context.Insert(newBilling);
                reqBilling.Billing = newBilling;
            }

            _context.Insert(reqBilling);
        }
    }
}
