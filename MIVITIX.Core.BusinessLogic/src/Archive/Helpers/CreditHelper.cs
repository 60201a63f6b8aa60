/*
 * Provides IUnitOfWork extension methods that total a patient's or a client's credit balances,
 * credit refunds and refunded payments, and that return queries over credits still holding a
 * positive balance. Every method starts from a repository's GetAll(noTracking: false) and filters
 * by the owner id, and for credits also by CreditType. It then either sums one decimal column or
 * orders the rows by Date. Patient and client methods mirror each other and differ only in
 * filtering on PatientId or ClientId. The methods share no state and need no call order: sums run
 * when called, while the returned queries run only when enumerated.
 */
using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    /// <summary>
    /// Obsolete without the error flag, so call sites still compile, with a warning.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public static class CreditHelper
    {
        /// <summary>
        /// Sums Available over both payable credit types, so the result equals
        /// GetPatientRefundableCredit plus GetPatientNonRefundableCredit for the same patient; for
        /// example, rows of 30 (CreditToBePaid) and 20 (CreditToBePaidNonRefundable) give 50.
        /// </summary>
        public static decimal GetPatientAvailableCredit(this IUnitOfWork context, Int32 patientId)
        {
            // Summing as decimal? lets a query with no matching rows come back as null, which ??
            // turns into 0; in LINQ to Entities a non-nullable Sum over no rows fails when the
            // null result is materialized.
            return context.GetRepository<Credit>().GetAll(noTracking: false)
                                                  .Where(t => t.PatientId == patientId && (t.Type == CreditType.CreditToBePaid || t.Type == CreditType.CreditToBePaidNonRefundable))
                                                  .Sum(t => (decimal?)t.Available) ?? 0m;
        }

        /// <summary>
        /// Totals the Available column of rows typed Used, so a patient with no such rows gets 0.
        /// </summary>
        public static decimal GetPatientUsedCredit(this IUnitOfWork context, Int32 patientId)
        {
            return context.GetRepository<Credit>().GetAll(noTracking: false)
                                                  .Where(t => t.PatientId == patientId && t.Type == CreditType.Used)
                                                  .Sum(t => (decimal?)t.Available) ?? 0m;
        }

        /// <summary>
        /// Covers only CreditToBePaid rows, so non-refundable credit is left out of this total.
        /// </summary>
        public static decimal GetPatientRefundableCredit(this IUnitOfWork context, Int32 patientId)
        {
            return context.GetRepository<Credit>().GetAll(noTracking: false)
                                                  .Where(t => t.PatientId == patientId &&  t.Type == CreditType.CreditToBePaid)
                                                  .Sum(t => (decimal?)t.Available) ?? 0.00M;
        }

        /// <summary>
        /// Counterpart of the refundable total, counting only CreditToBePaidNonRefundable rows.
        /// </summary>
        public static decimal GetPatientNonRefundableCredit(this IUnitOfWork context, Int32 patientId)
        {
            return context.GetRepository<Credit>().GetAll(noTracking: false)
                                                  .Where(t => t.PatientId == patientId && t.Type == CreditType.CreditToBePaidNonRefundable)
                                                  .Sum(t => (decimal?)t.Available) ?? 0.00M;
        }
        
        /// <summary>
        /// Reads Refund rows rather than Credit rows and sums CreditRefunded only where RefundType
        /// is Credit, so other refund kinds are excluded.
        /// </summary>
        public static decimal GetPatientRefundedCredits(this IUnitOfWork context, Int32 patientId)
        {
            return context.GetRepository<Refund>().GetAll(noTracking: false)
                                                  .Where(t => t.PatientId == patientId && t.RefundType == RefundType.Credit)
                                                  .Sum(t => (decimal?)t.CreditRefunded) ?? 0.00M;
        }

        /// <summary>
        /// Sums RefundValue over all of the patient's TransactionManager rows, with no filter on
        /// type.
        /// </summary>
        public static decimal GetPatientRefundedPayments(this IUnitOfWork context, Int32 patientId)
        {
            return context.GetRepository<TransactionManager>().GetAll(noTracking: false)
                                                  .Where(t => t.PatientId == patientId)
                                                  .Sum(t => (decimal?)t.RefundValue) ?? 0.00M;
        }

        /// <summary>
        /// Returns a query rather than a list: it runs when enumerated and yields refundable
        /// credits whose Available is above 0, oldest Date first, so credits drawn down to exactly
        /// 0 are skipped.
        /// </summary>
        public static IQueryable<Credit> GetPatientRefundableCredits(this IUnitOfWork context, Int32 patientId)
        {
            return context.GetRepository<Credit>().GetAll(noTracking: false)
                                                  .Where(t => t.PatientId == patientId &&
                                                              t.Available > 0M &&
                                                              t.Type == CreditType.CreditToBePaid)
                                                  .OrderBy(t => t.Date);
        }

        /// <summary>
        /// Same shape as the refundable query, but restricted to CreditToBePaidNonRefundable rows
        /// with a positive balance, oldest first.
        /// </summary>
        public static IQueryable<Credit> GetPatientNonRefundableCredits(this IUnitOfWork context, Int32 patientId)
        {
            return context.GetRepository<Credit>().GetAll(noTracking: false)
                                                  .Where(t => t.PatientId == patientId &&
                                                              t.Available > 0M &&
                                                              t.Type == CreditType.CreditToBePaidNonRefundable)
                                                  .OrderBy(t => t.Date);
        }

        /// <summary>
        /// Client counterpart of GetPatientAvailableCredit; it matches on ClientId only, so a
        /// credit row counts here whatever its PatientId holds.
        /// </summary>
        public static decimal GetClientAvailableCredit(this IUnitOfWork context, Int32 clientId)
        {
            return context.GetRepository<Credit>().GetAll(noTracking: false)
                                                  .Where(t => t.ClientId == clientId && (t.Type == CreditType.CreditToBePaid || t.Type == CreditType.CreditToBePaidNonRefundable))
                                                  .Sum(t => (decimal?)t.Available) ?? 0m;
        }

        /// <summary>
        /// Sums Available over the client's Used rows, giving 0 when there are none.
        /// </summary>
        public static decimal GetClientUsedCredit(this IUnitOfWork context, Int32 clientId)
        {
            return context.GetRepository<Credit>().GetAll(noTracking: false)
                                                  .Where(t => t.ClientId == clientId && t.Type == CreditType.Used)
                                                  .Sum(t => (decimal?)t.Available) ?? 0m;
        }

        /// <summary>
        /// Counts only the client's CreditToBePaid rows.
        /// </summary>
        public static decimal GetClientRefundableCredit(this IUnitOfWork context, Int32 clientId)
        {
            return context.GetRepository<Credit>().GetAll(noTracking: false)
                                                  .Where(t => t.ClientId == clientId &&  t.Type == CreditType.CreditToBePaid)
                                                  .Sum(t => (decimal?)t.Available) ?? 0.00M;
        }
        /// <summary>
        /// Counts only the client's CreditToBePaidNonRefundable rows.
        /// </summary>
        public static decimal GetClientNonRefundableCredit(this IUnitOfWork context, Int32 clientId)
        {
            return context.GetRepository<Credit>().GetAll(noTracking: false)
                                                  .Where(t => t.ClientId == clientId && t.Type == CreditType.CreditToBePaidNonRefundable)
                                                  .Sum(t => (decimal?)t.Available) ?? 0.00M;
        }

        /// <summary>
        /// Totals CreditRefunded from the client's Refund rows whose RefundType is Credit.
        /// </summary>
        public static decimal GetClientRefundedCredits(this IUnitOfWork context, Int32 clientId)
        {
            return context.GetRepository<Refund>().GetAll(noTracking: false)
                                                  .Where(t => t.ClientId == clientId && t.RefundType == RefundType.Credit)
                                                  .Sum(t => (decimal?)t.CreditRefunded) ?? 0.00M;
        }

        /// <summary>
        /// Sums RefundValue across every TransactionManager row of the client, with no type filter.
        /// </summary>
        public static decimal GetClientRefundedPayments(this IUnitOfWork context, Int32 clientId)
        {
            return context.GetRepository<TransactionManager>().GetAll(noTracking: false)
                                                  .Where(t => t.ClientId == clientId)
                                                  .Sum(t => (decimal?)t.RefundValue) ?? 0.00M;
        }
        
        /// <summary>
        /// Deferred query of the client's refundable credits with a balance above 0, oldest first.
        /// </summary>
        public static IQueryable<Credit> GetClientRefundableCredits(this IUnitOfWork context, Int32 clientId)
        {
            return context.GetRepository<Credit>().GetAll(noTracking: false)
                                                  .Where(t => t.ClientId == clientId &&
                                                              t.Available > 0M && 
                                                              t.Type == CreditType.CreditToBePaid)
                                                  .OrderBy(t => t.Date);
        }

        /// <summary>
        /// Deferred query of the client's non-refundable credits with a balance above 0, ordered by
        /// Date ascending.
        /// </summary>
        public static IQueryable<Credit> GetClientNonRefundableCredits(this IUnitOfWork context, Int32 clientId)
        {
            return context.GetRepository<Credit>().GetAll(noTracking: false)
                                                  .Where(t => t.ClientId == clientId &&
                                                              t.Available > 0M && 
                                                              t.Type == CreditType.CreditToBePaidNonRefundable)
                                                  .OrderBy(t => t.Date);
        }
    }
}
