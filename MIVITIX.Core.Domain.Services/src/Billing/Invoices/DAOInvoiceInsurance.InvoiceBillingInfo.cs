/*
 * Looks up billing data for insurance invoices and their orders through the repositories on the
 * shared _context. GetChargesByOrderIds takes the lowest-position active billing link of each
 * order and hands that link's bill type POS and TOS to GetCharges. GetInvoiceBillingInfo works
 * through a fallback chain: first the invoice's own insurance record, then the patient's stored
 * billing information for the same bill type and payer, and last the patient's demographic record.
 * GetBillingInfo builds the same DTO from a set of order billing links, and the two remaining
 * public queries map between invoice ids and order ids.
 */
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    using Patient = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient;

    /// <summary>
    /// Legacy Implementation - DAO Invoice Insurance
    /// </summary>
    public partial class DAOInvoiceInsurance : DAO<BillingInvoiceInsurance>, IDAOInvoiceInsurance
    {
        /// <summary>
        /// Legacy Implementation - GetChargesByOrderIds
        /// </summary>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        public Dictionary<int, List<ChargeInsuranceDTO>> GetChargesByOrderIds(IEnumerable<int> orderIds)
        {
            // Keeps only active links for the requested orders and groups them by order, keeping
            // the link with the lowest Position for each order. An order with no active link gets
            // no key at all, rather than a null entry, so a group's FirstOrDefault here always
            // finds an element.
            var orderInfo = _context.GetRepository<M2MOrderBillingInformation>()
                .GetActives()
                .Where(t => orderIds.Contains(t.OrderId))
                .GroupBy(x => x.OrderId)
                .ToDictionary(x => x.Key, x => x.OrderBy(m => m.Position).FirstOrDefault());

            // Keyed by order id. A repeated id in orderIds is computed again and overwrites the
            // earlier entry, so each id appears once.
            Dictionary<int, List<ChargeInsuranceDTO>> result = new Dictionary<int, List<ChargeInsuranceDTO>>();
            foreach (var orderId in orderIds)
            {
                // The dictionary indexer throws KeyNotFoundException for an order that has no
                // active billing link. The null-conditional operators only cover a missing Billing
                // or BillType on a link that was found.
                var posToso = orderInfo[orderId]?.Billing.BillType;
                // When no bill type was found, POS and TOS are passed as empty strings instead of
                // null.
                result[orderId] = GetCharges(orderId, posToso?.POS ?? string.Empty, posToso?.TOS ?? string.Empty).ToList();
            }

            return result;
        }

        /// <summary>
        /// Legacy Implementation - GetInvoicesIdsWithPendingReviewPayments
        /// </summary>
        /// <returns></returns>
        public IEnumerable<int> GetInvoicesIdsWithPendingReviewPayments()
        {
            var invoices = _context.GetRepository<BillingInvoice>().GetAll(false);
            var transactions = _context.GetRepository<BillingTransaction>().GetAll(false);

            // Pairs each invoice with the transactions whose ParentTransactionId equals the
            // invoice Id. An invoice qualifies if at least one child is a Payment held under
            // NoPayment and the invoice is not already in Review status. ToList runs the query
            // once and returns materialized ids.
            return invoices.GroupJoin(
                       transactions, i => i.Id, t => t.ParentTransactionId, (invoice, transactions) => new
                       {
                           Invoice = invoice,
                           Transactions = transactions.DefaultIfEmpty()
                       })
                .Where(x => x.Transactions.Any(t => t.HoldCriteria == BillingHoldCriteria.NoPayment && t.TransactionType == BillingTransactionType.Payment)
                            && x.Invoice.Status != BillingInvoiceStatus.Review)
                .Select(x => x.Invoice.Id)
                .ToList();
        }

        /// <summary>
        /// Resolution order: the invoice record wins whenever it has an insured ID. For example, an
        /// invoice whose InsurancedID is null or empty falls through to the patient's billing
        /// information for the same bill type and payer. If that also returns null, the DTO is
        /// built from the patient's own record.
        /// </summary>
        private BasicBillingInfoDTO GetInvoiceBillingInfo(int patientId, int invoiceId)
        {
            BasicBillingInfoDTO invoiceInfo = GetInvoiceBillingInfoByInvoiceId(invoiceId);
            if (string.IsNullOrEmpty(invoiceInfo.InsurancedID))
            {
                // Passes the invoice's bill type id and payer id. The payer id is null when the
                // invoice has no payer.
                var billingInfo = this.GetInvoiceBillingInfoByPatientBillingInformation(patientId, invoiceInfo.BillType.Id, invoiceInfo.Payer?.Id);
                if (billingInfo == null)
                {
                    // The DTO built from the patient carries no insured ID, group, relationship or
                    // plan. Those fields stay at their defaults.
                    billingInfo = GetInvoiceBillingInfoByPatient(patientId, invoiceInfo.BillType.Id, invoiceInfo.Payer?.Id);
                }
                return billingInfo;
            }

            return invoiceInfo;

        }

        /// <summary>
        /// Projects the invoice insurance row straight into the DTO inside the query. Single throws
        /// if no row has this id, and also if more than one does.
        /// </summary>
        private BasicBillingInfoDTO GetInvoiceBillingInfoByInvoiceId(int invoiceId)
        {
            return _context
                .GetRepository<BillingInvoiceInsurance>()
                .GetAll(false)
                .Where(t => t.Id == invoiceId)
                .Select(t => new BasicBillingInfoDTO()
                {
                    BillTo = BillingType.Insurance,
                    BillType = new ItemDTO() { Id = t.BillType.Id, Name = t.BillType.Name },
                    BillTypeFormat = t.BillType.Format,
                    BillTypePos = t.BillType.POS,
                    BillTypeTos = t.BillType.TOS,
                    Payer = t.Payer != null ? new ItemDTO() { Id = t.Payer.Id, Name = t.Payer.Name } : null,
                    PayerIsRequired = t.BillType.MultiplePayer,
                    requiredInfo = t.Payer.RequiredInfo,
                    InsurancedID = t.InsuranceId,
                    InsuranceGroup = t.InstanceGroupId,
                    InsuredGender = t.InsuredGender,
                    RelationshipToInsured = t.InsuredRelationship,
                    InsurancPlan = t.InsurancePlan,
                    BillTypeMultiPayer = t.BillType.MultiplePayer,
                    InsuranceAddress = t.InsuredAddress,
                    InsuranceCity = t.InsuredCity.Name,
                    InsuranceState = t.InsuredState.Name,
                    InsuranceZipCode = t.InsuredZipCode.Code,
                    InsuranceZipCodeExtra = t.InsuredZipCodeExtra,
                    InsuredZipCodeId = t.InsuredZipCodeId,
                    InsuredStateId = t.InsuredStateId,
                    InsuredCityId = t.InsuredCityId,
                    InsuredBirthDate = t.InsuredBirthDate,
                    InsuredCountryId = t.InsuredCountryId,
                }).Single();
        }

        /// <summary>
        /// Matches on patient, bill type and payer together and takes the entry with the lowest
        /// BillingOrder. FirstOrDefault returns null when nothing matches, which is what triggers
        /// the last fallback. Unlike the other builders, BillTo is set to Patient here.
        /// </summary>
        private BasicBillingInfoDTO GetInvoiceBillingInfoByPatientBillingInformation(int patientId, int billTypeId, int? payerId)
        {
            return _context
                .GetRepository<PatientBillingInformation>()
                .GetAll(false)
                .Where(t => t.PatientId == patientId && t.BillTypeId == billTypeId && t.PayerId == payerId)
                .OrderBy(t => t.BillingOrder)
                .Select(t => new BasicBillingInfoDTO()
                {
                    BillTo = BillingType.Patient,
                    BillType = new ItemDTO() { Id = t.BillType.Id, Name = t.BillType.Name },
                    BillTypeFormat = t.BillType.Format,
                    BillTypePos = t.BillType.POS,
                    BillTypeTos = t.BillType.TOS,
                    Payer = new ItemDTO() { Id = t.Payer.Id, Name = t.Payer.Name },
                    PayerIsRequired = t.BillType.MultiplePayer,
                    requiredInfo = t.Payer.RequiredInfo,
                    InsurancedID = t.InsuranceId,
                    InsuranceGroup = t.InstanceGroupId,
                    InsuredGender = t.InsuredGender,
                    RelationshipToInsured = t.InsuredRelationship,
                    InsurancPlan = t.InsurancePlan,
                    BillTypeMultiPayer = t.BillType.MultiplePayer,
                    InsuranceAddress = t.InsuredAddress,
                    InsuranceCity = t.InsuredCity.Name,
                    InsuranceState = t.InsuredState.Name,
                    InsuranceZipCode = t.InsuredZipCode.Code,
                    InsuranceZipCodeExtra = t.InsuredZipCodeExtra,
                    InsuredZipCodeId = t.InsuredZipCodeId,
                    InsuredStateId = t.InsuredStateId,
                    InsuredCityId = t.InsuredCityId,
                    InsuredBirthDate = t.InsuredBirthDate,
                    InsuredCountryId = t.InsuredCountryId,
                })
                .FirstOrDefault();

        }

        /// <summary>
        /// Loads the patient, payer and bill type separately by id. Address and insured fields come
        /// from the patient, and requiredInfo comes from the payer when one exists, otherwise from
        /// the bill type.
        /// </summary>
        private BasicBillingInfoDTO GetInvoiceBillingInfoByPatient(int patientId, int billTypeId, int? payerId)
        {
            Patient patient = _context.GetRepository<Patient>().GetById(patientId);
            BillingPayer payer = _context.GetRepository<BillingPayer>().GetById(payerId);
            BillingBillType billType = _context.GetRepository<BillingBillType>().GetById(billTypeId);
            return new BasicBillingInfoDTO()
            {
                BillTo = BillingType.Insurance,
                BillType = new ItemDTO() { Id = billType.Id, Name = billType.Name },
                BillTypeFormat = billType.Format,
                BillTypePos = billType.POS,
                BillTypeTos = billType.TOS,
                Payer = payer == null ? null : new ItemDTO() { Id = payer.Id, Name = payer.Name },
                PayerIsRequired = billType.MultiplePayer,
                requiredInfo = payer != null ? payer.RequiredInfo : billType.RequiredInfo,
                InsuredGender = patient.Gender,
                BillTypeMultiPayer = billType.MultiplePayer,
                InsuranceAddress = patient.Address,
                InsuranceCity = patient.City?.Name,
                InsuranceState = patient.State?.Name,
                InsuranceZipCode = patient.ZipCode?.Code,
                InsuranceZipCodeExtra = patient.ZipCodeExtra,
                InsuredZipCodeId = patient.ZipCodeId,
                InsuredStateId = patient.StateId,
                InsuredCityId = patient.CityId,
                InsuredBirthDate = patient.BirthDate,
                InsuredCountryId = patient.CountryId,
            };
        }

        /// <summary>
        /// Returns null for an empty sequence; otherwise it describes the billing link with the
        /// smallest Position.
        /// </summary>
        private BasicBillingInfoDTO? GetBillingInfo(IEnumerable<M2MOrderBillingInformation> b)
        {
            // Materializes the input once, reusing it if it is already an array, so that Any, Min
            // and First below do not enumerate the source three times.
            var bObj = b as M2MOrderBillingInformation[] ?? b.ToArray();
            if (!bObj.Any()) return null;

            // For example, positions 2, 1, 1 give minPos 1. First then picks the earlier of the
            // two links at position 1, in the order they were supplied.
            var minPos = bObj.Min(t => t.Position);
            var minBillingTypePos = bObj.First(ob => ob.Position == minPos);

            var payer = minBillingTypePos.Billing.Payer;
            var billtype = minBillingTypePos.Billing.BillType;
            // City, state and zip code names are read with null-conditional access, so a link
            // without those related rows yields null names instead of throwing.
            return new BasicBillingInfoDTO()
            {
                BillTo = BillingType.Insurance,
                BillType = new ItemDTO() { Id = billtype.Id, Name = billtype.Name },
                BillTypeFormat = billtype.Format,
                BillTypePos = billtype.POS,
                BillTypeTos = billtype.TOS,
                Payer = payer == null ? null : new ItemDTO() { Id = payer.Id, Name = payer.Name },
                PayerIsRequired = billtype.MultiplePayer,
                requiredInfo = payer != null ? payer.RequiredInfo : billtype.RequiredInfo,
                InsurancedID = minBillingTypePos.Billing.InsuranceId,
                InsuranceGroup = minBillingTypePos.Billing.InstanceGroupId,
                InsuredGender = minBillingTypePos.Billing.InsuredGender,
                RelationshipToInsured = minBillingTypePos.Billing.InsuredRelationship,
                InsurancPlan = minBillingTypePos.Billing.InsurancePlan,
                BillTypeMultiPayer = minBillingTypePos.Billing.BillType.MultiplePayer,
                InsuranceAddress = minBillingTypePos.Billing.InsuredAddress,
                InsuranceCity = minBillingTypePos.Billing.InsuredCity?.Name,
                InsuranceState = minBillingTypePos.Billing.InsuredState?.Name,
                InsuranceZipCode = minBillingTypePos.Billing.InsuredZipCode?.Code,
                InsuranceZipCodeExtra = minBillingTypePos.Billing.InsuredZipCodeExtra,
                InsuredZipCodeId = minBillingTypePos.Billing.InsuredZipCodeId,
                InsuredStateId = minBillingTypePos.Billing.InsuredStateId,
                InsuredCityId = minBillingTypePos.Billing.InsuredCityId,
                InsuredBirthDate = minBillingTypePos.Billing.InsuredBirthDate
            };
        }
        
        /// <summary>
        /// Legacy Implementation - GetOrderByInvoiceIds
        /// </summary>
        /// <param name="invoiceIds"></param>
        /// <returns></returns>
        public IEnumerable<int> GetOrderByInvoiceIds(IEnumerable<int> invoiceIds)
        {
            // Loads the insurance invoices for the given ids and flattens their orders into order
            // ids. There is no Distinct, so an order attached to several of the invoices appears
            // once per invoice.
            return _context.GetRepository<BillingInvoiceInsurance>()
                .GetById(invoiceIds, false,1000)
                .SelectMany(x => x.Orders).Select(x => x.Id).AsEnumerable();
        }
    }
}
