/*
 * Folds billing records from a duplicate patient record into an original patient record, and
 * counts a patient's active billing links. The Count methods each run one query for the patient
 * id. TransferData first merges billing information, committing each row as it moves. It then
 * moves rule patient sets, diagnosis links, transactions, BBillingRule rows, invoice patients,
 * credit totals and per diem data from the duplicate to the original. It ends with one bulk
 * commit.
 */
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.AccountCredits;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Patient
{
    public class DAOPatientBillingTransfer : DAO<Data.Entities.OrderEntry.Patients.Patient>, IDAOPatientBillingTransfer
    {
        public DAOPatientBillingTransfer(EfUnitOfWork context) : base(context)
        {
        }

        public DAOPatientBillingTransfer(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Counts each active price rule whose patient set contains the id once, however the
        /// patient is linked.
        /// </summary>
        public int CountPriceRule(int patientId)
        {
            return _context
                .GetRepository<BillingPriceRule>()
                .GetActives()
                .Count(t => t.Patients.Any(p => p.Id == patientId));
        }

        /// <summary>
        /// This count and CountInvoices split the patient's active transactions by type, so
        /// together they count each active transaction assigned to the patient exactly once.
        /// </summary>
        public int CountTransactions(int patientId)
        {
            return _context
                .GetRepository<BillingTransaction>()
                .GetActives()
                .Count(t => t.TransactionPatientId != null && t.TransactionPatientId == patientId && t.TransactionType != BillingTransactionType.Invoice);
        }

        public int CountInvoices(int patientId)
        {
            return _context
                .GetRepository<BillingTransaction>()
                .GetActives()
                .Count(t => t.TransactionPatientId != null && t.TransactionPatientId == patientId && t.TransactionType == BillingTransactionType.Invoice);
        }

        /// <summary>
        /// An active per diem invoice counts once if any of its data rows belongs to the patient,
        /// even when several rows do.
        /// </summary>
        public int CountInvoicePerDiems(int patientId)
        {
            return _context
                .GetRepository<BillingInvoicePerDiem>()
                .GetActives()
                 .Count(t=> t.BillingInvoicePerDiemData.Any(d=> d.PatientId == patientId));
        }


        #region [ Merge Insurance Id ]
        /// <summary>
        /// Moves the duplicate patient's billing information to the original patient, deleting entries the original patient already has
        /// </summary>
        private void MergePatientBillingInfo(int originPatientId, int duplicatePatientID)
        {

            // The list is materialized before the loop because rows are updated or deleted inside
            // it.
            foreach (var billing in _context.GetRepository<PatientBillingInformation>().GetAll(false).Where(t => t.PatientId == duplicatePatientID).ToList())
            {
                // A row is a duplicate only when bill type, payer and insurance id all match one
                // of the original's rows. For example, if both patients hold bill type 1, payer 5
                // and insurance "A", the duplicate's row is deleted; otherwise it is reassigned.
                var duplicatedBilling = _context.GetRepository<PatientBillingInformation>().GetAll(false).FirstOrDefault(t => t.PatientId == originPatientId && t.BillTypeId == billing.BillTypeId && t.PayerId == billing.PayerId && t.InsuranceId == billing.InsuranceId);
                if (duplicatedBilling == null)
                {
                    billing.PatientId = originPatientId;
                    _context.Update(billing);
                    // Committing per row makes a moved row visible to later lookups. If the
                    // duplicate holds two identical rows, the first is moved and the second then
                    // matches it and is deleted.
                    _context.Commit(true);
                }
                else
                {
                    // The order and requisition links that reference the billing row are removed
                    // before the row itself.
                    _context.BulkDeleteMultiple(_context.GetRepository<M2MOrderBillingInformation>().GetAll(false).Where(x => x.BillingId == billing.Id));
                    _context.BulkDeleteMultiple(_context.GetRepository<M2MRequisitionBillingInformation>().GetAll(false).Where(x => x.BillingId == billing.Id));
                    _context.BulkDeleteMultiple(_context.GetRepository<PatientBillingInformation>().GetAll(false).Where(x => x.Id == billing.Id));

                }
            }
        }
        #endregion

        public void TransferData(int originPatientId, int duplicatePatientID)
        {
            var repo = _context.GetRepository<Data.Entities.OrderEntry.Patients.Patient>();
            #region [1. Copies duplicated patient's data to original patient.]
            // These tracked entities are the objects that are removed from and added to the rule
            // patient collections below.
            var patientOriginal = repo.GetById(originPatientId);
            var patientDuplicate = repo.GetById(duplicatePatientID);

            #region [ Process Insurance Id ]
            MergePatientBillingInfo(originPatientId, duplicatePatientID);
            #endregion

            // The duplicate is removed from each rule, and the original is added only if absent. A
            // rule listing both patients ends with the original once.
            foreach (var priceRule in _context.GetRepository<BillingPriceRule>().GetActives().Where(t => t.Patients.Any(p => p.Id == duplicatePatientID)).ToList())
            {
                priceRule.Patients.Remove(patientDuplicate);
                if (priceRule.Patients.All(t => t.Id != originPatientId))
                {
                    priceRule.Patients.Add(patientOriginal);
                }
            }


            #region [ Transfer Diagnosis ]
            // orgDiagnosis holds the duplicate's diagnosis ids, and newDiagnosis holds the
            // original's.
            var orgDiagnosis = _context.GetRepository<M2MBillingDiagnosisPatient>()
                .GetAll(true)
                .Where(x=> x.PatientId == patientDuplicate.Id)
                .Select(x=> x.DiagnosisId)
                .ToList();

            var newDiagnosis =  _context.GetRepository<M2MBillingDiagnosisPatient>()
              .GetAll(true)
              .Where(x => x.PatientId == patientOriginal.Id)
              .Select(x => x.DiagnosisId)
              .ToList();

            // All of the duplicate's links are deleted. Only ids the original lacks are
            // re-created: duplicate {3,7} and original {7} inserts only 3. Except also drops
            // repeated ids.
            _context.Delete<M2MBillingDiagnosisPatient>(x => x.PatientId == patientDuplicate.Id);


            foreach (var duplicateDiagnosisNotExistInOriginalIds in orgDiagnosis.Except(newDiagnosis))
            {
                _context.Insert(new M2MBillingDiagnosisPatient()
                {
                    DiagnosisId = duplicateDiagnosisNotExistInOriginalIds,
                    PatientId = patientOriginal.Id,
                    Active = true
                });
            }
            #endregion

            // Modifier rules get the same remove-then-add-if-absent handling as price rules.
            foreach (var modifierRule in _context.GetRepository<BillingModifierRule>().GetActives().Where(t => t.Patients.Any(p => p.Id == duplicatePatientID)).ToList())
            {
                modifierRule.Patients.Remove(patientDuplicate);
                if (modifierRule.Patients.All(t => t.Id != originPatientId))
                {
                    modifierRule.Patients.Add(patientOriginal);
                }
            }

            // Panel rules are handled the same way, so no rule ends up listing the original twice.
            foreach (var panelRule in _context.GetRepository<PanelBillingRule>().GetActives().Where(t => t.Patients.Any(p => p.Id == duplicatePatientID)).ToList())
            {
                panelRule.Patients.Remove(patientDuplicate);
                if (panelRule.Patients.All(t => t.Id != originPatientId))
                {
                    panelRule.Patients.Add(patientOriginal);
                }
            }

            #region [ Account Transactions ]

            // The duplicate id and the original id are passed to ExecuteUpdateQuery so that
            // TransactionPatientId moves between them without loading the transactions.
            _context.ExecuteUpdateQuery<BillingTransaction, int?, int?>(duplicatePatientID, t => t.TransactionPatientId, t => t.TransactionPatientId, originPatientId);

            #endregion

            #region [ BB Billing Info ]
            _context.ExecuteUpdateQuery<Data.Entities.Billing.Rules.BillingRules.BBillingRule, int?, int?>(duplicatePatientID, t => t.PatientId, t => t.PatientId, originPatientId);
            #endregion

            #region [ Invoice Billing Info ]

            // Only the tracked entities change here; they are saved by the BulkCommit at the end.
            foreach (var invoicePatient in _context.GetRepository<BillingInvoicePatient>().GetActives().Where(t => t.PatientId == duplicatePatientID).ToList())
            {
                invoicePatient.PatientId = originPatientId;
            }

            #endregion

            #region [ AccountCredit Information ]
            // The type arguments are int, not int?, because this PatientId is compared and set as
            // a non-nullable value.
            _context.ExecuteUpdateQuery<BillingCreditTotalPatient, int, int>(duplicatePatientID, t => t.PatientId, t => t.PatientId, originPatientId);
            #endregion

            #region [ Invoice Per Diem ]

            // Per diem rows are moved individually, so CountInvoicePerDiems for the original then
            // includes invoices that had rows for the duplicate.
            foreach (var invoicePatient in _context.GetRepository<BillingInvoicePerDiemData>().GetActives().Where(t => t.PatientId == duplicatePatientID).ToList())
            {
                invoicePatient.PatientId = originPatientId;
            }
            #endregion
            #endregion

            // This single commit saves the rule set, diagnosis, invoice patient and per diem
            // changes above. Billing information rows were already committed inside
            // MergePatientBillingInfo.
            _context.BulkCommit(true);
        }


    }
}
