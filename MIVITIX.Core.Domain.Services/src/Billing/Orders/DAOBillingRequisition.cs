/*
 * Switches a set of requisitions to a billing target and, for patient billing, makes the requested
 * bill type and payer the first billing entry on each requisition. UpdateBillingRequisitions loads
 * the requisitions. For ToPatient it also loads the patients' active billing rows, the
 * requisitions' active link rows, the bill type and the payer. It then edits entities in place,
 * gathers new patient billing rows and link rows in lists, bulk-inserts them and commits.
 * CreateRequisitionBillingInfo builds the missing rows, and the two RearrangeOrderBillings
 * overloads renumber link positions so that the chosen entry sits at 0.
 */
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Orders
{
    public class DAOBillingRequisition : DAO<Requisition>, IDAOBillingRequisition
    {
        private readonly IDAOM2MRequisitionBillingInformation _daoM2MRequisitionBillingInformation;

        public DAOBillingRequisition(EfUnitOfWork context) : base(context)
        {
            // Reuses the context the base constructor stored, so both DAOs work on one unit of
            // work.
            _daoM2MRequisitionBillingInformation = new DAOM2MRequisitionBillingInformation(_context);
        }

        public DAOBillingRequisition(string connectionString, SqlConfiguration configuration) 
            : base(connectionString, configuration)
        {
            // Built from the same connection string and configuration as this DAO rather than from
            // its context.
            _daoM2MRequisitionBillingInformation = new DAOM2MRequisitionBillingInformation(connectionString, configuration);
        }

        /// <summary>
        /// Compares BillingInfoType and billTo as integers and materialises the ids into an array,
        /// so the query runs before the method returns.
        /// </summary>
        public IEnumerable<int> GetOrderByBillingInfoType(BillingType billTo)
        {
            return _context.GetRepository<Requisition>().GetAll(true)
                .Where(x => (int)x.BillingInfoType == (int)billTo).Select(x => x.Id).ToArray();
        }

        public void UpdateBillingRequisitions(IEnumerable<int> requisitionIds, BillingType billTo, int? userId,
            int? billTypeId = null, int? payerId = null, LocationType? internalCommentFormType = null)
        {
            // Materialises the ids once so they can be split here and reused for the link query
            // below without enumerating the caller's sequence again.
            var requisitionsIds = requisitionIds as int[] ?? requisitionIds.ToArray();
            // Split divides the ids into chunks, and each chunk becomes its own Contains query;
            // SelectMany flattens the results into one list whose entities are edited below.
            var requisitions = requisitionsIds.Split().SelectMany(chunks =>
                _context.GetRepository<Requisition>().GetAll().Where(o => chunks.Contains(o.Id))).ToList();
            var patientBillingInfo = new List<PatientBillingInformation>();
            var orderBillingInfo = new List<M2MRequisitionBillingInformation>();
            BillingBillType billType = null;
            BillingPayer payer = null;

            // Only patient billing needs this lookup data. For other targets the loop just sets
            // BillingInfoType, the insert lists stay empty and nothing is inserted.
            if (billTo == BillingType.ToPatient)
            {
                patientBillingInfo = requisitions.Select(o => o.PatientId).Split().SelectMany(chunks =>
                    _context.GetRepository<PatientBillingInformation>().GetActives()
                        .Where(pbi => chunks.Contains(pbi.PatientId))).ToList();

                orderBillingInfo = requisitionsIds.Split().SelectMany(chunks =>
                    _context.GetRepository<M2MRequisitionBillingInformation>().GetActives()
                        .Where(obi => chunks.Contains(obi.RequisitionId))).ToList();

                // Payer may end up null, and the comparisons below then match rows whose PayerId
                // is null.
                billType = _context.GetRepository<BillingBillType>().GetById(billTypeId);
                payer = _context.GetRepository<BillingPayer>().GetById(payerId);
            }

            var patientBillingInfoInsert = new List<PatientBillingInformation>();
            var orderBillingInfoInsert = new List<M2MRequisitionBillingInformation>();

            foreach (var requisition in requisitions)
            {
                requisition.BillingInfoType = billTo;

                // Without a billTypeId the requisition only gets its new BillingInfoType, and its
                // billing links are left unchanged.
                if (billTo == BillingType.ToPatient && billTypeId != null)
                {
                    var orderBillingInfoPatient = orderBillingInfo.Where(obi => obi.RequisitionId == requisition.Id).ToList();

                    // An existing active link for the same bill type and payer means no new rows
                    // are needed; that link is just moved to the front.
                    var match = orderBillingInfoPatient.FirstOrDefault(obi => obi.Billing.BillTypeId == billTypeId && obi.Billing.PayerId == payerId);

                    if (match != null)
                    {
                        RearrangeOrderBillings(match, orderBillingInfoPatient);
                    }
                    else
                    {
                        var patientBilling = patientBillingInfo.Where(pbi => pbi.PatientId == requisition.PatientId).ToList();

                        // Includes rows created earlier in this call, so several requisitions of
                        // one patient share a single new patient billing row instead of each
                        // creating a duplicate.
                        var patientBillingInsert = patientBillingInfoInsert.Where(pbi => pbi.PatientId == requisition.PatientId).ToList();

                        var (billingPatient, billingOrder) = CreateRequisitionBillingInfo(requisition, billType, payer, patientBilling, patientBillingInsert);

                        if (billingPatient != null)
                        {
                            patientBillingInfoInsert.Add(billingPatient);
                        }

                        if (billingOrder != null)
                        {
                            orderBillingInfoInsert.Add(billingOrder);
                        }

                        // Renumbers the requisition's existing links 1, 2, 3 in list order, which
                        // leaves position 0 to the new link.
                        RearrangeOrderBillings(orderBillingInfoPatient);
                    }
                }
            }

            // Patient billing rows go in first so that the new rows have ids before the link rows
            // take them.
            if (patientBillingInfoInsert.Any())
            {
                _context.BulkInsertMultiple(patientBillingInfoInsert);
            }

            if (orderBillingInfoInsert.Any())
            {
                foreach (var billingInfo in orderBillingInfoInsert)
                {
                    // Copies the key from the Billing reference. This is a stored row's id or the
                    // id of a row inserted just above, so this step must follow that insert.
                    billingInfo.BillingId = billingInfo.Billing.Id;
                }

                _context.BulkInsertMultiple(orderBillingInfoInsert);
            }

            // Called once at the end, after all in-place edits and both inserts.
            _context.BulkCommit();
        }

        /// <summary>
        /// Returns the link to attach and, only when no matching billing row exists, the new
        /// patient billing row to insert. The first item is null when a stored or pending row is
        /// reused.
        /// </summary>
        private (PatientBillingInformation, M2MRequisitionBillingInformation) CreateRequisitionBillingInfo(
            Requisition requisition, BillingBillType billType, BillingPayer payer,
            IEnumerable<PatientBillingInformation> patientBillingInfo, IEnumerable<PatientBillingInformation> patientBillingInfoInsert)
        {
            var result = new M2MRequisitionBillingInformation { Active = true, RequisitionId = requisition.Id };

            PatientBillingInformation newPatientBillingInfo = null;
            var patientBilling = patientBillingInfo.ToList();
            var patientBillingInsert = patientBillingInfoInsert.ToList();

            // Searches the patient's stored rows first and then the rows pending insert in this
            // call. billType must not be null here because its Id is read.
            var billing = patientBilling.FirstOrDefault(b =>
                b.PatientId == requisition.PatientId && b.BillTypeId == billType.Id && b.PayerId == payer?.Id) ??
                patientBillingInsert.FirstOrDefault(b =>
                    b.PatientId == requisition.PatientId && b.BillTypeId == billType.Id && b.PayerId == payer?.Id);

            if (billing != null)
            {
                result.Billing = billing;
            }
            else
            {
                // Insured details are copied from the requisition with the patient as the insured.
                // When the patient's FillAddressClient is set, the address fields come from the
                // patient's client and its zip code, city and state chain instead.
                newPatientBillingInfo = new PatientBillingInformation()
                {
                    Active = true,
                    PatientId = requisition.PatientId,
                    BillType = billType,
                    BillTypeId = billType.Id,
                    Payer = payer,
                    PayerId = payer?.Id,
                    InsuredLastName = requisition.PatientLastName,
                    InsuredFirstName = requisition.PatientFirstName,
                    InsuredMiddleName = requisition.PatientMiddleName,
                    InsuredGender = requisition.PatientGender,
                    InsuredBirthDate = requisition.Patient.BirthDate,
                    InsuredPhone = requisition.Patient.Phone,
                    InsuredRelationship = "SELF",
                    InsuredAddress = requisition.Patient.FillAddressClient ? requisition.PatientClient.Address : requisition.PatientAddress,
                    InsuredZipCodeId = requisition.Patient.FillAddressClient ? requisition.PatientClient.ZipCodeId : requisition.PatientZipCodeId,
                    InsuredZipCodeExtra = requisition.Patient.FillAddressClient ? requisition.PatientClient.ZipCodeExtra : requisition.PatientZipCodeExtra,
                    InsuredCityId = requisition.Patient.FillAddressClient ? requisition.PatientClient.ZipCode?.CityId : requisition.PatientCityId,
                    InsuredStateId = requisition.Patient.FillAddressClient ? requisition.PatientClient.ZipCode?.City?.StateId : requisition.PatientStateId,
                    InsuredCountryId = requisition.Patient.FillAddressClient ? requisition.PatientClient.ZipCode?.City?.State?.CountryId : requisition.PatientCountryId
                };

                // BillingOrder continues after the highest stored value: stored orders 1 and 3
                // give 4, and with no stored rows it starts at 1. Pending inserts are not counted.
                if (!patientBilling.Any())
                {
                    newPatientBillingInfo.BillingOrder = 1;
                }
                else
                {
                    var maxBillingOrder = patientBilling.Select(b => b.BillingOrder).Max();
                    newPatientBillingInfo.BillingOrder = maxBillingOrder + 1;
                }

                result.Billing = newPatientBillingInfo;
                // Position 0 makes the new link the requisition's first billing entry.
                result.Position = 0;
            }

            return (newPatientBillingInfo, result);
        }

        /// <summary>
        /// Assigns positions 1..n in the order the links were loaded, without sorting by their old
        /// positions.
        /// </summary>
        private void RearrangeOrderBillings(IEnumerable<M2MRequisitionBillingInformation> requisitionBillings)
        {
            var requisitionBillingsList = requisitionBillings.ToList();
            var position = 1;

            foreach (var orderBilling in requisitionBillingsList)
            {
                orderBilling.Position = position;
                position++;
            }
        }

        private void RearrangeOrderBillings(M2MRequisitionBillingInformation match, IEnumerable<M2MRequisitionBillingInformation> orderBillings)
        {
            var position = 1;

            // A link already at 0 is left as it is, and the other links keep their positions.
            if (match.Position == 0) return;
            match.Position = 0;

            // The remaining links keep their relative order. For A=0, B=1 and C=2 with C matched,
            // C becomes 0, A becomes 1 and B becomes 2.
            var remainOrdersBilling = orderBillings.Where(t => t.Id != match.Id).OrderBy(q => q.Position);

            foreach (var remainOrderBilling in remainOrdersBilling)
            {
                remainOrderBilling.Position = position++;
            }
        }
    }
}
