/*
 * Reads and writes insurance payments against a patient's billing transactions.
 * AddPatientPaymentInsurance, EditPatientPaymentInsurance and AddOverPayment take a list of
 * PaymentInsuranceChargesDTO and turn it into BillingPaymentCharges rows under one
 * BillingPaymentInsurance header. Each of them also sets the header's totals from those charges
 * and replaces the parent BillingPayment's PaidAmount. The two transaction-list methods read
 * outpatient or inpatient service repositories, filter them with the predicate from one of the two
 * private where-builders, and price each row's open insurance balance through GetPayment.
 * GetPatientInsuranceOverPayment and GetTransactionInsuranceOverPayment find transactions whose
 * counted payments exceed the charge less adjustments. They group those transactions through the
 * private ChargeOverPayment holder and return DTOs carrying the negative remainder, while
 * GetOverPaymentPatientApply lists transactions whose adjustments push the charge below zero.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        /// <summary>
        /// Passes nUnitOfWork straight to the DAO&lt;BillingPayment&gt; base constructor and adds
        /// no setup of its own.
        /// </summary>
        public DAOPaymentInsurance(
            IUnitOfWork nUnitOfWork) :
            base(nUnitOfWork)
        { }

        #region Public
        #region Patient Payment Insurance
        #region Add
        /// <summary>
        /// Creates a new insurance payment for payment nPaymentId. It stages one
        /// BillingPaymentInsurance header under the caller-chosen key nPaymentInsuranceId, one
        /// BillingPaymentCharges row per incoming charge, and a fresh PaidAmount on the parent
        /// payment. Header totals and PaidAmount come only from charges with IsLinked set, while
        /// every charge in the list becomes a row. The caller supplies the header key and
        /// nTransactionId; only the charge rows take keys from IDService. An empty list gives a
        /// header with every total 0, no rows and PaidAmount 0. A null list throws at the first
        /// LINQ call.
        /// </summary>
        public void AddPatientPaymentInsurance(
            int nPaymentId,
            int nPaymentInsuranceId,
            int nTransactionId,
            List<PaymentInsuranceChargesDTO> nPaymentInsuranceCharges)
        {
            // Groups the linked charges by transaction, transaction type, billing method and
            // physician. Every consumer below sums over all groups and then over every charge in
            // each group, so the grouping never changes a total: linked charges with capital 100
            // and 50 on two different transactions give two groups and still add up to 150. The
            // query is deferred, so each Sum walks the list again; the results agree because
            // nothing changes the list between the Sums.
            var nGroupByTransaction = nPaymentInsuranceCharges.Where(a => a.IsLinked).GroupBy(a => new
            {
                a.FKBillingTransactionID,
                a.BillingTransactionTransactionType,
                a.BillingMethodID,
                a.FKPhysicianID
            });

            // Stages the header. Its totals are copied field by field with some renames:
            // CapitalPaymentAmount feeds CapitalAmount, CopaymentAmount feeds CopayAmount,
            // AuthorizationDeniedAmount feeds PreAuthDenialAmount and CoInsuranceAmount feeds
            // CoinsuranceAmount. nTransactionId is stored in
            // PKBillingPaymentInsuranceTransactionID, the value GetPatientInsuranceOverPayment
            // compares with a charge row's FKBillingTransactionID when it decides which rows to
            // count. FKBillingPaymentID ties the header to the parent payment whose PaidAmount is
            // replaced at the end of this method.
            PaymentInsuranceRepository.Add(new Domain.Data.Entities.Billing.Transactions.Payments.BillingPaymentInsurance()
            {
                PKBillingPaymentInsuranceID = nPaymentInsuranceId,
                PKBillingPaymentInsuranceTransactionID = nTransactionId,
                CapitalAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.CapitalPaymentAmount)),
                CopayAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.CopaymentAmount)),
                InterestAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.InterestPaymentAmount)),
                PenaltyAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.PenaltyPaymentAmount)),
                OtherPaymentAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.OtherPaymentAmount)),
                SupplementalPaymentAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.SupplementalPaymentAmount)),
                ReserveAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.ReservePaymentAmount)),
                PreAuthDenialAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.AuthorizationDeniedAmount)),
                CoinsuranceAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.CoInsuranceAmount)),
                FKBillingPaymentID = nPaymentId
            });

            // Adds one row per charge in the full list, without the IsLinked filter used for the
            // totals. An unlinked charge is therefore stored but adds nothing to the header or to
            // PaidAmount. Example: a linked charge with capital 100 and an unlinked one with
            // capital 40 give two rows and a CapitalAmount of 100.
            nPaymentInsuranceCharges.ForEach(paymentCharge =>
            {
                // Each row calls IDService.GetBillingPaymentInsuranceChargesId once for its own
                // key and points at the header through nPaymentInsuranceId. The DTO's
                // CapitalPaymentAmount is stored as InsuranceBillingPaymentAmount, the column that
                // GetPayment, the overpayment queries and the transaction lists later add up as
                // the insurance-paid amount. The other amounts lose their Payment suffix, for
                // example InterestPaymentAmount goes to InterestAmount and OtherPaymentAmount to
                // OtherAmount.
                PaymentInsuranceChargesRepository.Add(new Domain.Data.Entities.Billing.Transactions.Payments.BillingPaymentCharges()
                {
                    PKBillingPaymentInsuranceChargesID = IDService.GetBillingPaymentInsuranceChargesId(),
                    FKBillingPaymentInsuranceID = nPaymentInsuranceId,
                    FKBillingTransactionID = paymentCharge.FKBillingTransactionID,
                    FKBillingChargeID = paymentCharge.FKBillingChargeID,
                    InsuranceBillingPaymentAmount = paymentCharge.CapitalPaymentAmount,
                    CopaymentAmount = paymentCharge.CopaymentAmount,
                    InterestAmount = paymentCharge.InterestPaymentAmount,
                    PenaltyAmount = paymentCharge.PenaltyPaymentAmount,
                    OtherAmount = paymentCharge.OtherPaymentAmount,
                    SupplementalAmount = paymentCharge.SupplementalPaymentAmount,
                    ReserveAmount = paymentCharge.ReservePaymentAmount,
                    AuthorizationDeniedAmount = paymentCharge.AuthorizationDeniedAmount,
                    CoInsuranceAmount = paymentCharge.CoInsuranceAmount,
                });
            });

            // Reads the header back by nPaymentInsuranceId, passing s => s.BillingPayment so that
            // the parent payment can be reached through that navigation on the next line.
            var nPaymentInsurance = PaymentInsuranceRepository.Get(a => a.PKBillingPaymentInsuranceID == nPaymentInsuranceId, null, s => s.BillingPayment);
            // Overwrites the parent payment's PaidAmount with the sum of TotalPaymentAmount over
            // linked charges; it does not add to the old value. Example: linked totals 40 and 60
            // plus an unlinked 25 give PaidAmount 100. TotalPaymentAmount is taken as each DTO
            // carries it and is not rebuilt here from the separate amounts.
            nPaymentInsurance.BillingPayment.PaidAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.TotalPaymentAmount));
        }

        #endregion
        #region Edit

        /// <summary>
        /// Applies a changed charge list to an existing insurance payment and then recomputes its
        /// totals. Each DTO's State decides what happens to it: Added creates a new row, some
        /// states queue a delete, and any other state updates the stored row found by
        /// PKBillingPaymentInsuranceChargesID. After the deletes are staged, the header's nine
        /// totals and the parent payment's PaidAmount are recalculated from the linked DTOs in
        /// nCharges, with the same grouping and sums as AddPatientPaymentInsurance.
        /// </summary>
        public void EditPatientPaymentInsurance(
            int nPaymentId,
            int nPaymentInsuranceId,
            int nTransactionId,
            List<PaymentInsuranceChargesDTO> nCharges)
        {
            // Collects the keys to delete during the loop, so that the deletes are staged only
            // after every add and update has been handled.
            List<int> nChargesToDelete = new List<int>();

            // The handler uses return to finish early for one charge, like continue in a plain
            // loop. A charge that is queued for deletion or added as a new row never reaches the
            // update code at the bottom of the handler.
            nCharges.ForEach(paymentCharge =>
            {
                if (paymentCharge.State == DataTransferObjects.BaseClasses.EntityState.Unchanged || paymentCharge.State == DataTransferObjects.BaseClasses.EntityState.Removed)
                {
                    // Only the stored key is queued; the DTO's amounts are not written to the row
                    // before it is deleted.
                    nChargesToDelete.Add(paymentCharge.PKBillingPaymentInsuranceChargesID);
                    return;
                }

                // An Added charge gets a new key from IDService and is attached to
                // nPaymentInsuranceId, so any PKBillingPaymentInsuranceChargesID the DTO already
                // carries is ignored.
                if (paymentCharge.State == DataTransferObjects.BaseClasses.EntityState.Added)
                {
                    // Field mapping matches AddPatientPaymentInsurance exactly, so a charge
                    // created through either method stores the same values in the same columns.
                    var nPaymentInsuranceCharge = new Domain.Data.Entities.Billing.Transactions.Payments.BillingPaymentCharges()
                    {
                        PKBillingPaymentInsuranceChargesID = IDService.GetBillingPaymentInsuranceChargesId(),

                        FKBillingPaymentInsuranceID = nPaymentInsuranceId,
                        FKBillingTransactionID = paymentCharge.FKBillingTransactionID,
                        FKBillingChargeID = paymentCharge.FKBillingChargeID,

                        InsuranceBillingPaymentAmount = paymentCharge.CapitalPaymentAmount,
                        CopaymentAmount = paymentCharge.CopaymentAmount,
                        InterestAmount = paymentCharge.InterestPaymentAmount,
                        PenaltyAmount = paymentCharge.PenaltyPaymentAmount,
                        OtherAmount = paymentCharge.OtherPaymentAmount,
                        SupplementalAmount = paymentCharge.SupplementalPaymentAmount,
                        ReserveAmount = paymentCharge.ReservePaymentAmount,
                        AuthorizationDeniedAmount = paymentCharge.AuthorizationDeniedAmount,
                        CoInsuranceAmount = paymentCharge.CoInsuranceAmount
                    };

                    PaymentInsuranceChargesRepository.Add(nPaymentInsuranceCharge);
                    // Ends the handler for this charge so the new row is not also looked up and
                    // updated below.
                    return;
                }

                // Any state not handled above is treated as an update of an existing row. The row
                // is fetched by the DTO's key, and this Get overload yields a single entity whose
                // properties are then reassigned one by one.
                var nPaymentInsuranceChargeDB = PaymentInsuranceChargesRepository.Get(s => s.PKBillingPaymentInsuranceChargesID == paymentCharge.PKBillingPaymentInsuranceChargesID);

                // Every field is overwritten from the DTO, including the header link, so the row
                // ends up under nPaymentInsuranceId even if it pointed elsewhere before.
                nPaymentInsuranceChargeDB.FKBillingPaymentInsuranceID = nPaymentInsuranceId;
                // The charge link is taken from the DTO as well, so an update can point the stored
                // row at a different charge.
                nPaymentInsuranceChargeDB.FKBillingChargeID = paymentCharge.FKBillingChargeID;
                // FKBillingTransactionID is what every read method filters on when it sums paid
                // amounts per transaction. Changing it moves this row's amounts from one
                // transaction to another in those lists and in GetPayment.
                nPaymentInsuranceChargeDB.FKBillingTransactionID = paymentCharge.FKBillingTransactionID;
                // As in the add path, the DTO's CapitalPaymentAmount lands in
                // InsuranceBillingPaymentAmount. That column is the one counted as insurance paid
                // by GetPayment, by both overpayment queries and by the transaction lists.
                nPaymentInsuranceChargeDB.InsuranceBillingPaymentAmount = paymentCharge.CapitalPaymentAmount;
                // CopaymentAmount is part of the paid sum in both overpayment queries, together
                // with InsuranceBillingPaymentAmount and CoInsuranceAmount, but GetPayment does
                // not count it.
                nPaymentInsuranceChargeDB.CopaymentAmount = paymentCharge.CopaymentAmount;
                // Interest, penalty, other and supplemental amounts are read back only as their
                // own paid columns in the transaction lists. No balance or overpayment figure in
                // this class uses them.
                nPaymentInsuranceChargeDB.InterestAmount = paymentCharge.InterestPaymentAmount;
                nPaymentInsuranceChargeDB.PenaltyAmount = paymentCharge.PenaltyPaymentAmount;
                nPaymentInsuranceChargeDB.OtherAmount = paymentCharge.OtherPaymentAmount;
                nPaymentInsuranceChargeDB.SupplementalAmount = paymentCharge.SupplementalPaymentAmount;
                // ReserveAmount is counted by GetPayment when it prices the insurance balance, but
                // not by the overpayment sums.
                nPaymentInsuranceChargeDB.ReserveAmount = paymentCharge.ReservePaymentAmount;
                // Stored per row as AuthorizationDeniedAmount; on the header the same figure is
                // totalled into PreAuthDenialAmount.
                nPaymentInsuranceChargeDB.AuthorizationDeniedAmount = paymentCharge.AuthorizationDeniedAmount;
                // CoInsuranceAmount is the only amount besides the capital amount that both
                // GetPayment and the overpayment sums count.
                nPaymentInsuranceChargeDB.CoInsuranceAmount = paymentCharge.CoInsuranceAmount;
            });

            // Stages a delete for each queued key through the key-based Delete overload. A key
            // queued twice is passed to Delete twice.
            nChargesToDelete.ForEach(s => PaymentInsuranceChargesRepository.Delete(s));

            // Totals are rebuilt from the incoming DTO list rather than from the stored rows,
            // filtered to IsLinked charges and grouped on the same four keys as the add path.
            var nGroupByTransaction = nCharges.Where(a => a.IsLinked).GroupBy(a => new
            {
                a.FKBillingTransactionID,
                a.BillingTransactionTransactionType,
                a.BillingMethodID,
                a.FKPhysicianID
            });

            // Loads the existing header with its BillingPayment, so both the header totals and the
            // parent payment's PaidAmount can be rewritten below.
            var nPaymentInsurance = PaymentInsuranceRepository.Get(a => a.PKBillingPaymentInsuranceID == nPaymentInsuranceId, null, s => s.BillingPayment);

            // Each total is replaced, not adjusted. A header that held CapitalAmount 300 and now
            // receives linked charges of 120 and 80 ends with 200. The field renames match the add
            // path.
            nPaymentInsurance.CapitalAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.CapitalPaymentAmount));
            nPaymentInsurance.CopayAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.CopaymentAmount));
            nPaymentInsurance.InterestAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.InterestPaymentAmount));
            nPaymentInsurance.PenaltyAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.PenaltyPaymentAmount));
            nPaymentInsurance.OtherPaymentAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.OtherPaymentAmount));
            nPaymentInsurance.SupplementalPaymentAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.SupplementalPaymentAmount));
            // The row-level ReserveAmount, which GetPayment counts, is totalled into the header's
            // ReserveAmount.
            nPaymentInsurance.ReserveAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.ReservePaymentAmount));
            // The row-level AuthorizationDeniedAmount is totalled into the header's
            // PreAuthDenialAmount, the same rename as when the header is first created.
            nPaymentInsurance.PreAuthDenialAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.AuthorizationDeniedAmount));
            nPaymentInsurance.CoinsuranceAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.CoInsuranceAmount));

            // PaidAmount of the parent payment is replaced by the linked TotalPaymentAmount sum,
            // the same rule AddPatientPaymentInsurance applies. For example, linked totals of 70
            // and 30 give 100 whatever PaidAmount held before.
            nPaymentInsurance.BillingPayment.PaidAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.TotalPaymentAmount));
        }
        #endregion
        #region AddOverPayment
        /// <summary>
        /// Creates an insurance payment that records overpayment charges. Unlike
        /// AddPatientPaymentInsurance it ignores IsLinked, so every charge becomes a row and also
        /// counts toward the header totals and PaidAmount. Rows are staged before the header here.
        /// As in the other add path, the header key nPaymentInsuranceId and nTransactionId come
        /// from the caller and only the rows draw keys from IDService. An empty list stages no rows
        /// and a header with all totals 0.
        /// </summary>
        public void AddOverPayment(
            int nPaymentId,
            int nPaymentInsuranceId,
            int nTransactionId,
            List<PaymentInsuranceChargesDTO> nCharges)
        {
            // Every charge gets the same key, the largest TotalPaymentAmount in the list, so the
            // result has one group when the list has items and none when it is empty. The key
            // selector never runs on an empty list, so Max is never called on an empty sequence
            // and cannot throw there.
            var groupByPayment = nCharges.GroupBy(
                x => new
                {
                    End = nCharges.Max(e => e.TotalPaymentAmount)
                })
                .ToList();

            // The group count can only be 1 or 0, so this branch runs exactly when nCharges holds
            // at least one charge.
            if (groupByPayment.Count != 0)
            {
                // Each charge becomes its own row with a fresh key from IDService, whether or not
                // it is linked.
                nCharges.ForEach(paymentCharge =>
                {
                    // Same row mapping as the other two paths, except that FKBillingChargeID
                    // passes through Convert.ToInt32 before it is stored.
                    var nPaymentInsuranceCharge = new Domain.Data.Entities.Billing.Transactions.Payments.BillingPaymentCharges()
                    {
                        PKBillingPaymentInsuranceChargesID = IDService.GetBillingPaymentInsuranceChargesId(),

                        FKBillingPaymentInsuranceID = nPaymentInsuranceId,
                        FKBillingTransactionID = paymentCharge.FKBillingTransactionID,
                        FKBillingChargeID = Convert.ToInt32(paymentCharge.FKBillingChargeID),

                        InsuranceBillingPaymentAmount = paymentCharge.CapitalPaymentAmount,
                        CopaymentAmount = paymentCharge.CopaymentAmount,
                        InterestAmount = paymentCharge.InterestPaymentAmount,
                        PenaltyAmount = paymentCharge.PenaltyPaymentAmount,
                        OtherAmount = paymentCharge.OtherPaymentAmount,
                        SupplementalAmount = paymentCharge.SupplementalPaymentAmount,
                        ReserveAmount = paymentCharge.ReservePaymentAmount,
                        AuthorizationDeniedAmount = paymentCharge.AuthorizationDeniedAmount,
                        CoInsuranceAmount = paymentCharge.CoInsuranceAmount,
                    };

                    PaymentInsuranceChargesRepository.Add(nPaymentInsuranceCharge);
                });
            }

            // Groups on the same four keys as the other paths but with no IsLinked filter, so an
            // unlinked charge with capital 40 still adds 40 to CapitalAmount.
            var nGroupByTransaction = nCharges.GroupBy(a => new
            {
                a.FKBillingTransactionID,
                a.BillingTransactionTransactionType,
                a.BillingMethodID,
                a.FKPhysicianID
            });

            // Header fields and renames are identical to AddPatientPaymentInsurance; only the set
            // of charges being summed differs.
            PaymentInsuranceRepository.Add(new Domain.Data.Entities.Billing.Transactions.Payments.BillingPaymentInsurance()
            {
                PKBillingPaymentInsuranceID = nPaymentInsuranceId,
                PKBillingPaymentInsuranceTransactionID = nTransactionId,
                CapitalAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.CapitalPaymentAmount)),
                CopayAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.CopaymentAmount)),
                InterestAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.InterestPaymentAmount)),
                PenaltyAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.PenaltyPaymentAmount)),
                OtherPaymentAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.OtherPaymentAmount)),
                SupplementalPaymentAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.SupplementalPaymentAmount)),
                ReserveAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.ReservePaymentAmount)),
                PreAuthDenialAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.AuthorizationDeniedAmount)),
                CoinsuranceAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.CoInsuranceAmount)),
                FKBillingPaymentID = nPaymentId
            });

            // Reads back the header staged just above, together with its BillingPayment
            // navigation, to reach the parent payment.
            var nPaymentInsurance = PaymentInsuranceRepository.Get(a => a.PKBillingPaymentInsuranceID == nPaymentInsuranceId, null, s => s.BillingPayment);
            // PaidAmount becomes the sum of TotalPaymentAmount over every charge. Example: charges
            // with totals 25 and 75 give PaidAmount 100, whether they are linked or not.
            nPaymentInsurance.BillingPayment.PaidAmount = nGroupByTransaction.Sum(t => t.Sum(c => c.TotalPaymentAmount));
        }
        #endregion
        #region GetAllTransactionsByPatient

        /// <summary>
        /// Lists a patient's billable transactions for payment nPaymentID, each showing what this
        /// payment has already paid toward it and the insurance balance still open. nOutPatient
        /// picks the sources: EncounterService plus ExaminationService when true,
        /// EncounterInpatientService plus MedicalProvisionService when false. Both sources in a
        /// branch use the same predicate from GetAllTransactionsPaymentByPatientWhere, so the
        /// insurance, plan, date and filter arguments apply to both. Every row goes through two
        /// projections and a balance filter before the two sources are joined with Union and
        /// materialised by ToList.
        /// </summary>
        public List<DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceTransactionDTO> GetAllTransactionsByPatient(
           int nPatientID,
           int nPaymentID,
           int? nPKInsuranceID,
           int? nPKPlanID,
           DateTime? nStartDateFilter,
           DateTime? nEndDateFilter,
           PaymentInsuranceFinderFilterDTo nFilter,
           bool nOutPatient)
        {
            // In both branches a row survives the filter in three cases:
            // nFilter.ShowAllAvailableBalance is set, TotalInsuranceBalance less CoinsuranceAmount
            // and DeductibleAmount is at least 0.01, or this payment has already paid insurance on
            // the transaction. Example: a balance of 110 with coinsurance 20 and deductible 90
            // leaves 0, so the row is dropped unless the flag is set or PaidInsuranceAmount is
            // above 0. A transaction this payment already touched therefore stays listed after its
            // balance is used up.
            if (nOutPatient)
            {
                // The first projection copies the transaction fields and, for each of the nine
                // paid amounts, adds up that column over charge rows that belong both to payment
                // nPaymentID and to this transaction. The (decimal?) cast with ?? 0 makes a
                // transaction with no such rows report 0. The second projection adds
                // TotalInsuranceBalance: ChargedAmount times InsAmount for a primary relation or
                // Insurance2Amount otherwise, divided by 100, then less GetPayment when that is
                // above 0, else less PaidInsuranceAmount. Example: 200 at 80 gives 160; GetPayment
                // 50 leaves 110; GetPayment 0 with 30 paid leaves 130.
                return EncounterServiceRepository.Get(GetAllTransactionsPaymentByPatientWhere(nPatientID, nPKInsuranceID, nPKPlanID, nStartDateFilter, nEndDateFilter, nFilter))
                                                 .Select(s => new PaymentInsuranceTransactionDTO
                                                 {
                                                     PKBillingtTransactionID = s.PKBillingTransactionID,
                                                     Code = s.Code,
                                                     PatientCode = s.PatientCode,
                                                     NameComplete = s.NameComplete,
                                                     EncounterNumber = string.Empty,
                                                     ContactNumber = s.ContactNumber,
                                                     Account = s.Account,
                                                     TransactionDate = s.TransactionDate,
                                                     EncounterServiceNumber = s.Code,
                                                     DateOfService = s.DateOfService,
                                                     ChargedAmount = s.ChargedAmount,
                                                     Type = s.TransactionType,
                                                     PaidInsuranceAmount = s.BillingPaymentHasInsurance.Where(x => x.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.InsuranceBillingPaymentAmount) ?? 0,
                                                     PaidCopaymentAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.CopaymentAmount) ?? 0,
                                                     PaidInterestAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.InterestAmount) ?? 0,
                                                     PaidPenaltyAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.PenaltyAmount) ?? 0,
                                                     PaidOtherAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.OtherAmount) ?? 0,
                                                     PaidSupplementalAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.SupplementalAmount) ?? 0,
                                                     PaidReserveAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.ReserveAmount) ?? 0,
                                                     PaidAuthorizationDeniedAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.AuthorizationDeniedAmount) ?? 0,
                                                     PaidCoInsuranceAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.CoInsuranceAmount) ?? 0,
                                                     CoinsuranceAmount = s.CoinsuranceAmount,
                                                     DeductibleAmount = s.DeductibleAmount,
                                                     EndDate = s.EncounterOutpatient.EndDate,
                                                     ExternalPatientNumber = s.ExternalPatientNumber
                                                 })
                                                 .Select(s => new PaymentInsuranceTransactionDTO
                                                 {
                                                     PKBillingtTransactionID = s.PKBillingtTransactionID,
                                                     Code = s.Code,
                                                     PatientCode = s.PatientCode,
                                                     NameComplete = s.NameComplete,
                                                     EncounterNumber = s.EncounterNumber,
                                                     ContactNumber = s.ContactNumber,
                                                     Account = s.Account,
                                                     TransactionDate = s.TransactionDate,
                                                     EncounterServiceNumber = s.EncounterServiceNumber,
                                                     DateOfService = s.DateOfService,
                                                     ChargedAmount = s.ChargedAmount,
                                                     Type = s.Type,
                                                     PaidInsuranceAmount = s.PaidInsuranceAmount,
                                                     TotalInsuranceBalance = GetPayment(s.PKBillingtTransactionID) > 0 ? (s.ChargedAmount * (s.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary ? s.InsAmount : s.Insurance2Amount) / 100) - GetPayment(s.PKBillingtTransactionID) : ((s.ChargedAmount * (s.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary ? s.InsAmount : s.Insurance2Amount) / 100)) - s.PaidInsuranceAmount,
                                                     PaidCopaymentAmount = s.PaidCopaymentAmount,
                                                     PaidInterestAmount = s.PaidInterestAmount,
                                                     PaidPenaltyAmount = s.PaidPenaltyAmount,
                                                     PaidOtherAmount = s.PaidOtherAmount,
                                                     PaidSupplementalAmount = s.PaidSupplementalAmount,
                                                     PaidReserveAmount = s.PaidReserveAmount,
                                                     PaidAuthorizationDeniedAmount = s.PaidAuthorizationDeniedAmount,
                                                     PaidCoInsuranceAmount = s.PaidCoInsuranceAmount,
                                                     CoinsuranceAmount = s.CoinsuranceAmount,
                                                     DeductibleAmount = s.DeductibleAmount,
                                                     EndDate = s.EndDate,
                                                     ExternalPatientNumber = s.ExternalPatientNumber
                                                 })
                                                 .Where(a => (nFilter.ShowAllAvailableBalance || a.TotalInsuranceBalance - a.CoinsuranceAmount - a.DeductibleAmount >= 0.01M) || a.PaidInsuranceAmount > 0)
                                                 .Union(ExaminationServiceRepository.Get(GetAllTransactionsPaymentByPatientWhere(nPatientID, nPKInsuranceID, nPKPlanID, nStartDateFilter, nEndDateFilter, nFilter))
                                                                                        .Select(s => new PaymentInsuranceTransactionDTO
                                                                                        {
                                                                                            PKBillingtTransactionID = s.PKBillingTransactionID,
                                                                                            Code = s.Code,
                                                                                            PatientCode = s.PatientCode,
                                                                                            NameComplete = s.NameComplete,
                                                                                            EncounterNumber = string.Empty,
                                                                                            ContactNumber = s.ContactNumber,
                                                                                            Account = s.Account,
                                                                                            TransactionDate = s.TransactionDate,
                                                                                            EncounterServiceNumber = s.Code,
                                                                                            DateOfService = s.DateOfService,
                                                                                            ChargedAmount = s.ChargedAmount,
                                                                                            Type = s.TransactionType,
                                                                                            PaidInsuranceAmount = s.BillingPaymentHasInsurance.Where(x => x.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.InsuranceBillingPaymentAmount) ?? 0,
                                                                                            PaidCopaymentAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.CopaymentAmount) ?? 0,
                                                                                            PaidInterestAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.InterestAmount) ?? 0,
                                                                                            PaidPenaltyAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.PenaltyAmount) ?? 0,
                                                                                            PaidOtherAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.OtherAmount) ?? 0,
                                                                                            PaidSupplementalAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.SupplementalAmount) ?? 0,
                                                                                            PaidReserveAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.ReserveAmount) ?? 0,
                                                                                            PaidAuthorizationDeniedAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.AuthorizationDeniedAmount) ?? 0,
                                                                                            PaidCoInsuranceAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.CoInsuranceAmount) ?? 0,
                                                                                            CoinsuranceAmount = s.CoinsuranceAmount,
                                                                                            DeductibleAmount = s.DeductibleAmount,
                                                                                            EndDate = s.EndDate,
                                                                                            ExternalPatientNumber = s.ExternalPatientNumber
                                                                                        })
                                                                                        .Select(s => new PaymentInsuranceTransactionDTO
                                                                                        {
                                                                                            PKBillingtTransactionID = s.PKBillingtTransactionID,
                                                                                            Code = s.Code,
                                                                                            PatientCode = s.PatientCode,
                                                                                            NameComplete = s.NameComplete,
                                                                                            EncounterNumber = s.EncounterNumber,
                                                                                            ContactNumber = s.ContactNumber,
                                                                                            Account = s.Account,
                                                                                            TransactionDate = s.TransactionDate,
                                                                                            EncounterServiceNumber = s.EncounterServiceNumber,
                                                                                            DateOfService = s.DateOfService,
                                                                                            ChargedAmount = s.ChargedAmount,
                                                                                            Type = s.Type,
                                                                                            PaidInsuranceAmount = s.PaidInsuranceAmount,
                                                                                            TotalInsuranceBalance = GetPayment(s.PKBillingtTransactionID) > 0 ? (s.ChargedAmount * (s.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary ? s.InsAmount : s.Insurance2Amount) / 100) - GetPayment(s.PKBillingtTransactionID) : ((s.ChargedAmount * (s.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary ? s.InsAmount : s.Insurance2Amount) / 100)) - s.PaidInsuranceAmount,
                                                                                            PaidCopaymentAmount = s.PaidCopaymentAmount,
                                                                                            PaidInterestAmount = s.PaidInterestAmount,
                                                                                            PaidPenaltyAmount = s.PaidPenaltyAmount,
                                                                                            PaidOtherAmount = s.PaidOtherAmount,
                                                                                            PaidSupplementalAmount = s.PaidSupplementalAmount,
                                                                                            PaidReserveAmount = s.PaidReserveAmount,
                                                                                            PaidAuthorizationDeniedAmount = s.PaidAuthorizationDeniedAmount,
                                                                                            PaidCoInsuranceAmount = s.PaidCoInsuranceAmount,
                                                                                            CoinsuranceAmount = s.CoinsuranceAmount,
                                                                                            DeductibleAmount = s.DeductibleAmount,
                                                                                            EndDate = s.EndDate,
                                                                                            ExternalPatientNumber = s.ExternalPatientNumber
                                                                                        })
                                                                                        .Where(a => (nFilter.ShowAllAvailableBalance || a.TotalInsuranceBalance - a.CoinsuranceAmount - a.DeductibleAmount >= 0.01M) || a.PaidInsuranceAmount > 0))
                                                 .ToList();
            }
            else
            {
                // Inpatient branch with the same two projections and balance filter.
                // EncounterInpatientService rows take EndDate from EncounterInpatient, while
                // MedicalProvisionService rows use their own EndDate. In the outpatient branch
                // EncounterService rows read it from EncounterOutpatient and ExaminationService
                // rows from their own field. In both branches Union joins the two sources and
                // drops entries that compare equal under PaymentInsuranceTransactionDTO's
                // equality. EncounterNumber is always empty and EncounterServiceNumber repeats
                // Code.
                return EncounterInpatientServiceRepository.Get(GetAllTransactionsPaymentByPatientWhere(nPatientID, nPKInsuranceID, nPKPlanID, nStartDateFilter, nEndDateFilter, nFilter))
                                                 .Select(s => new PaymentInsuranceTransactionDTO
                                                 {
                                                     PKBillingtTransactionID = s.PKBillingTransactionID,
                                                     Code = s.Code,
                                                     PatientCode = s.PatientCode,
                                                     NameComplete = s.NameComplete,
                                                     EncounterNumber = string.Empty,
                                                     ContactNumber = s.ContactNumber,
                                                     Account = s.Account,
                                                     TransactionDate = s.TransactionDate,
                                                     EncounterServiceNumber = s.Code,
                                                     DateOfService = s.DateOfService,
                                                     ChargedAmount = s.ChargedAmount,
                                                     Type = s.TransactionType,
                                                     PaidInsuranceAmount = s.BillingPaymentHasInsurance.Where(x => x.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.InsuranceBillingPaymentAmount) ?? 0,
                                                     PaidCopaymentAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.CopaymentAmount) ?? 0,
                                                     PaidInterestAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.InterestAmount) ?? 0,
                                                     PaidPenaltyAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.PenaltyAmount) ?? 0,
                                                     PaidOtherAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.OtherAmount) ?? 0,
                                                     PaidSupplementalAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.SupplementalAmount) ?? 0,
                                                     PaidReserveAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.ReserveAmount) ?? 0,
                                                     PaidAuthorizationDeniedAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.AuthorizationDeniedAmount) ?? 0,
                                                     PaidCoInsuranceAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.CoInsuranceAmount) ?? 0,
                                                     CoinsuranceAmount = s.CoinsuranceAmount,
                                                     DeductibleAmount = s.DeductibleAmount,
                                                     EndDate = s.EncounterInpatient.EndDate,
                                                     ExternalPatientNumber = s.ExternalPatientNumber
                                                 })
                                                 .Select(s => new PaymentInsuranceTransactionDTO
                                                 {
                                                     PKBillingtTransactionID = s.PKBillingtTransactionID,
                                                     Code = s.Code,
                                                     PatientCode = s.PatientCode,
                                                     NameComplete = s.NameComplete,
                                                     EncounterNumber = s.EncounterNumber,
                                                     ContactNumber = s.ContactNumber,
                                                     Account = s.Account,
                                                     TransactionDate = s.TransactionDate,
                                                     EncounterServiceNumber = s.EncounterServiceNumber,
                                                     DateOfService = s.DateOfService,
                                                     ChargedAmount = s.ChargedAmount,
                                                     Type = s.Type,
                                                     PaidInsuranceAmount = s.PaidInsuranceAmount,
                                                     TotalInsuranceBalance = GetPayment(s.PKBillingtTransactionID) > 0 ? (s.ChargedAmount * (s.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary ? s.InsAmount : s.Insurance2Amount) / 100) - GetPayment(s.PKBillingtTransactionID) : ((s.ChargedAmount * (s.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary ? s.InsAmount : s.Insurance2Amount) / 100)) - s.PaidInsuranceAmount,
                                                     PaidCopaymentAmount = s.PaidCopaymentAmount,
                                                     PaidInterestAmount = s.PaidInterestAmount,
                                                     PaidPenaltyAmount = s.PaidPenaltyAmount,
                                                     PaidOtherAmount = s.PaidOtherAmount,
                                                     PaidSupplementalAmount = s.PaidSupplementalAmount,
                                                     PaidReserveAmount = s.PaidReserveAmount,
                                                     PaidAuthorizationDeniedAmount = s.PaidAuthorizationDeniedAmount,
                                                     PaidCoInsuranceAmount = s.PaidCoInsuranceAmount,
                                                     CoinsuranceAmount = s.CoinsuranceAmount,
                                                     DeductibleAmount = s.DeductibleAmount,
                                                     EndDate = s.EndDate,
                                                     ExternalPatientNumber = s.ExternalPatientNumber
                                                 })
                                                 .Where(a => (nFilter.ShowAllAvailableBalance || a.TotalInsuranceBalance - a.CoinsuranceAmount - a.DeductibleAmount >= 0.01M) || a.PaidInsuranceAmount > 0)
                                                 .Union(MedicalProvisionServiceRepository.Get(GetAllTransactionsPaymentByPatientWhere(nPatientID, nPKInsuranceID, nPKPlanID, nStartDateFilter, nEndDateFilter, nFilter))
                                                                                        .Select(s => new PaymentInsuranceTransactionDTO
                                                                                        {
                                                                                            PKBillingtTransactionID = s.PKBillingTransactionID,
                                                                                            Code = s.Code,
                                                                                            PatientCode = s.PatientCode,
                                                                                            NameComplete = s.NameComplete,
                                                                                            EncounterNumber = string.Empty,
                                                                                            ContactNumber = s.ContactNumber,
                                                                                            Account = s.Account,
                                                                                            TransactionDate = s.TransactionDate,
                                                                                            EncounterServiceNumber = s.Code,
                                                                                            DateOfService = s.DateOfService,
                                                                                            ChargedAmount = s.ChargedAmount,
                                                                                            Type = s.TransactionType,
                                                                                            PaidInsuranceAmount = s.BillingPaymentHasInsurance.Where(x => x.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.InsuranceBillingPaymentAmount) ?? 0,
                                                                                            PaidCopaymentAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.CopaymentAmount) ?? 0,
                                                                                            PaidInterestAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.InterestAmount) ?? 0,
                                                                                            PaidPenaltyAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.PenaltyAmount) ?? 0,
                                                                                            PaidOtherAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.OtherAmount) ?? 0,
                                                                                            PaidSupplementalAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.SupplementalAmount) ?? 0,
                                                                                            PaidReserveAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.ReserveAmount) ?? 0,
                                                                                            PaidAuthorizationDeniedAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.AuthorizationDeniedAmount) ?? 0,
                                                                                            PaidCoInsuranceAmount = s.BillingPaymentHasInsurance.Where(a => a.BillingPayment.PKBillingPaymentID == nPaymentID).SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.PKBillingTransactionID).Sum(a => (decimal?)a.CoInsuranceAmount) ?? 0,
                                                                                            CoinsuranceAmount = s.CoinsuranceAmount,
                                                                                            DeductibleAmount = s.DeductibleAmount,
                                                                                            EndDate = s.EndDate,
                                                                                            ExternalPatientNumber = s.ExternalPatientNumber
                                                                                        })
                                                                                        .Select(s => new PaymentInsuranceTransactionDTO
                                                                                        {
                                                                                            PKBillingtTransactionID = s.PKBillingtTransactionID,
                                                                                            Code = s.Code,
                                                                                            PatientCode = s.PatientCode,
                                                                                            NameComplete = s.NameComplete,
                                                                                            EncounterNumber = s.EncounterNumber,
                                                                                            ContactNumber = s.ContactNumber,
                                                                                            Account = s.Account,
                                                                                            TransactionDate = s.TransactionDate,
                                                                                            EncounterServiceNumber = s.EncounterServiceNumber,
                                                                                            DateOfService = s.DateOfService,
                                                                                            ChargedAmount = s.ChargedAmount,
                                                                                            Type = s.Type,
                                                                                            PaidInsuranceAmount = s.PaidInsuranceAmount,
                                                                                            TotalInsuranceBalance = GetPayment(s.PKBillingtTransactionID) > 0 ? (s.ChargedAmount * (s.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary ? s.InsAmount : s.Insurance2Amount) / 100) - GetPayment(s.PKBillingtTransactionID) : ((s.ChargedAmount * (s.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary ? s.InsAmount : s.Insurance2Amount) / 100)) - s.PaidInsuranceAmount,
                                                                                            PaidCopaymentAmount = s.PaidCopaymentAmount,
                                                                                            PaidInterestAmount = s.PaidInterestAmount,
                                                                                            PaidPenaltyAmount = s.PaidPenaltyAmount,
                                                                                            PaidOtherAmount = s.PaidOtherAmount,
                                                                                            PaidSupplementalAmount = s.PaidSupplementalAmount,
                                                                                            PaidReserveAmount = s.PaidReserveAmount,
                                                                                            PaidAuthorizationDeniedAmount = s.PaidAuthorizationDeniedAmount,
                                                                                            PaidCoInsuranceAmount = s.PaidCoInsuranceAmount,
                                                                                            CoinsuranceAmount = s.CoinsuranceAmount,
                                                                                            DeductibleAmount = s.DeductibleAmount,
                                                                                            EndDate = s.EndDate,
                                                                                            ExternalPatientNumber = s.ExternalPatientNumber
                                                                                        })
                                                                                        .Where(a => (nFilter.ShowAllAvailableBalance || a.TotalInsuranceBalance - a.CoinsuranceAmount - a.DeductibleAmount >= 0.01M) || a.PaidInsuranceAmount > 0))
                                                 .ToList();
            }
        }

        #endregion
        #region GetAllTransactionsByImportedPayment

        /// <summary>
        /// Lists a patient's transactions for applying an imported payment, with the same
        /// two-projection shape and balance formula as GetAllTransactionsByPatient. The predicate
        /// comes from _GetAllTransactionsByImportedPayment, and transaction fields are read through
        /// s.BillingTransaction. The nine paid amounts add up charge rows from every insurance
        /// payment on the transaction rather than from one payment. There is no show-all flag, so a
        /// row stays only when its balance less coinsurance and deductible is at least 0.01, or
        /// when some insurance has been paid on it.
        /// </summary>
        public List<DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceTransactionDTO> GetAllTransactionsByImportedPayment(
           int nPatientID,
           Boolean nOutPatient,
           BillingImportedPaymentFinderFilterDTO nFilter)
        {
            // nOutPatient picks EncounterService with ExaminationService, or
            // EncounterInpatientService with MedicalProvisionService. Both sources in a branch
            // share one predicate built from nPatientID and nFilter.
            if (nOutPatient)
            {
                // Because PaidInsuranceAmount here covers all payments, the fallback balance, used
                // when GetPayment returns 0 or less, subtracts everything insurance has paid so
                // far. Example: charged 300 with InsAmount 100 on a primary relation, no
                // GetPayment total and 120 paid across payments gives 180, and with coinsurance
                // and deductible 0 the row stays. A fully paid transaction whose balance is 0
                // still stays if PaidInsuranceAmount is above 0.
                return EncounterServiceRepository.Get(_GetAllTransactionsByImportedPayment(nPatientID, nFilter))
                                                .Select(s => new PaymentInsuranceTransactionDTO
                                                {
                                                    PKBillingtTransactionID = s.BillingTransaction.PKBillingTransactionID,
                                                    Code = s.BillingTransaction.Code,
                                                    PatientCode = s.BillingTransaction.PatientCode,
                                                    NameComplete = s.BillingTransaction.NameComplete,
                                                    EncounterNumber = string.Empty,
                                                    ContactNumber = s.BillingTransaction.ContactNumber,
                                                    Account = s.BillingTransaction.Account,
                                                    TransactionDate = s.BillingTransaction.TransactionDate,
                                                    EncounterServiceNumber = s.BillingTransaction.Code,
                                                    DateOfService = s.DateOfService,
                                                    ChargedAmount = s.BillingTransaction.ChargedAmount,
                                                    Type = s.BillingTransaction.TransactionType,
                                                    PaidInsuranceAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.InsuranceBillingPaymentAmount) ?? 0,
                                                    PaidCopaymentAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.CopaymentAmount) ?? 0,
                                                    PaidInterestAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.InterestAmount) ?? 0,
                                                    PaidPenaltyAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.PenaltyAmount) ?? 0,
                                                    PaidOtherAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.OtherAmount) ?? 0,
                                                    PaidSupplementalAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.SupplementalAmount) ?? 0,
                                                    PaidReserveAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.ReserveAmount) ?? 0,
                                                    PaidAuthorizationDeniedAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.AuthorizationDeniedAmount) ?? 0,
                                                    PaidCoInsuranceAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.CoInsuranceAmount) ?? 0,
                                                    CoinsuranceAmount = s.BillingTransaction.CoinsuranceAmount,
                                                    DeductibleAmount = s.BillingTransaction.DeductibleAmount,
                                                    EndDate = s.EncounterOutpatient.EndDate,
                                                    ExternalPatientNumber = s.BillingTransaction.ExternalPatientNumber,
                                                })
                                                .Select(s => new PaymentInsuranceTransactionDTO
                                                {
                                                    PKBillingtTransactionID = s.PKBillingtTransactionID,
                                                    Code = s.Code,
                                                    PatientCode = s.PatientCode,
                                                    NameComplete = s.NameComplete,
                                                    EncounterNumber = s.EncounterNumber,
                                                    ContactNumber = s.ContactNumber,
                                                    Account = s.Account,
                                                    TransactionDate = s.TransactionDate,
                                                    EncounterServiceNumber = s.EncounterServiceNumber,
                                                    DateOfService = s.DateOfService,
                                                    ChargedAmount = s.ChargedAmount,
                                                    Type = s.Type,
                                                    PaidInsuranceAmount = s.PaidInsuranceAmount,
                                                    TotalInsuranceBalance = GetPayment(s.PKBillingtTransactionID) > 0 ? (s.ChargedAmount * (s.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary ? s.InsAmount : s.Insurance2Amount) / 100) - GetPayment(s.PKBillingtTransactionID) : ((s.ChargedAmount * (s.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary ? s.InsAmount : s.Insurance2Amount) / 100)) - s.PaidInsuranceAmount,
                                                    PaidCopaymentAmount = s.PaidCopaymentAmount,
                                                    PaidInterestAmount = s.PaidInterestAmount,
                                                    PaidPenaltyAmount = s.PaidPenaltyAmount,
                                                    PaidOtherAmount = s.PaidOtherAmount,
                                                    PaidSupplementalAmount = s.PaidSupplementalAmount,
                                                    PaidReserveAmount = s.PaidReserveAmount,
                                                    PaidAuthorizationDeniedAmount = s.PaidAuthorizationDeniedAmount,
                                                    PaidCoInsuranceAmount = s.PaidCoInsuranceAmount,
                                                    CoinsuranceAmount = s.CoinsuranceAmount,
                                                    DeductibleAmount = s.DeductibleAmount,
                                                    EndDate = s.EndDate,
                                                    ExternalPatientNumber = s.ExternalPatientNumber
                                                })
                                                .Where(a => a.TotalInsuranceBalance - a.CoinsuranceAmount - a.DeductibleAmount >= 0.01M || a.PaidInsuranceAmount > 0)
                                                .Union(ExaminationServiceRepository.Get(_GetAllTransactionsByImportedPayment(nPatientID, nFilter))
                                                                                        .Select(s => new PaymentInsuranceTransactionDTO
                                                                                        {
                                                                                            PKBillingtTransactionID = s.BillingTransaction.PKBillingTransactionID,
                                                                                            Code = s.BillingTransaction.Code,
                                                                                            PatientCode = s.BillingTransaction.PatientCode,
                                                                                            NameComplete = s.BillingTransaction.NameComplete,
                                                                                            EncounterNumber = string.Empty,
                                                                                            ContactNumber = s.BillingTransaction.ContactNumber,
                                                                                            Account = s.BillingTransaction.Account,
                                                                                            TransactionDate = s.BillingTransaction.TransactionDate,
                                                                                            EncounterServiceNumber = s.BillingTransaction.Code,
                                                                                            DateOfService = s.DateOfService,
                                                                                            ChargedAmount = s.BillingTransaction.ChargedAmount,
                                                                                            Type = s.BillingTransaction.TransactionType,
                                                                                            PaidInsuranceAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.InsuranceBillingPaymentAmount) ?? 0,
                                                                                            PaidCopaymentAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.CopaymentAmount) ?? 0,
                                                                                            PaidInterestAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.InterestAmount) ?? 0,
                                                                                            PaidPenaltyAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.PenaltyAmount) ?? 0,
                                                                                            PaidOtherAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.OtherAmount) ?? 0,
                                                                                            PaidSupplementalAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.SupplementalAmount) ?? 0,
                                                                                            PaidReserveAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.ReserveAmount) ?? 0,
                                                                                            PaidAuthorizationDeniedAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.AuthorizationDeniedAmount) ?? 0,
                                                                                            PaidCoInsuranceAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.CoInsuranceAmount) ?? 0,
                                                                                            CoinsuranceAmount = s.BillingTransaction.CoinsuranceAmount,
                                                                                            DeductibleAmount = s.BillingTransaction.DeductibleAmount,
                                                                                            EndDate = s.EndDate,
                                                                                            ExternalPatientNumber = s.BillingTransaction.ExternalPatientNumber,
                                                                                        })
                                                                                        .Select(s => new PaymentInsuranceTransactionDTO
                                                                                        {
                                                                                            PKBillingtTransactionID = s.PKBillingtTransactionID,
                                                                                            Code = s.Code,
                                                                                            PatientCode = s.PatientCode,
                                                                                            NameComplete = s.NameComplete,
                                                                                            EncounterNumber = s.EncounterNumber,
                                                                                            ContactNumber = s.ContactNumber,
                                                                                            Account = s.Account,
                                                                                            TransactionDate = s.TransactionDate,
                                                                                            EncounterServiceNumber = s.EncounterServiceNumber,
                                                                                            DateOfService = s.DateOfService,
                                                                                            ChargedAmount = s.ChargedAmount,
                                                                                            Type = s.Type,
                                                                                            PaidInsuranceAmount = s.PaidInsuranceAmount,
                                                                                            TotalInsuranceBalance = GetPayment(s.PKBillingtTransactionID) > 0 ? (s.ChargedAmount * (s.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary ? s.InsAmount : s.Insurance2Amount) / 100) - GetPayment(s.PKBillingtTransactionID) : ((s.ChargedAmount * (s.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary ? s.InsAmount : s.Insurance2Amount) / 100)) - s.PaidInsuranceAmount,
                                                                                            PaidCopaymentAmount = s.PaidCopaymentAmount,
                                                                                            PaidInterestAmount = s.PaidInterestAmount,
                                                                                            PaidPenaltyAmount = s.PaidPenaltyAmount,
                                                                                            PaidOtherAmount = s.PaidOtherAmount,
                                                                                            PaidSupplementalAmount = s.PaidSupplementalAmount,
                                                                                            PaidReserveAmount = s.PaidReserveAmount,
                                                                                            PaidAuthorizationDeniedAmount = s.PaidAuthorizationDeniedAmount,
                                                                                            PaidCoInsuranceAmount = s.PaidCoInsuranceAmount,
                                                                                            CoinsuranceAmount = s.CoinsuranceAmount,
                                                                                            DeductibleAmount = s.DeductibleAmount,
                                                                                            EndDate = s.EndDate,
                                                                                            ExternalPatientNumber = s.ExternalPatientNumber
                                                                                        })
                                                                                        .Where(a => a.TotalInsuranceBalance - a.CoinsuranceAmount - a.DeductibleAmount >= 0.01M || a.PaidInsuranceAmount > 0))
                                                .ToList();
            }
            else
            {
                // Inpatient branch with the same projections and filter. EncounterInpatientService
                // rows take EndDate from EncounterInpatient and MedicalProvisionService rows from
                // their own EndDate, and Union merges the two lists before ToList.
                return EncounterInpatientServiceRepository.Get(_GetAllTransactionsByImportedPayment(nPatientID, nFilter))
                                               .Select(s => new PaymentInsuranceTransactionDTO
                                               {
                                                   PKBillingtTransactionID = s.BillingTransaction.PKBillingTransactionID,
                                                   Code = s.BillingTransaction.Code,
                                                   PatientCode = s.BillingTransaction.PatientCode,
                                                   NameComplete = s.BillingTransaction.NameComplete,
                                                   EncounterNumber = string.Empty,
                                                   ContactNumber = s.BillingTransaction.ContactNumber,
                                                   Account = s.BillingTransaction.Account,
                                                   TransactionDate = s.BillingTransaction.TransactionDate,
                                                   EncounterServiceNumber = s.BillingTransaction.Code,
                                                   DateOfService = s.DateOfService,
                                                   ChargedAmount = s.BillingTransaction.ChargedAmount,
                                                   Type = s.BillingTransaction.TransactionType,
                                                   PaidInsuranceAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.InsuranceBillingPaymentAmount) ?? 0,
                                                   PaidCopaymentAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.CopaymentAmount) ?? 0,
                                                   PaidInterestAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.InterestAmount) ?? 0,
                                                   PaidPenaltyAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.PenaltyAmount) ?? 0,
                                                   PaidOtherAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.OtherAmount) ?? 0,
                                                   PaidSupplementalAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.SupplementalAmount) ?? 0,
                                                   PaidReserveAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.ReserveAmount) ?? 0,
                                                   PaidAuthorizationDeniedAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.AuthorizationDeniedAmount) ?? 0,
                                                   PaidCoInsuranceAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.CoInsuranceAmount) ?? 0,
                                                   CoinsuranceAmount = s.BillingTransaction.CoinsuranceAmount,
                                                   DeductibleAmount = s.BillingTransaction.DeductibleAmount,
                                                   EndDate = s.EncounterInpatient.EndDate,
                                                   ExternalPatientNumber = s.BillingTransaction.ExternalPatientNumber
                                               })
                                               .Select(s => new PaymentInsuranceTransactionDTO
                                               {
                                                   PKBillingtTransactionID = s.PKBillingtTransactionID,
                                                   Code = s.Code,
                                                   PatientCode = s.PatientCode,
                                                   NameComplete = s.NameComplete,
                                                   EncounterNumber = s.EncounterNumber,
                                                   ContactNumber = s.ContactNumber,
                                                   Account = s.Account,
                                                   TransactionDate = s.TransactionDate,
                                                   EncounterServiceNumber = s.EncounterServiceNumber,
                                                   DateOfService = s.DateOfService,
                                                   ChargedAmount = s.ChargedAmount,
                                                   Type = s.Type,
                                                   PaidInsuranceAmount = s.PaidInsuranceAmount,
                                                   TotalInsuranceBalance = GetPayment(s.PKBillingtTransactionID) > 0 ? (s.ChargedAmount * (s.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary ? s.InsAmount : s.Insurance2Amount) / 100) - GetPayment(s.PKBillingtTransactionID) : ((s.ChargedAmount * (s.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary ? s.InsAmount : s.Insurance2Amount) / 100)) - s.PaidInsuranceAmount,
                                                   PaidCopaymentAmount = s.PaidCopaymentAmount,
                                                   PaidInterestAmount = s.PaidInterestAmount,
                                                   PaidPenaltyAmount = s.PaidPenaltyAmount,
                                                   PaidOtherAmount = s.PaidOtherAmount,
                                                   PaidSupplementalAmount = s.PaidSupplementalAmount,
                                                   PaidReserveAmount = s.PaidReserveAmount,
                                                   PaidAuthorizationDeniedAmount = s.PaidAuthorizationDeniedAmount,
                                                   PaidCoInsuranceAmount = s.PaidCoInsuranceAmount,
                                                   CoinsuranceAmount = s.CoinsuranceAmount,
                                                   DeductibleAmount = s.DeductibleAmount,
                                                   EndDate = s.EndDate,
                                                   ExternalPatientNumber = s.ExternalPatientNumber
                                               })
                                               .Where(a => a.TotalInsuranceBalance - a.CoinsuranceAmount - a.DeductibleAmount >= 0.01M || a.PaidInsuranceAmount > 0)
                                               .Union(MedicalProvisionServiceRepository.Get(_GetAllTransactionsByImportedPayment(nPatientID, nFilter))
                                                                                       .Select(s => new PaymentInsuranceTransactionDTO
                                                                                       {
                                                                                           PKBillingtTransactionID = s.BillingTransaction.PKBillingTransactionID,
                                                                                           Code = s.BillingTransaction.Code,
                                                                                           PatientCode = s.BillingTransaction.PatientCode,
                                                                                           NameComplete = s.BillingTransaction.NameComplete,
                                                                                           EncounterNumber = string.Empty,
                                                                                           ContactNumber = s.BillingTransaction.ContactNumber,
                                                                                           Account = s.BillingTransaction.Account,
                                                                                           TransactionDate = s.BillingTransaction.TransactionDate,
                                                                                           EncounterServiceNumber = s.BillingTransaction.Code,
                                                                                           DateOfService = s.DateOfService,
                                                                                           ChargedAmount = s.BillingTransaction.ChargedAmount,
                                                                                           Type = s.BillingTransaction.TransactionType,
                                                                                           PaidInsuranceAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.InsuranceBillingPaymentAmount) ?? 0,
                                                                                           PaidCopaymentAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.CopaymentAmount) ?? 0,
                                                                                           PaidInterestAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.InterestAmount) ?? 0,
                                                                                           PaidPenaltyAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.PenaltyAmount) ?? 0,
                                                                                           PaidOtherAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.OtherAmount) ?? 0,
                                                                                           PaidSupplementalAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.SupplementalAmount) ?? 0,
                                                                                           PaidReserveAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.ReserveAmount) ?? 0,
                                                                                           PaidAuthorizationDeniedAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.AuthorizationDeniedAmount) ?? 0,
                                                                                           PaidCoInsuranceAmount = s.BillingTransaction.BillingPaymentHasInsurance.SelectMany(a => a.BillingPaymentCharges).Where(a => a.FKBillingTransactionID == s.BillingTransaction.PKBillingTransactionID).Sum(a => (decimal?)a.CoInsuranceAmount) ?? 0,
                                                                                           CoinsuranceAmount = s.BillingTransaction.CoinsuranceAmount,
                                                                                           DeductibleAmount = s.BillingTransaction.DeductibleAmount,
                                                                                           EndDate = s.EndDate,
                                                                                           ExternalPatientNumber = s.BillingTransaction.ExternalPatientNumber
                                                                                       })
                                                                                       .Select(s => new PaymentInsuranceTransactionDTO
                                                                                       {
                                                                                           PKBillingtTransactionID = s.PKBillingtTransactionID,
                                                                                           Code = s.Code,
                                                                                           PatientCode = s.PatientCode,
                                                                                           NameComplete = s.NameComplete,
                                                                                           EncounterNumber = s.EncounterNumber,
                                                                                           ContactNumber = s.ContactNumber,
                                                                                           Account = s.Account,
                                                                                           TransactionDate = s.TransactionDate,
                                                                                           EncounterServiceNumber = s.EncounterServiceNumber,
                                                                                           DateOfService = s.DateOfService,
                                                                                           ChargedAmount = s.ChargedAmount,
                                                                                           Type = s.Type,
                                                                                           PaidInsuranceAmount = s.PaidInsuranceAmount,
                                                                                           TotalInsuranceBalance = GetPayment(s.PKBillingtTransactionID) > 0 ? (s.ChargedAmount * (s.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary ? s.InsAmount : s.Insurance2Amount) / 100) - GetPayment(s.PKBillingtTransactionID) : ((s.ChargedAmount * (s.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary ? s.InsAmount : s.Insurance2Amount) / 100)) - s.PaidInsuranceAmount,
                                                                                           PaidCopaymentAmount = s.PaidCopaymentAmount,
                                                                                           PaidInterestAmount = s.PaidInterestAmount,
                                                                                           PaidPenaltyAmount = s.PaidPenaltyAmount,
                                                                                           PaidOtherAmount = s.PaidOtherAmount,
                                                                                           PaidSupplementalAmount = s.PaidSupplementalAmount,
                                                                                           PaidReserveAmount = s.PaidReserveAmount,
                                                                                           PaidAuthorizationDeniedAmount = s.PaidAuthorizationDeniedAmount,
                                                                                           PaidCoInsuranceAmount = s.PaidCoInsuranceAmount,
                                                                                           CoinsuranceAmount = s.CoinsuranceAmount,
                                                                                           DeductibleAmount = s.DeductibleAmount,
                                                                                           EndDate = s.EndDate,
                                                                                           ExternalPatientNumber = s.ExternalPatientNumber
                                                                                       })
                                                                                       .Where(a => a.TotalInsuranceBalance - a.CoinsuranceAmount - a.DeductibleAmount >= 0.01M || a.PaidInsuranceAmount > 0))
                                               .ToList();

            }
        }
        #endregion
        #region GetPatientInsuranceOverPayment

        /// <summary>
        /// Finds the patient's transactions where insurance, copay and coinsurance payments exceed
        /// the charge less adjustments. Each one is returned as a PaymentInsuranceChargesDTO that
        /// carries the negative remainder in CapitalBalanceAmount, with every payment amount at 0
        /// and IsLinked and IsOverpayment set. A null nOutPatient is treated as false, which
        /// selects the inpatient sources. Payments of six general overpayment and import types are
        /// left out, both from the test for candidate transactions and from the paid sum.
        /// </summary>
        public ICollection<DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO> GetPatientInsuranceOverPayment(
            int nPatientID,
            int nInsuranceID,
            bool? nOutPatient,
            int nPKPaymentId)
        {
            // True reads EncounterService, ExaminationService and MedicalProvisionService rows
            // tied to an outpatient encounter. False or null reads EncounterInpatientService and
            // MedicalProvisionService rows tied to an inpatient encounter.
            if (nOutPatient ?? false)
            {
                // A transaction is a candidate when it belongs to the patient, has the expected
                // type, and has at least one insurance payment of a type outside the six excluded
                // ones. ChargePaidAmount adds InsuranceBillingPaymentAmount, CopaymentAmount and
                // CoInsuranceAmount over rows whose header's
                // PKBillingPaymentInsuranceTransactionID equals the row's FKBillingTransactionID
                // and whose payment type is not excluded. TotalPayments is ChargedAmount less
                // AdjustmentsTotalAmount less that sum, and only negative results are kept.
                // Example: charged 100, adjustments 10 and paid 120 give -30, which is kept; paid
                // 90 gives 0, which is dropped.
                var initialList = EncounterServiceRepository.Get(s => s.BillingTransaction.FKPatientID == nPatientID &&
                            s.BillingTransaction.EncounterOutpatient != null &&
                            s.BillingTransaction.TransactionType == BillingTransactionType.EncounterService &&
                            s.BillingTransaction.BillingPaymentHasInsurance.Any(a => a.BillingPayment.FKPaymentType != PaymentType.GeneralOverPayment &&
                                a.BillingPayment.FKPaymentType != PaymentType.GeneralOverPaymentApplied &&
                                a.BillingPayment.FKPaymentType != PaymentType.GeneralImportApplied &&
                                a.BillingPayment.FKPaymentType != PaymentType.GeneralImportUnApplied &&
                                a.BillingPayment.FKPaymentType != PaymentType.GeneralImportNegativeApplied &&
                                a.BillingPayment.FKPaymentType != PaymentType.GeneralImportRefundApplied))
                    .Select(s => new
                    {
                        s.BillingTransaction.PKBillingTransactionID,
                        s.BillingTransaction.FKBillingMethodID,
                        s.BillingTransaction.ChargedAmount,
                        AdjustmentAmount = s.BillingTransaction.AdjustmentsTotalAmount,
                        ChargePaidAmount = s.BillingTransaction.BillingPaymentCharges.Where(a => a.BillingPaymentInsurance.PKBillingPaymentInsuranceTransactionID == a.FKBillingTransactionID && a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralOverPayment &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralOverPaymentApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportUnApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportNegativeApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportRefundApplied)
                                .Sum(a => (decimal?)(a.InsuranceBillingPaymentAmount + a.CopaymentAmount + a.CoInsuranceAmount)) ?? 0,
                    })
                    .Select(s => new ChargeOverPayment
                    {
                        TotalPayments = s.ChargedAmount - s.AdjustmentAmount - s.ChargePaidAmount,
                        FKBillingTransactionID = s.PKBillingTransactionID,
                        FKBillingMethodID = s.FKBillingMethodID == (int)BillingMethodType.CPT ? s.PKBillingTransactionID : s.FKBillingMethodID,
                        FKBillingMethodTypeId = (int)BillingMethodType.CPT
                    })
                    .Where(s => s.TotalPayments < 0)
                    .Union(ExaminationServiceRepository.Get(s => s.BillingTransaction.FKPatientID == nPatientID &&
                                s.BillingTransaction.EncounterOutpatient != null &&
                                s.BillingTransaction.TransactionType == BillingTransactionType.ExaminationService &&
                                s.BillingTransaction.BillingPaymentHasInsurance.Any(a => a.BillingPayment.FKPaymentType != PaymentType.GeneralOverPayment &&
                                    a.BillingPayment.FKPaymentType != PaymentType.GeneralOverPaymentApplied &&
                                    a.BillingPayment.FKPaymentType != PaymentType.GeneralImportApplied &&
                                    a.BillingPayment.FKPaymentType != PaymentType.GeneralImportUnApplied &&
                                    a.BillingPayment.FKPaymentType != PaymentType.GeneralImportNegativeApplied &&
                                    a.BillingPayment.FKPaymentType != PaymentType.GeneralImportRefundApplied))
                        .Select(s => new
                        {
                            s.BillingTransaction.PKBillingTransactionID,
                            s.BillingTransaction.FKBillingMethodID,
                            s.BillingTransaction.ChargedAmount,
                            AdjustmentAmount = s.BillingTransaction.AdjustmentsTotalAmount,
                            ChargePaidAmount = s.BillingTransaction.BillingPaymentCharges.Where(a => a.BillingPaymentInsurance.PKBillingPaymentInsuranceTransactionID == a.FKBillingTransactionID && a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralOverPayment &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralOverPaymentApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportUnApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportNegativeApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportRefundApplied)
                                .Sum(a => (decimal?)(a.InsuranceBillingPaymentAmount + a.CopaymentAmount + a.CoInsuranceAmount)) ?? 0,
                        })
                        .Select(s => new ChargeOverPayment
                        {
                            TotalPayments = s.ChargedAmount - s.AdjustmentAmount - s.ChargePaidAmount,
                            FKBillingTransactionID = s.PKBillingTransactionID,
                            FKBillingMethodID = s.FKBillingMethodID == (int)BillingMethodType.CPT ? s.PKBillingTransactionID : s.FKBillingMethodID,
                            FKBillingMethodTypeId = (int)BillingMethodType.CPT
                        })
                        .Where(s => s.TotalPayments < 0))
                    .Union(MedicalProvisionServiceRepository.Get(s => s.BillingTransaction.FKPatientID == nPatientID &&
                                s.BillingTransaction.EncounterOutpatient != null &&
                                s.BillingTransaction.TransactionType == BillingTransactionType.MedicalProvisionService &&
                                s.BillingTransaction.BillingPaymentHasInsurance.Any(a => a.BillingPayment.FKPaymentType != PaymentType.GeneralOverPayment &&
                                    a.BillingPayment.FKPaymentType != PaymentType.GeneralOverPaymentApplied &&
                                    a.BillingPayment.FKPaymentType != PaymentType.GeneralImportApplied &&
                                    a.BillingPayment.FKPaymentType != PaymentType.GeneralImportUnApplied &&
                                    a.BillingPayment.FKPaymentType != PaymentType.GeneralImportNegativeApplied &&
                                    a.BillingPayment.FKPaymentType != PaymentType.GeneralImportRefundApplied))
                        .Select(s => new
                        {
                            s.BillingTransaction.PKBillingTransactionID,
                            s.BillingTransaction.FKBillingMethodID,
                            s.BillingTransaction.ChargedAmount,
                            AdjustmentAmount = s.BillingTransaction.AdjustmentsTotalAmount,
                            ChargePaidAmount = s.BillingTransaction.BillingPaymentCharges.Where(a => a.BillingPaymentInsurance.PKBillingPaymentInsuranceTransactionID == a.FKBillingTransactionID && a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralOverPayment &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralOverPaymentApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportUnApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportNegativeApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportRefundApplied)
                                .Sum(a => (decimal?)(a.InsuranceBillingPaymentAmount + a.CopaymentAmount + a.CoInsuranceAmount)) ?? 0,
                        })
                        .Select(s => new ChargeOverPayment
                        {
                            TotalPayments = s.ChargedAmount - s.AdjustmentAmount - s.ChargePaidAmount,
                            FKBillingTransactionID = s.PKBillingTransactionID,
                            FKBillingMethodID = s.FKBillingMethodID == (int)BillingMethodType.CPT ? s.PKBillingTransactionID : s.FKBillingMethodID,
                            FKBillingMethodTypeId = (int)BillingMethodType.CPT
                        })
                        .Where(s => s.TotalPayments < 0))
                    .ToList();

                // Groups by method id, method type and transaction, so every entry for one
                // transaction lands in one group and its TotalPayments are summed into
                // CapitalBalanceAmount. FKBillingMethodID was set to the transaction id for CPT
                // billing and to the method id otherwise. With the transaction id also in the key,
                // both cases still give one group per transaction.
                var groupedList = initialList.GroupBy(g => new { g.FKBillingMethodID, g.FKBillingMethodTypeId, g.FKBillingTransactionID }).ToList();

                // Each group becomes a DTO with State Unchanged, Selected false, and every payment
                // and copay amount set to 0, so only CapitalBalanceAmount carries the overpaid
                // figure. The Where calls drop any group whose summed balance is not below 0.
                // Example: one entry of -30 for a transaction gives a single DTO with
                // CapitalBalanceAmount -30 and IsOverpayment true.
                var res = groupedList.Where(w => w.Key.FKBillingMethodTypeId == (int)BillingMethodType.CPT)
                    .Select(s => new PaymentInsuranceChargesDTO
                    {
                        State = DataTransferObjects.BaseClasses.EntityState.Unchanged,
                        FKBillingTransactionID = s.Key.FKBillingTransactionID,
                        CapitalBalanceAmount = s.Sum(a => a.TotalPayments),
                        CapitalPaymentAmount = 0,
                        CopayBalanceAmount = 0,
                        CopaymentAmount = 0,
                        TotalPaymentAmount = 0,
                        Selected = false,
                        PenaltyPaymentAmount = 0,
                        ReservePaymentAmount = 0,
                        AuthorizationDeniedAmount = 0,
                        CoInsuranceAmount = 0,
                        MiscellaneousAmount = 0,
                        IsLinked = true,
                        IsOverpayment = true
                    })
                    .Where(w => w.CapitalBalanceAmount < 0)
                    .Union(groupedList.Where(w => w.Key.FKBillingMethodTypeId != (int)BillingMethodType.CPT)
                    .Select(s => new PaymentInsuranceChargesDTO
                    {
                        State = DataTransferObjects.BaseClasses.EntityState.Unchanged,
                        FKBillingTransactionID = s.Key.FKBillingTransactionID,
                        CapitalBalanceAmount = s.Sum(a => a.TotalPayments),
                        CapitalPaymentAmount = 0,
                        CopayBalanceAmount = 0,
                        CopaymentAmount = 0,
                        TotalPaymentAmount = 0,
                        Selected = false,
                        PenaltyPaymentAmount = 0,
                        ReservePaymentAmount = 0,
                        AuthorizationDeniedAmount = 0,
                        CoInsuranceAmount = 0,
                        MiscellaneousAmount = 0,
                        IsLinked = true,
                        IsOverpayment = true,
                    }))
                    .Where(w => w.CapitalBalanceAmount < 0)
                    .ToList();

                return res;
            }
            else
            {
                // Inpatient version of the same query. Candidates come from
                // EncounterInpatientService and MedicalProvisionService rows whose transaction has
                // an inpatient encounter, with the same payment-type exclusions, the same
                // ChargePaidAmount sum and the same rule that only negatives are kept.
                var initialList = EncounterInpatientServiceRepository.Get(s => s.BillingTransaction.FKPatientID == nPatientID &&
                                        s.BillingTransaction.EncounterInpatient != null &&
                                        s.BillingTransaction.TransactionType == BillingTransactionType.EncounterInpatientService &&
                                        s.BillingTransaction.BillingPaymentHasInsurance.Any(a => a.BillingPayment.FKPaymentType != PaymentType.GeneralOverPayment &&
                                            a.BillingPayment.FKPaymentType != PaymentType.GeneralOverPaymentApplied &&
                                            a.BillingPayment.FKPaymentType != PaymentType.GeneralImportApplied &&
                                            a.BillingPayment.FKPaymentType != PaymentType.GeneralImportUnApplied &&
                                            a.BillingPayment.FKPaymentType != PaymentType.GeneralImportNegativeApplied &&
                                            a.BillingPayment.FKPaymentType != PaymentType.GeneralImportRefundApplied))
                    
                    .Select(s => new
                    {
                        s.BillingTransaction.PKBillingTransactionID,
                        s.BillingTransaction.FKBillingMethodID,
                        s.BillingTransaction.ChargedAmount,
                        AdjustmentAmount = s.BillingTransaction.AdjustmentsTotalAmount,
                        ChargePaidAmount = s.BillingTransaction.BillingPaymentCharges.Where(a => a.BillingPaymentInsurance.PKBillingPaymentInsuranceTransactionID == a.FKBillingTransactionID && a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralOverPayment &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralOverPaymentApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportUnApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportNegativeApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportRefundApplied)
                                .Sum(a => (decimal?)(a.InsuranceBillingPaymentAmount + a.CopaymentAmount + a.CoInsuranceAmount)) ?? 0,
                    })
                    .Select(s => new ChargeOverPayment
                    {
                        TotalPayments = s.ChargedAmount - s.AdjustmentAmount - s.ChargePaidAmount,
                        FKBillingTransactionID = s.PKBillingTransactionID,
                        FKBillingMethodID = s.FKBillingMethodID == (int)BillingMethodType.CPT ? s.PKBillingTransactionID : s.FKBillingMethodID,
                        FKBillingMethodTypeId = (int)BillingMethodType.CPT
                    })
                    .Where(s => s.TotalPayments < 0)
                        .Union(MedicalProvisionServiceRepository.Get(s => s.BillingTransaction.FKPatientID == nPatientID &&
                                    s.BillingTransaction.EncounterInpatient != null &&
                                    s.BillingTransaction.TransactionType == BillingTransactionType.MedicalProvisionService &&
                                    s.BillingTransaction.BillingPaymentHasInsurance.Any(a => a.BillingPayment.FKPaymentType != PaymentType.GeneralOverPayment &&
                                        a.BillingPayment.FKPaymentType != PaymentType.GeneralOverPaymentApplied &&
                                        a.BillingPayment.FKPaymentType != PaymentType.GeneralImportApplied &&
                                        a.BillingPayment.FKPaymentType != PaymentType.GeneralImportUnApplied &&
                                        a.BillingPayment.FKPaymentType != PaymentType.GeneralImportNegativeApplied &&
                                        a.BillingPayment.FKPaymentType != PaymentType.GeneralImportRefundApplied))
                            .Select(s => new
                            {
                                s.BillingTransaction.PKBillingTransactionID,
                                s.BillingTransaction.FKBillingMethodID,
                                s.BillingTransaction.ChargedAmount,
                                AdjustmentAmount = s.BillingTransaction.AdjustmentsTotalAmount,
                                ChargePaidAmount = s.BillingTransaction.BillingPaymentCharges.Where(a => a.BillingPaymentInsurance.PKBillingPaymentInsuranceTransactionID == a.FKBillingTransactionID && a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralOverPayment &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralOverPaymentApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportUnApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportNegativeApplied &&
                               a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportRefundApplied)
                                .Sum(a => (decimal?)(a.InsuranceBillingPaymentAmount + a.CopaymentAmount + a.CoInsuranceAmount)) ?? 0,
                            })
                            .Select(s => new ChargeOverPayment
                            {
                                TotalPayments = s.ChargedAmount - s.AdjustmentAmount - s.ChargePaidAmount,
                                FKBillingTransactionID = s.PKBillingTransactionID,
                                FKBillingMethodID = s.FKBillingMethodID == (int)BillingMethodType.CPT ? s.PKBillingTransactionID : s.FKBillingMethodID,
                                FKBillingMethodTypeId = (int)BillingMethodType.CPT
                            })
                            .Where(s => s.TotalPayments < 0))
                        .ToList();

                // Same grouping and mapping as the outpatient branch, giving one overpayment DTO
                // per transaction whose summed balance is negative.
                var groupedList = initialList.GroupBy(g => new { g.FKBillingMethodID, g.FKBillingMethodTypeId, g.FKBillingTransactionID }).ToList();

                var res = groupedList.Where(w => w.Key.FKBillingMethodTypeId == (int)BillingMethodType.CPT)
                    .Select(s => new PaymentInsuranceChargesDTO
                    {
                        State = DataTransferObjects.BaseClasses.EntityState.Unchanged,
                        FKBillingTransactionID = s.Key.FKBillingTransactionID,
                        CapitalBalanceAmount = s.Sum(a => a.TotalPayments),
                        CapitalPaymentAmount = 0,
                        CopayBalanceAmount = 0,
                        CopaymentAmount = 0,
                        TotalPaymentAmount = 0,
                        Selected = false,
                        PenaltyPaymentAmount = 0,
                        ReservePaymentAmount = 0,
                        AuthorizationDeniedAmount = 0,
                        CoInsuranceAmount = 0,
                        MiscellaneousAmount = 0,
                        IsLinked = true,
                        IsOverpayment = true
                    })
                    .Where(w => w.CapitalBalanceAmount < 0)
                    .Union(groupedList.Where(w => w.Key.FKBillingMethodTypeId != (int)BillingMethodType.CPT)
                    .Select(s => new PaymentInsuranceChargesDTO
                    {
                        State = DataTransferObjects.BaseClasses.EntityState.Unchanged,
                        FKBillingTransactionID = s.Key.FKBillingTransactionID,
                        CapitalBalanceAmount = s.Sum(a => a.TotalPayments),
                        CapitalPaymentAmount = 0,
                        CopayBalanceAmount = 0,
                        CopaymentAmount = 0,
                        TotalPaymentAmount = 0,
                        Selected = false,
                        PenaltyPaymentAmount = 0,
                        ReservePaymentAmount = 0,
                        AuthorizationDeniedAmount = 0,
                        CoInsuranceAmount = 0,
                        MiscellaneousAmount = 0,
                        IsLinked = true,
                        IsOverpayment = true
                    }))
                    .Where(w => w.CapitalBalanceAmount < 0)
                    .ToList();
                return res;
            }
        }
        #endregion
        #region GetOverPaymentPatientApply

        /// <summary>
        /// Lists the patient's transactions whose ChargedAmount plus AdjustmentsTotalAmount is
        /// below 0 and whose computed Balance is above 0, as OverPaymentDTO entries stamped with
        /// nPaymentId. All four service kinds are read in one Union chain. EncounterService,
        /// ExaminationService and MedicalProvisionService rows must have an outpatient encounter,
        /// and EncounterInpatientService rows an inpatient one. Type is the TransactionType enum's
        /// name as text, and Description and Code come from the transaction's BillingService.
        /// </summary>
        public ICollection<OverPaymentDTO> GetOverPaymentPatientApply(
    int nPatientId,
    int nPaymentId)
        {
            var OverPaymentAmount = BillingPaymentRepository.Get(s => s.PKBillingPaymentID == nPaymentId)
                        .Select(p => p.PaidAmount)
                        .SingleOrDefault();

            decimal nPaidAmount = OverPaymentAmount == 0 ? 1.0m : OverPaymentAmount;
            // Balance is ChargedAmount less PaidAmount plus AdjustmentsTotalAmount. Example:
            // charged 50 with adjustments -80 passes the first test, since -30 is below 0. With
            // PaidAmount -40 the balance is 50 + 40 - 80 = 10, which is above 0, so the row is
            // returned. With PaidAmount 0 the balance is -30 and the row is dropped. Together the
            // two tests require PaidAmount to be lower than ChargedAmount plus
            // AdjustmentsTotalAmount, a figure already below 0.
            return EncounterServiceRepository.Get(s => (s.BillingTransaction.FKPatientID == nPatientId)
                                          && s.BillingTransaction.TransactionType == BillingTransactionType.EncounterService
                                          && s.BillingTransaction.EncounterOutpatient != null
                                          && (s.BillingTransaction.ChargedAmount + s.BillingTransaction.AdjustmentsTotalAmount) < 0)
                .Select(e => new OverPaymentDTO
                {
                    FkPaymentId = nPaymentId,
                    Balance = (e.BillingTransaction.ChargedAmount - e.BillingTransaction.PaidAmount) +
                              e.BillingTransaction.AdjustmentsTotalAmount,
                    TaxBalanceAmount = e.BillingTransaction.EAdjustmentsTaxAmount,
                    Type = e.BillingTransaction.TransactionType.ToString(),
                    Description = e.BillingTransaction.BillingService.Description,
                    Date = e.BillingTransaction.TransactionDate,
                    Code = e.BillingTransaction.BillingService.Code,
                    PKBillingTransactionID = e.BillingTransaction.PKBillingTransactionID
                }).Where(a => a.Balance > 0)
                .Union(ExaminationServiceRepository.Get(s => (s.BillingTransaction.FKPatientID == nPatientId)
                                          && s.BillingTransaction.TransactionType == BillingTransactionType.ExaminationService
                                          && s.BillingTransaction.EncounterOutpatient != null
                                          && (s.BillingTransaction.ChargedAmount + s.BillingTransaction.AdjustmentsTotalAmount) < 0)
                                          .Select(e => new OverPaymentDTO
                                          {
                                              FkPaymentId = nPaymentId,
                                              Balance = (e.BillingTransaction.ChargedAmount - e.BillingTransaction.PaidAmount) +
                              e.BillingTransaction.AdjustmentsTotalAmount,
                                              TaxBalanceAmount = e.BillingTransaction.EAdjustmentsTaxAmount,
                                              Type = e.BillingTransaction.TransactionType.ToString(),
                                              Description = e.BillingTransaction.BillingService.Description,
                                              Date = e.BillingTransaction.TransactionDate,
                                              Code = e.BillingTransaction.BillingService.Code,
                                              PKBillingTransactionID = e.BillingTransaction.PKBillingTransactionID
                                          }).Where(a => a.Balance > 0))
                .Union(MedicalProvisionServiceRepository.Get(s => (s.BillingTransaction.FKPatientID == nPatientId)
                                          && s.BillingTransaction.TransactionType == BillingTransactionType.MedicalProvisionService
                                          && s.BillingTransaction.EncounterOutpatient != null
                                          && (s.BillingTransaction.ChargedAmount + s.BillingTransaction.AdjustmentsTotalAmount) < 0)
                                          .Select(e => new OverPaymentDTO
                                          {
                                              FkPaymentId = nPaymentId,
                                              Balance = (e.BillingTransaction.ChargedAmount - e.BillingTransaction.PaidAmount) +
                             e.BillingTransaction.AdjustmentsTotalAmount,
                                              TaxBalanceAmount = e.BillingTransaction.EAdjustmentsTaxAmount,
                                              Type = e.BillingTransaction.TransactionType.ToString(),
                                              Description = e.BillingTransaction.BillingService.Description,
                                              Date = e.BillingTransaction.TransactionDate,
                                              Code = e.BillingTransaction.BillingService.Code,
                                              PKBillingTransactionID = e.BillingTransaction.PKBillingTransactionID
                                          }).Where(a => a.Balance > 0))
                .Union(EncounterInpatientServiceRepository.Get(s => (s.BillingTransaction.FKPatientID == nPatientId)
                                          && s.BillingTransaction.TransactionType == BillingTransactionType.EncounterInpatientService
                                          && s.BillingTransaction.EncounterInpatient != null
                                          && (s.BillingTransaction.ChargedAmount + s.BillingTransaction.AdjustmentsTotalAmount) < 0)
                                          .Select(e => new OverPaymentDTO
                                          {
                                              FkPaymentId = nPaymentId,
                                              Balance = (e.BillingTransaction.ChargedAmount - e.BillingTransaction.PaidAmount) +
                                              e.BillingTransaction.AdjustmentsTotalAmount,
                                              TaxBalanceAmount = e.BillingTransaction.EAdjustmentsTaxAmount,
                                              Type = e.BillingTransaction.TransactionType.ToString(),
                                              Description = e.BillingTransaction.BillingService.Description,
                                              Date = e.BillingTransaction.TransactionDate,
                                              Code = e.BillingTransaction.BillingService.Code,
                                              PKBillingTransactionID = e.BillingTransaction.PKBillingTransactionID
                                          })
                                          .Where(a => a.Balance > 0))
                 .ToList();
        }
        #endregion
        #region GetTransactionInsuranceOverPayment

        /// <summary>
        /// Checks one transaction for an insurance overpayment while payment nPaymentId is being
        /// worked on, leaving out that payment's own charge rows so its current amounts do not
        /// count toward the paid total. Returns an empty collection when the balance is not below
        /// 0, and otherwise a single overpayment DTO shaped like those from
        /// GetPatientInsuranceOverPayment. Unlike that method, no payment types are excluded here.
        /// </summary>
        public ICollection<DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO> GetTransactionInsuranceOverPayment(
            int nTransactionID,
            int nPaymentId)
        {
            // TotalPayments is ChargedAmount less AdjustmentsTotalAmount less the
            // InsuranceBillingPaymentAmount, CopaymentAmount and CoInsuranceAmount of rows from
            // other payments. Because ?? binds more loosely than subtraction and the sum is
            // decimal?, the ?? 0 applies to the whole difference. If the Sum yields null,
            // TotalPayments becomes 0 rather than the charge less adjustments. Example: charged
            // 100, adjustments 0 and other payments 130 give -30. An unknown nTransactionID yields
            // an empty list and then an empty result.
            var initialList = BillingTransactionRepository.Get(s => s.PKBillingTransactionID == nTransactionID).Select(a => new ChargeOverPayment
            {
                TotalPayments = a.ChargedAmount - a.AdjustmentsTotalAmount - a.BillingPaymentCharges.Where(b => b.BillingPaymentInsurance.BillingPayment.PKBillingPaymentID != nPaymentId)
                                .Sum(b => (decimal?)(b.InsuranceBillingPaymentAmount + b.CopaymentAmount + b.CoInsuranceAmount)) ?? 0,
                FKBillingTransactionID = a.PKBillingTransactionID,
                FKBillingMethodID = a.FKBillingMethodID == (int)BillingMethodType.CPT ? a.PKBillingTransactionID : a.FKBillingMethodID,
                FKBillingMethodTypeId = (int)BillingMethodType.CPT
            }).ToList();

            // Grouping by transaction leaves at most one group, since the query reads a single
            // transaction key.
            var groupedList = initialList.GroupBy(g => new { g.FKBillingMethodID, g.FKBillingMethodTypeId, g.FKBillingTransactionID }).ToList();

            // Maps the group to an overpayment DTO whose CapitalBalanceAmount is the negative
            // balance, -30 in the example above, with zeros in every payment field. A balance of 0
            // or more is filtered out.
            var res = groupedList.Where(w => w.Key.FKBillingMethodTypeId == (int)BillingMethodType.CPT)
                .Select(s => new PaymentInsuranceChargesDTO
                {
                    State = DataTransferObjects.BaseClasses.EntityState.Unchanged,
                    FKBillingTransactionID = s.Key.FKBillingTransactionID,
                    CapitalBalanceAmount = s.Sum(a => a.TotalPayments),
                    CapitalPaymentAmount = 0,
                    CopayBalanceAmount = 0,
                    CopaymentAmount = 0,
                    TotalPaymentAmount = 0,
                    Selected = false,
                    PenaltyPaymentAmount = 0,
                    ReservePaymentAmount = 0,
                    AuthorizationDeniedAmount = 0,
                    CoInsuranceAmount = 0,
                    MiscellaneousAmount = 0,
                    IsLinked = true,
                    IsOverpayment = true
                })
                .Where(w => w.CapitalBalanceAmount < 0)
                .Union(groupedList.Where(w => w.Key.FKBillingMethodTypeId != (int)BillingMethodType.CPT)
                .Select(s => new PaymentInsuranceChargesDTO
                {
                    State = DataTransferObjects.BaseClasses.EntityState.Unchanged,
                    FKBillingTransactionID = s.Key.FKBillingTransactionID,
                    CapitalBalanceAmount = s.Sum(a => a.TotalPayments),
                    CapitalPaymentAmount = 0,
                    CopayBalanceAmount = 0,
                    CopaymentAmount = 0,
                    TotalPaymentAmount = 0,
                    Selected = false,
                    PenaltyPaymentAmount = 0,
                    ReservePaymentAmount = 0,
                    AuthorizationDeniedAmount = 0,
                    CoInsuranceAmount = 0,
                    MiscellaneousAmount = 0,
                    IsLinked = true,
                    IsOverpayment = true
                }))
                .Where(w => w.CapitalBalanceAmount < 0)
                .ToList();

            return res;
        }
        #endregion
        #endregion
        #endregion

        #region Private
        #region GetPayment

        /// <summary>
        /// Totals earlier insurance payments on one transaction for the balance formula in both
        /// transaction lists. The total is InsuranceBillingPaymentAmount plus ReserveAmount plus
        /// CoInsuranceAmount over the transaction's charge rows, read from each payment-insurance
        /// record that holds a qualifying row. A row qualifies when its payment-insurance
        /// transaction type is TransactionTypePayment.Transaction and its payment passes the
        /// type-and-date test. Returns 0 when no record qualifies. Example: two records with rows
        /// of 50 + 0 + 10 and 30 + 0 + 0 give 90.
        /// </summary>
        private decimal GetPayment(
            int nTransactionID)
        {
            // && binds tighter than ||, so a payment passes in four cases. It is neither
            // GeneralImportUnApplied nor GeneralOverPaymentApplied and its transaction date is
            // after its creation date. It is GeneralOverPaymentApplied with any transaction date
            // other than its creation date. It is GeneralImportApplied on a Payment transaction.
            // Or it is GeneralImportNegativeApplied with a transaction date after creation. Single
            // throws when one record holds two rows for this transaction. Every key equals
            // nTransactionID, so GroupBy gives at most one group, and SingleOrDefault turns no
            // group into 0.
            return BillingPaymentHasInsuranceRepository.Get(p => p.BillingPaymentCharges.Any(a => a.FKBillingTransactionID == nTransactionID && a.BillingPaymentInsuranceTransaction.FKBillingPaymentInsuranceTransactionType == TransactionTypePayment.Transaction &&
           (a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralImportUnApplied &&
                              a.BillingPaymentInsurance.BillingPayment.FKPaymentType != PaymentType.GeneralOverPaymentApplied && a.BillingPaymentInsurance.BillingPayment.Transaction.TransactionDate > a.BillingPaymentInsurance.BillingPayment.CreationDate ||
                              a.BillingPaymentInsurance.BillingPayment.FKPaymentType == PaymentType.GeneralOverPaymentApplied && (a.BillingPaymentInsurance.BillingPayment.Transaction.TransactionDate < a.BillingPaymentInsurance.BillingPayment.CreationDate ||
                              a.BillingPaymentInsurance.BillingPayment.Transaction.TransactionDate > a.BillingPaymentInsurance.BillingPayment.CreationDate) ||
                              (a.BillingPaymentInsurance.BillingPayment.Transaction.TransactionType == BillingTransactionType.Payment && a.BillingPaymentInsurance.BillingPayment.FKPaymentType == PaymentType.GeneralImportApplied || a.BillingPaymentInsurance.BillingPayment.FKPaymentType == PaymentType.GeneralImportNegativeApplied && a.BillingPaymentInsurance.BillingPayment.Transaction.TransactionDate > a.BillingPaymentInsurance.BillingPayment.CreationDate))))
                              .Select(a => new
                              {
                                  Payments = a.BillingPaymentCharges.Where(c => c.FKBillingTransactionID == nTransactionID &&
                                                                                c.BillingPaymentInsurance.BillingPayment.PKBillingPaymentID == c.BillingPaymentInsurance.FKBillingPaymentID)
                                                                                .Sum(c => (decimal?)c.InsuranceBillingPaymentAmount + c.ReserveAmount + c.CoInsuranceAmount) ?? 0,
                                  TransactionId = a.BillingPaymentCharges.Where(c => c.FKBillingTransactionID == nTransactionID &&
                                                                                     c.BillingPaymentInsurance.BillingPayment.PKBillingPaymentID == c.BillingPaymentInsurance.FKBillingPaymentID)
                                                                                     .Select(c => c.FKBillingTransactionID).Single()
                              }).GroupBy(p => p.TransactionId).Select(s => s.Sum(a => a.Payments)).SingleOrDefault();
        }
        #endregion
        #region GetAllTransactionsPaymentByPatientWhere

        /// <summary>
        /// Builds the row test that GetAllTransactionsByPatient applies to each service repository.
        /// A null date bound leaves that side open, and both bounds are inclusive. With
        /// nPKInsuranceID null the insurance test passes. Otherwise the transaction needs either a
        /// primary insurance row matching both nPKInsuranceID and nPKPlanID, or a non-primary row
        /// whose FKPlanInsurance2ID equals nPKPlanID, with no insurance id check in that second
        /// case. Only Charge movements that are not Cancelled qualify.
        /// </summary>
        private Func<BillingTransactionService, bool> GetAllTransactionsPaymentByPatientWhere(
           int nPatientID, int? nPKInsuranceID, int? nPKPlanID, DateTime? nStartDateFilter, DateTime? nEndDateFilter,
           PaymentInsuranceFinderFilterDTo nFilter)
        {
            // The payment clause accepts a transaction with no payment-insurance links at all. It
            // also accepts one with any link whose payment passes the same type-and-date test as
            // GetPayment, widened to accept GeneralImportRefundApplied and GeneralOverPayment
            // payments whatever their dates. Each text filter applies a substring Contains only
            // when its Use flag is set, and each provider filter applies only when its id is not
            // null. The last clause keeps a row when every denied-care record has no authorization
            // or no request with status Denied, which also holds when there are no records.
            return
                s => s.BillingTransaction.FKPatientID == nPatientID
                     && (nStartDateFilter == null || s.BillingTransaction.TransactionDate >= nStartDateFilter)
                     && (nEndDateFilter == null || s.BillingTransaction.TransactionDate <= nEndDateFilter)
                     && (nPKInsuranceID == null || (s.BillingTransaction.BillingTransactionHasInsurances.Any(a => a.FKInsuranceRelationTypeID == (int)InsuranceRelationType.Primary
                     && a.FKInsuranceID == nPKInsuranceID
                     && a.FKPlanInsuranceID == nPKPlanID))
                     || (s.BillingTransaction.BillingTransactionHasInsurances.Any(a => a.FKInsuranceRelationTypeID != (int)InsuranceRelationType.Primary
                     && a.FKPlanInsurance2ID == nPKPlanID)))
                     && s.BillingTransaction.FKMovementTypeID == (int)MovementType.Charge
                     && s.BillingTransaction.FKBillingTransactionStatusID != (int)BillingTransactionStatus.Cancelled
                     && ((s.BillingTransaction.BillingPaymentHasInsurance.Any(a => a.BillingPayment.FKPaymentType != PaymentType.GeneralImportUnApplied &&
                                      a.BillingPayment.FKPaymentType != PaymentType.GeneralOverPaymentApplied && a.BillingPayment.Transaction.TransactionDate > a.BillingPayment.CreationDate ||
                                      a.BillingPayment.FKPaymentType == PaymentType.GeneralOverPaymentApplied && (a.BillingPayment.Transaction.TransactionDate < a.BillingPayment.CreationDate ||
                                      a.BillingPayment.Transaction.TransactionDate > a.BillingPayment.CreationDate) ||
                                      (a.BillingPayment.Transaction.TransactionType == BillingTransactionType.Payment && a.BillingPayment.FKPaymentType == PaymentType.GeneralImportApplied ||
                                       a.BillingPayment.FKPaymentType == PaymentType.GeneralImportNegativeApplied && a.BillingPayment.Transaction.TransactionDate > a.BillingPayment.CreationDate) ||
                                      a.BillingPayment.FKPaymentType == PaymentType.GeneralImportRefundApplied ||
                                      a.BillingPayment.FKPaymentType == PaymentType.GeneralOverPayment)) || !s.BillingTransaction.BillingPaymentHasInsurance.Any())
                     && (!nFilter.UseTransactionNumberFilter || s.BillingTransaction.Code.Contains(nFilter.TransactionNumberFilter))
                     && (!nFilter.UsePatientIDFilter || s.BillingTransaction.PatientCode.Contains(nFilter.PatientIDFilter))
                     && (!nFilter.UsePatientNameFilter || s.BillingTransaction.NameComplete.Contains(nFilter.PatientNameFilter))
                     && (!nFilter.UsePatientGovernmentIDFilter || s.BillingTransaction.ExternalPatientNumber.Contains(nFilter.PatientGovernmentIDFilter))
                     && (nFilter.RenderingProviderID == null || s.EncounterOutpatient.EncounterOutpatientProcedures.Any(f => f.PrimaryPhysicianBillingProcedureGrouperID == nFilter.RenderingProviderID))
                     && (nFilter.ReferringProviderID == null || s.BillingPhysicianHost2.ReferringPhysicianAssign.FKPhysicianID == nFilter.ReferringProviderID)
                     && (nFilter.ReferringProviderRoleID == null || s.BillingPhysicianHost2.ReferringPhysicianAssign.FKPhysicianRoleID == nFilter.ReferringProviderRoleID)
                     && s.AuthorizationTransactionCareDenieds.All(a => a.NoAuthTransactionAuthorization == null || a.NoAuthTransactionAuthorization != null && !a.NoAuthTransactionAuthorization.AuthorizationRequests.Any(r => r.AuthorizationStatus == AuthorizationStatus.Denied));
        }
        #endregion
        #region GetAllTransactionsByImportPaymentWhere

        /// <summary>
        /// Builds the row test used by GetAllTransactionsByImportedPayment. It shares the patient,
        /// Charge movement, not-Cancelled, payment-clause and authorization tests with
        /// GetAllTransactionsPaymentByPatientWhere. It also requires the patient to have both
        /// ContactID and ChartID, and an open balance: ChargedAmount less PaidAmount less
        /// AdjustmentsTotalAmount above 0. Charged 100, paid 60 and adjustments 30 leave 10 and
        /// pass, while adjustments 40 leave 0 and fail. It has no date or insurance filters.
        /// </summary>
        private Func<BillingTransactionService, bool> _GetAllTransactionsByImportedPayment(
           int nPatientID,
           BillingImportedPaymentFinderFilterDTO nFilter)
        {
            // The ContactId, ChartId and Ssn filters compare for equality, unlike the substring
            // text filters, and each applies only when it is not null. The OutPatient clause does
            // not look at the row. A null or true value lets every row through, while false makes
            // the predicate reject every row, so an imported-payment search with OutPatient set to
            // false returns nothing.
            return
                s => s.BillingTransaction.FKPatientID == nPatientID
                     && s.BillingTransaction.Patient.ContactID != null
                     && s.BillingTransaction.Patient.ChartID != null
                     && s.BillingTransaction.FKMovementTypeID == (int)MovementType.Charge
                     && s.BillingTransaction.FKBillingTransactionStatusID != (int)BillingTransactionStatus.Cancelled
                     && ((s.BillingTransaction.BillingPaymentHasInsurance.Any(a => a.BillingPayment.FKPaymentType != PaymentType.GeneralImportUnApplied &&
                                      a.BillingPayment.FKPaymentType != PaymentType.GeneralOverPaymentApplied && a.BillingPayment.Transaction.TransactionDate > a.BillingPayment.CreationDate ||
                                      a.BillingPayment.FKPaymentType == PaymentType.GeneralOverPaymentApplied && (a.BillingPayment.Transaction.TransactionDate < a.BillingPayment.CreationDate ||
                                      a.BillingPayment.Transaction.TransactionDate > a.BillingPayment.CreationDate) ||
                                      (a.BillingPayment.Transaction.TransactionType == BillingTransactionType.Payment && a.BillingPayment.FKPaymentType == PaymentType.GeneralImportApplied ||
                                       a.BillingPayment.FKPaymentType == PaymentType.GeneralImportNegativeApplied && a.BillingPayment.Transaction.TransactionDate > a.BillingPayment.CreationDate) ||
                                      a.BillingPayment.FKPaymentType == PaymentType.GeneralImportRefundApplied ||
                                      a.BillingPayment.FKPaymentType == PaymentType.GeneralOverPayment)) || !s.BillingTransaction.BillingPaymentHasInsurance.Any())
                     && s.BillingTransaction.ChargedAmount - s.BillingTransaction.PaidAmount - s.BillingTransaction.AdjustmentsTotalAmount > 0 
                     && s.AuthorizationTransactionCareDenieds.All(a => a.NoAuthTransactionAuthorization == null || a.NoAuthTransactionAuthorization != null && !a.NoAuthTransactionAuthorization.AuthorizationRequests.Any(r => r.AuthorizationStatus == AuthorizationStatus.Denied))
                     && (!nFilter.UseTransactionNumberFilter || s.BillingTransaction.Code.Contains(nFilter.TransactionNumberFilter))
                     && (!nFilter.UsePatientIDFilter || s.BillingTransaction.PatientCode.Contains(nFilter.PatientIDFilter))
                     && (!nFilter.UsePatientNameFilter || s.BillingTransaction.NameComplete.Contains(nFilter.PatientNameFilter))
                     && (!nFilter.UsePatientGovernmentIDFilter || s.BillingTransaction.ExternalPatientNumber.Contains(nFilter.PatientGovernmentIDFilter))
                     && (nFilter.ContactId == null || s.BillingTransaction.Patient.ContactID == nFilter.ContactId)
                     && (nFilter.ChartId == null || s.BillingTransaction.Patient.ChartID == nFilter.ChartId)
                     && (nFilter.Ssn == null || s.BillingTransaction.Patient.SocialSecurityNumber == nFilter.Ssn)
                     && (nFilter.OutPatient == null || nFilter.OutPatient == true)
                     && (nFilter.RenderingProviderID == null || s.EncounterOutpatient.EncounterOutpatientProcedures.Any(f => f.PrimaryPhysicianBillingProcedureGrouperID == nFilter.RenderingProviderID))
                     && (nFilter.ReferringProviderID == null || s.BillingPhysicianHost2.ReferringPhysicianAssign.FKPhysicianID == nFilter.ReferringProviderID)
                     && (nFilter.ReferringProviderRoleID == null || s.BillingPhysicianHost2.ReferringPhysicianAssign.FKPhysicianRoleID == nFilter.ReferringProviderRoleID);
        }

        #endregion
        #endregion
        /// <summary>
        /// Intermediate row for the overpayment queries, built per transaction before grouping and
        /// mapped into PaymentInsuranceChargesDTO afterwards.
        /// </summary>
        private class ChargeOverPayment
        {
            /// <summary>
            /// Every query that builds this class sets this to the CPT billing method type.
            /// </summary>
            public int FKBillingMethodTypeId { get; set; }

            /// <summary>
            /// Holds the transaction's own id when its billing method is CPT and the billing method
            /// id otherwise; it is part of the grouping key.
            /// </summary>
            public int FKBillingMethodID { get; set; }

            /// <summary>
            /// Key of the billing transaction, copied to FKBillingTransactionID of the resulting
            /// DTO.
            /// </summary>
            public int FKBillingTransactionID { get; set; }

            /// <summary>
            /// Despite its name, this holds ChargedAmount less adjustments less counted payments,
            /// so a negative value is the overpaid amount: charged 100, adjustments 10 and paid 120
            /// give -30.
            /// </summary>
            public decimal TotalPayments { get; set; }
        }
    }
}
