/*
 * Moves a duplicate patient's records onto an original patient record, then lets the duplicate be
 * deleted. TrasferData first rewrites the PatientId column on billing entities, then on clinical
 * and order entities, through ExecuteUpdateQuery calls that are each given the duplicate id and
 * then the origin id. It then edits the many-to-many Patients collections of diagnoses, call
 * rules, documents, cases, medications and autovalidation rules, and saves those edits with a
 * single BulkCommit. DeletePatient is a separate call that removes one patient and commits. The
 * Count methods read active orders, requisitions, standing orders and call rules for one patient.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing.Utils;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.Patients.PatientTransfer
{
    using PatientBill = MIVITIX.Core.Domain.Data.Entities.Billing.Utils.PatientBill;
    /// <summary>
    /// Data access for the Patient entity, built on the generic DAO base, whose _context unit of
    /// work all members share.
    /// </summary>
    public class DAOPatientTransfer : DAO<Patient>,
                                      IDAOPatientTransfer
    {
        /// <summary>
        /// Uses an existing unit of work, so this object's commits act on entities tracked by that
        /// shared context.
        /// </summary>
        public DAOPatientTransfer(EfUnitOfWork context)
            : base(context)
        {
        }

        /// <summary>
        /// Builds its own context from a connection string and SQL configuration, so nothing is
        /// shared with other DAOs.
        /// </summary>
        public DAOPatientTransfer(string connectionString,
                                  SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Counts only rows the repository returns as active, matched on the order's PatientId
        /// column.
        /// </summary>
        public int CountPatientOrders(int patientId)
        {
            return _context.GetRepository<Order>().GetActives().Count(t => t.PatientId == patientId);
        }
        public int CountPatientRequsitions(int patientId)
        {
            return _context.GetRepository<Requisition>().GetActives().Count(t => t.PatientId == patientId);
        }
        public int CountPatientStandingOrders(int patientId)
        {
            return _context.GetRepository<StandingOrder>().GetActives().Count(t => t.PatientId == patientId);
        }

        /// <summary>
        /// Call rules link to patients through a Patients collection rather than a PatientId
        /// column, so a rule counts once if any linked patient has this id.
        /// </summary>
        public int CountCallRules(int patientId)
        {
            return _context.GetRepository<CallRule>().GetActives()
                .Count(t => t.Patients.Select(x => x.Id).Contains(patientId));
        }
        /// <summary>
        /// Each call passes the duplicate id, PatientId as both the matched and the updated member,
        /// and the origin id. The type arguments follow each entity's PatientId type, so nullable
        /// columns use int? and required ones use int.
        /// </summary>
        private void TransferBillingINfo(int originPatientId,
                                         int duplicatePatientID)
        {
            //BillingInformations
            _context.ExecuteUpdateQuery<BillingInformation, int, int>(duplicatePatientID,
                                                                      t => t.PatientId,
                                                                      t => t.PatientId,
                                                                      originPatientId);
            _context.ExecuteUpdateQuery<PatientPerDiem, int, int>(duplicatePatientID,
                                                                  t => t.PatientId,
                                                                  t => t.PatientId,
                                                                  originPatientId);

            //TransactionManager
            _context.ExecuteUpdateQuery<TransactionManager, int?, int?>(duplicatePatientID,
                                                                        t => t.PatientId,
                                                                        t => t.PatientId,
                                                                        originPatientId);
            // Archive Transaction is written out in full so it resolves to the Archive namespace
            // entity.
            _context.ExecuteUpdateQuery<Data.Entities.Archive.Transaction, int?, int?>(duplicatePatientID,
                                                                                       t => t.PatientId,
                                                                                       t => t.PatientId,
                                                                                       originPatientId);
            _context.ExecuteUpdateQuery<PatientBill, int, int>(duplicatePatientID,
                                                               t => t.PatientId,
                                                               t => t.PatientId,
                                                               originPatientId); 

            _context.ExecuteUpdateQuery<PricingRule, int?, int?>(duplicatePatientID,
                                                                 t => t.PatientId,
                                                                 t => t.PatientId,
                                                                 originPatientId);
            _context.ExecuteUpdateQuery<OnlinePayment, int?, int?>(duplicatePatientID,
                                                                   t => t.PatientId,
                                                                   t => t.PatientId,
                                                                   originPatientId);
            _context.ExecuteUpdateQuery<TestBillingRule, int?, int?>(duplicatePatientID,
                                                                     t => t.PatientId,
                                                                     t => t.PatientId,
                                                                     originPatientId);
        }

        /// <summary>
        /// Has two phases: column updates for entities that hold a single PatientId, then in-memory
        /// edits of Patients collections for entities that link to many patients. Only the
        /// collection edits depend on the BulkCommit at the end.
        /// </summary>
        private void TransferCurrentData(int originPatientId,
                                         int duplicatePatientID)
        {
            // Loaded once, so the same tracked Patient instance is the one added to every
            // collection below.
            var patientOriginal = GetById(originPatientId);

            //Diagnosis
            var diagnoses = _context.GetRepository<Diagnosis>().GetActives()
                .Where(t => t.Patients.Any(p => p.Id == duplicatePatientID));

            foreach (var diag in diagnoses)
            {
                // The query only returns diagnoses that contain the duplicate, so a match exists.
                // SingleOrDefault throws if the collection holds the duplicate id more than once.
                var patientDuplicated = diag.Patients.SingleOrDefault(t => t.Id == duplicatePatientID);
                diag.Patients.Remove(patientDuplicated);

                // Adds the original only when it isn't linked already, so it never appears twice.
                // For example, links {5, 9} with duplicate 9 and origin 5 become {5}, while {9,
                // 12} become {12, 5}.
                if (diag.Patients.All(t => t.Id != originPatientId))
                {
                    diag.Patients.Add(patientOriginal);
                }
            }

            // Orders, requisitions and standing orders are the sets counted by the Count methods
            // above, so those counts for the duplicate should fall to zero after this step.
            _context.ExecuteUpdateQuery<Order, int, int>(duplicatePatientID,
                                                         t => t.PatientId,
                                                         t => t.PatientId,
                                                         originPatientId);

            _context.ExecuteUpdateQuery<Requisition, int, int>(duplicatePatientID,
                                                               t => t.PatientId,
                                                               t => t.PatientId,
                                                               originPatientId);

            _context.ExecuteUpdateQuery<StandingOrder, int, int>(duplicatePatientID,
                                                                 t => t.PatientId,
                                                                 t => t.PatientId,
                                                                 originPatientId);

            // Reflexive orders and cancellation rules have a nullable PatientId, hence the int?
            // type arguments.
            _context.ExecuteUpdateQuery<ReflexiveOrder, int?, int?>(duplicatePatientID,
                                                                    t => t.PatientId,
                                                                    t => t.PatientId,
                                                                    originPatientId);

            _context.ExecuteUpdateQuery<CancellationRule, int?, int?>(duplicatePatientID,
                                                                      t => t.PatientId,
                                                                      t => t.PatientId,
                                                                      originPatientId);

            // Comments, responsible-party contacts and attorneys, and the action log all move to
            // the origin id in the same way.
            _context.ExecuteUpdateQuery<PatientInternalComment, int, int>(duplicatePatientID,
                                                                          t => t.PatientId,
                                                                          t => t.PatientId,
                                                                          originPatientId);
            _context.ExecuteUpdateQuery<ResponsiblePartyContacts, int, int>(duplicatePatientID,
                                                                            t => t.PatientId,
                                                                            t => t.PatientId,
                                                                            originPatientId);
            _context.ExecuteUpdateQuery<ResponsiblePartyAttorney, int, int>(duplicatePatientID,
                                                                            t => t.PatientId,
                                                                            t => t.PatientId,
                                                                            originPatientId);
            _context.ExecuteUpdateQuery<PatientActionLog, int, int>(duplicatePatientID,
                                                                    t => t.PatientId,
                                                                    t => t.PatientId,
                                                                    originPatientId);

            // Materialized with ToList before the loop, so changing each rule's Patients
            // collection does not modify the sequence being enumerated.
            var callRules = _context.GetRepository<CallRule>().GetActives()
                .Where(t => t.Patients.Select(x => x.Id).Contains(duplicatePatientID)).ToList();

            foreach (var callRule in callRules)
            {
                // Each rule is linked to the duplicate by the filter above, so exactly one entry
                // is expected. The duplicate is removed before the original is added.
                var patientDuplicated = callRule.Patients.SingleOrDefault(t => t.Id == duplicatePatientID);
                callRule.Patients.Remove(patientDuplicated);

                // Compared by Id, not by reference, so an already linked original is detected even
                // if it is loaded as a different object.
                if (callRule.Patients.All(t => t.Id != patientOriginal.Id))
                {
                    callRule.Patients.Add(patientOriginal);
                }
            }

            // Documents, cases, medications and autovalidation rules below use the same pattern:
            // take the active entities that link the duplicate, remove that link, and add the
            // original if it is missing.
            var documents = _context.GetRepository<Document>().GetActives()
                .Where(t => t.Patients.Any(p => p.Id == duplicatePatientID)).ToList();

            foreach (var doc in documents)
            {
                var patientDuplicated = doc.Patients.SingleOrDefault(t => t.Id == duplicatePatientID);
                doc.Patients.Remove(patientDuplicated);

                if (doc.Patients.All(t => t.Id != patientOriginal.Id))
                {
                    doc.Patients.Add(patientOriginal);
                }
            }

            // A case that linked both patients ends up with only the original. A case that linked
            // only the duplicate is moved to the original.
            var cases = _context.GetRepository<Case>().GetActives()
                .Where(t => t.Patients.Any(p => p.Id == duplicatePatientID)).ToList();

            foreach (var cas in cases)
            {
                var patientDuplicated = cas.Patients.SingleOrDefault(t => t.Id == duplicatePatientID);
                cas.Patients.Remove(patientDuplicated);

                if (cas.Patients.All(t => t.Id != patientOriginal.Id))
                {
                    cas.Patients.Add(patientOriginal);
                }
            }

            var medications = _context.GetRepository<Medication>().GetActives()
                .Where(t => t.Patients.Any(p => p.Id == duplicatePatientID)).ToList();

            foreach (var med in medications)
            {
                var patientDuplicated = med.Patients.SingleOrDefault(t => t.Id == duplicatePatientID);
                med.Patients.Remove(patientDuplicated);

                if (med.Patients.All(t => t.Id != patientOriginal.Id))
                {
                    med.Patients.Add(patientOriginal);
                }
            }


            // The filter is the same Any-by-Id test used for documents, cases and medications.
            var autoValidations = _context.GetRepository<AutovalidationRule>().GetActives()
                .Where(t => t.Patients.Any(p => p.Id == duplicatePatientID)).ToList();

            foreach (var aut in autoValidations)
            {
                var patientDuplicated = aut.Patients.SingleOrDefault(t => t.Id == duplicatePatientID);
                aut.Patients.Remove(patientDuplicated);

                if (aut.Patients.All(t => t.Id != patientOriginal.Id))
                {
                    aut.Patients.Add(patientOriginal);
                }
            }

            // Saves every collection edit made since the context began tracking. If this step is
            // skipped, the diagnosis, call rule, document, case, medication and autovalidation
            // links keep pointing at the duplicate.
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Billing data moves before current data. There is no commit here beyond the BulkCommit
        /// inside TransferCurrentData, and the duplicate patient row is left in place for
        /// DeletePatient.
        /// </summary>
        public void TrasferData(int originPatientId,
                                int duplicatePatientID)
        {
            TransferBillingINfo(originPatientId, duplicatePatientID);
            TransferCurrentData(originPatientId, duplicatePatientID);
        }

        /// <summary>
        /// Meant to run after TrasferData has moved the dependent rows and links off this patient.
        /// It loads the entity by id, marks it deleted and commits immediately.
        /// </summary>
        public void DeletePatient(int duplicatePatientID)
        {
            var ent = GetById(duplicatePatientID);
            _context.Delete(ent);
            // Commits straight away with Commit, unlike the transfer, which uses BulkCommit.
            _context.Commit(true);
        }
    }
}
