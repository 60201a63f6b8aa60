/*
 * Reconciles a requisition's test rows, specimen rows and internal comments with the DTO lists
 * sent by the client, and marks a requisition's labels as printed. Test rows are matched by
 * TestId, specimen rows by SpecimenTypeId, and comments count as new only when their Id is 0.
 * Every method reaches its repositories through the shared _context. The private helpers only
 * stage inserts, updates and deletes on those repositories and on the entity's collections;
 * SetPrintedLabel is the only method here that commits. Document links on test rows are rebuilt
 * from the Document repository using the ids listed in each DTO.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Projections.OrderEntry;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Requisitions
{
    public partial class DAORequisition : DAO<Requisition>, IDAORequisition
    {
        /// <summary>
        /// Updates the requisition's existing test rows in place and never adds or removes any.
        /// Every DTO's TestId must already have a stored row for this requisition.
        /// </summary>
        private void UpdateTestsFromInsert(Requisition entity, IList<RequisitionTestDTO> listM2M)
        {
            IRepository<RequisitionTest> rtrepo = _context.GetRepository<RequisitionTest>();
            var docrepo = _context.GetRepository<Document>();
            var docs = docrepo.GetAll();

            if (entity.Tests == null)
                entity.Tests = new List<RequisitionTest>();

            if (listM2M == null)
                listM2M = new List<RequisitionTestDTO>();

            // Reads the stored rows from the repository by RequisitionId, not from entity.Tests,
            // so the match below only sees rows that already exist in storage.
            List<RequisitionTest> existingM2M = rtrepo.GetAll().Where(x => x.RequisitionId == entity.Id).ToList();

            if (listM2M != null)
            {
                foreach (RequisitionTestDTO m2m in listM2M)
                {
                    // First() throws InvalidOperationException when a DTO names a TestId that has
                    // no stored row.
                    RequisitionTest rt = existingM2M.Where(x => x.TestId == m2m.TestId).First();

                    {
                        // The DTO status is a default that the cancel flags can override. The
                        // check against rt.Cancelled must run before rt.Cancelled is overwritten
                        // below, because it reads the row's previous state. A row that was
                        // cancelled and now arrives uncancelled goes back to Ordered, whatever
                        // status the DTO carries.
                        rt.Status = m2m.Status;
                        if (m2m.Cancelled)
                        {
                            rt.Status = TestStatus.Cancelled;
                        }
                        else
                        {
                            if (!m2m.Cancelled && rt.Cancelled)
                            {
                                rt.Status = TestStatus.Ordered;
                            }
                        }
                        rt.CanceledComments = m2m.CanceledComments;
                        rt.Cancelled = m2m.Cancelled;
                        rt.CancelledDate = m2m.CancelledDate;
                        rt.ConfirmatoryMedicationOwnerId = m2m.ConfirmatoryMedicationOwnerId;
                        rt.EnteredManually = m2m.EnteredManually;
                        rt.Level = m2m.Level;
                        rt.ParentTestId = m2m.ParentTestId;
                        rt.PhysicianId = m2m.PhysicianId;
                        rt.ReferenceLabBillingType = m2m.ReferenceLabBillingType;

                        // Documents are replaced only when the loaded row already has a non-null
                        // collection. It is cleared first, so a DTO with a null or empty Documents
                        // list leaves the test with no documents.
                        if (rt.Documents != null)
                        {
                            rt.Documents = null;
                            if (m2m.Documents != null)
                            {
                                if (m2m.Documents.Count > 0)
                                {
                                    List<Document> ldocs = docs.Where(x => m2m.Documents.Contains(x.Id)).ToList();
                                    rt.Documents = ldocs;
                                }
                            }
                        }
                    }
                    rtrepo.Update(rt);
                }
            }
        }

        /// <summary>
        /// Makes the stored test rows match listM2M exactly, keyed by TestId. Stored rows that the
        /// list does not name are deleted, unknown TestIds are inserted, and matches are updated
        /// with the same status and field rules as UpdateTestsFromInsert. A null list counts as
        /// empty, so it deletes every test row of the requisition.
        /// </summary>
        private void UpdateTests(Requisition entity, IList<RequisitionTestDTO> listM2M)
        {

            IRepository<RequisitionTest> rtrepo = _context.GetRepository<RequisitionTest>();
            var docrepo = _context.GetRepository<Document>();
            var docs = docrepo.GetAll();

            if (entity.Tests == null)
                entity.Tests = new List<RequisitionTest>();

            if (listM2M == null)
                listM2M = new List<RequisitionTestDTO>();

            List<RequisitionTest> existingM2M = rtrepo.GetAll().Where(x => x.RequisitionId == entity.Id).ToList();

            // Three-way split by TestId. For example, stored tests {1, 2} and DTOs {2, 3} give
            // toDelete = {1}, toInsert = {3} and toUpdate = {2}. If a TestId appears twice in the
            // DTOs, both copies land in the same bucket.
            List<RequisitionTest> toDelete = existingM2M.Where(x => !listM2M.Select(y => y.TestId).Contains(x.TestId)).ToList();
            List<RequisitionTestDTO> toInsert = listM2M.Where(x => !existingM2M.Select(y => y.TestId).Contains(x.TestId)).ToList();
            List<RequisitionTestDTO> toUpdate = listM2M.Where(x => existingM2M.Select(y => y.TestId).Contains(x.TestId)).ToList();

            foreach (RequisitionTest rtd in toDelete)
            {
                rtrepo.Delete(rtd);
            }

            foreach (RequisitionTestDTO m2m in toInsert)
            {
                // Each new row is added to the entity's collection and also inserted through the
                // repository, so both the object graph and the repository know about it.
                RequisitionTest l = BuildFullRequisitionTest(m2m, false);
                entity.Tests.Add(l);
                rtrepo.Insert(l);
            }

            if (listM2M != null)
            {
                foreach (RequisitionTestDTO m2m in toUpdate)
                {

                    // Every DTO in toUpdate was chosen because a stored row has its TestId, so
                    // this lookup finds a row. Duplicate DTOs for one TestId update the same row,
                    // and the last one wins.
                    RequisitionTest rt = existingM2M.Where(x => x.TestId == m2m.TestId).FirstOrDefault();
                    {
                        rt.Status = m2m.Status;
                        if (m2m.Cancelled)
                        {
                            rt.Status = TestStatus.Cancelled;
                        }
                        else
                        {
                            if (!m2m.Cancelled && rt.Cancelled)
                            {
                                rt.Status = TestStatus.Ordered;
                            }
                        }
                        rt.CanceledComments = m2m.CanceledComments;
                        rt.Cancelled = m2m.Cancelled;
                        rt.CancelledDate = m2m.CancelledDate;
                        rt.ConfirmatoryMedicationOwnerId = m2m.ConfirmatoryMedicationOwnerId;
                        rt.EnteredManually = m2m.EnteredManually;
                        rt.Level = m2m.Level;
                        rt.ParentTestId = m2m.ParentTestId;
                        rt.PhysicianId = m2m.PhysicianId;
                        rt.ReferenceLabBillingType = m2m.ReferenceLabBillingType;

                        if (rt.Documents != null)
                        {
                            rt.Documents = null;
                            if (m2m.Documents != null)
                            {
                                if (m2m.Documents.Count > 0)
                                {
                                    List<Document> ldocs = docs.Where(x => m2m.Documents.Contains(x.Id)).ToList();
                                    rt.Documents = ldocs;
                                }
                            }
                        }
                    }
                    rtrepo.Update(rt);
                }
            }
        }

        /// <summary>
        /// Applies the requisition DTO's TestsDto to entity.Tests, which must already be loaded.
        /// Unlike UpdateTests it deletes nothing, and it copies Status as given, without the
        /// cancel-to-status rules.
        /// </summary>
        private void UpdateTestJob(Requisition entity, RequisitionDTO requisitionDTO)
        {
            IRepository<Document> docrepo = _context.GetRepository<Document>();
            foreach (RequisitionTestDTO tdto in requisitionDTO.TestsDto)
            {
                // Level 0 DTOs update the test already on the entity. Any other level builds a new
                // row.
                if (tdto.Level == 0)
                {//update
                    // A Level 0 TestId that is not in entity.Tests gives null here, and the first
                    // assignment then throws NullReferenceException.
                    RequisitionTest rt = entity.Tests.FirstOrDefault(x => x.TestId == tdto.TestId);
                    {
                        rt.PhysicianId = tdto.PhysicianId;
                        // A ParentTestId of 0 is stored as null, so a top-level test has no parent
                        // reference. For example, 0 becomes null and 15 stays 15.
                        rt.ParentTestId = tdto.ParentTestId == 0 ? null : tdto.ParentTestId;
                        rt.Level = tdto.Level;
                        rt.ReferenceLabBillingType = tdto.ReferenceLabBillingType;
                        rt.CancelledDate = tdto.CancelledDate;
                        rt.EnteredManually = tdto.EnteredManually;
                        rt.Cancelled = tdto.Cancelled;
                        rt.CanceledComments = tdto.CanceledComments;
                        rt.Status = tdto.Status;
                        rt.ConfirmatoryMedicationOwnerId = tdto.ConfirmatoryMedicationOwnerId;
                        // A null Documents list keeps the row's current documents, while an empty
                        // list clears them. The document repository is queried again for each
                        // test.
                        if (tdto.Documents != null)
                        {
                            List<Document> lnpd = docrepo.GetAll().Where(d => tdto.Documents.Contains(d.Id)).ToList();
                            rt.Documents = lnpd;
                        }
                    }
                }
                else
                {//insert
                    // The new row is only added to entity.Tests, not inserted through a
                    // repository. It is saved only if the entity graph is persisted.
                    entity.Tests.Add(BuildFullRequisitionTest(tdto, true));
                }
            }
        }

        /// <summary>
        /// Same rules as the overload above, but it takes the DTO list directly instead of reading
        /// TestsDto from a requisition DTO.
        /// </summary>
        private void UpdateTestJob(Requisition entity, IList<RequisitionTestDTO> dtos)
        {
            IRepository<Document> docrepo = _context.GetRepository<Document>();
            foreach (RequisitionTestDTO tdto in dtos)
            {
                if (tdto.Level == 0)//es test Raiz
                {//update
                    RequisitionTest rt = entity.Tests.FirstOrDefault(x => x.TestId == tdto.TestId);
                    {
                        rt.PhysicianId = tdto.PhysicianId;
                        rt.ParentTestId = tdto.ParentTestId == 0 ? null : tdto.ParentTestId;
                        rt.Level = tdto.Level;
                        rt.ReferenceLabBillingType = tdto.ReferenceLabBillingType;
                        rt.CancelledDate = tdto.CancelledDate;
                        rt.EnteredManually = tdto.EnteredManually;
                        rt.Cancelled = tdto.Cancelled;
                        rt.CanceledComments = tdto.CanceledComments;
                        rt.Status = tdto.Status;
                        rt.ConfirmatoryMedicationOwnerId = tdto.ConfirmatoryMedicationOwnerId;
                        if (tdto.Documents != null)
                        {
                            List<Document> lnpd = docrepo.GetAll().Where(d => tdto.Documents.Contains(d.Id)).ToList();
                            rt.Documents = lnpd;
                        }
                    }
                }
                else
                {//insert
                    entity.Tests.Add(BuildFullRequisitionTest(tdto, true));
                }
            }
        }

        /// <summary>
        /// Adds one new specimen row per DTO without looking at rows already stored. Calling it
        /// twice with the same list therefore creates duplicates. A null list does nothing.
        /// </summary>
        private void UpdateSpecimenFromInsert(Requisition entity, IList<RequisitionSpecimenDTO> listSpecimens)
        {
            IRepository<RequisitionSpecimen> rtrepo = _context.GetRepository<RequisitionSpecimen>();
            if (listSpecimens == null)
                return;

            foreach (RequisitionSpecimenDTO m2m in listSpecimens)
            {
                RequisitionSpecimen a = new RequisitionSpecimen
                {
                    Ammount = m2m.Amount,
                    Automatic = m2m.Automatic,
                    RequisitionId = entity.Id,
                    SpecimenTypeId = m2m.SpecimenTypeId,
                };
                // entity.Specimens is not null-checked here, unlike entity.Tests in the test
                // methods, so it must already be initialised.
                entity.Specimens.Add(a);
                rtrepo.Insert(a);
            }
        }

        /// <summary>
        /// Makes the stored specimen rows match the list, keyed by SpecimenTypeId. For example,
        /// stored types {A, B} and DTOs {B, C} delete A, update B and insert C. Passing null leaves
        /// every stored row untouched.
        /// </summary>
        private void UpdateSpecimen(Requisition entity, IList<RequisitionSpecimenDTO> listSpecimens)
        {
            IRepository<RequisitionSpecimen> rtrepo = _context.GetRepository<RequisitionSpecimen>();
            List<RequisitionSpecimen> existingM2M = rtrepo.GetAll().Where(x => x.RequisitionId == entity.Id).ToList();
            // The delete loop reads listSpecimens before the null check below, so a null list
            // deletes nothing here.
            foreach (RequisitionSpecimen rtd in existingM2M.ToList().Where(x => listSpecimens != null && !listSpecimens.Select(y => y.SpecimenTypeId).Contains(x.SpecimenTypeId)))
            {
                rtrepo.Delete(rtd);
            }

            if (listSpecimens == null)
                return;

            foreach (RequisitionSpecimenDTO m2m in listSpecimens)
            {
                // existingM2M still contains the rows deleted above. They cannot match here,
                // because a row is deleted only when its SpecimenTypeId is absent from this list.
                RequisitionSpecimen rt = existingM2M.FirstOrDefault(x => x.SpecimenTypeId == m2m.SpecimenTypeId);
                if (rt == null)
                {
                    RequisitionSpecimen a = new RequisitionSpecimen
                    {
                        Ammount = m2m.Amount,
                        Automatic = m2m.Automatic,
                        RequisitionId = entity.Id,
                        SpecimenTypeId = m2m.SpecimenTypeId,
                    };
                    entity.Specimens.Add(a);
                    rtrepo.Insert(a);
                }
                else
                {
                    // Only the amount and the automatic flag can change on an existing row.
                    // RequisitionId and SpecimenTypeId are its identity.
                    rt.Ammount = m2m.Amount;
                    rt.Automatic = m2m.Automatic;
                    rtrepo.Update(rt);
                }
            }
        }

        /// <summary>
        /// Loads the requisition, sets its printed-labels flag and commits the context straight
        /// away. Any other pending changes on the same context are committed too. An id with no
        /// requisition makes rc null, and the assignment then throws.
        /// </summary>
        public void SetPrintedLabel(int id)
        {
            Requisition rc = GetById(id);
            rc.PrintedLabels = true;
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Appends the DTO's new internal comments to the entity. Existing comments are never
        /// edited or removed, and a null comment list leaves the entity unchanged.
        /// </summary>
        private void UpdateInternalComments(Requisition entity, RequisitionDTO dto)
        {
            if (dto.InternalCommentsDto != null)
            {
                // Id == 0 marks a comment that has not been stored yet. DTOs with a nonzero Id are
                // skipped, so sending the same saved comments back does not duplicate them.
                var ici = dto.InternalCommentsDto.Where(x => x.Id == 0);
                if (entity.InternalComments == null)
                {
                    entity.InternalComments = new List<RequisitionInternalComment>();
                }
                foreach (RequisitionInternalCommentDTO ii in ici)
                {
                    // RequisitionId is taken from the comment DTO, not from entity.Id. The comment
                    // is only added to the entity's collection, with no repository insert.
                    RequisitionInternalComment rqic = new RequisitionInternalComment
                    {
                        Date = ii.Date,
                        EmployeeId = ii.EmployeeId,
                        Origin = ii.Origin,
                        OtherUser = ii.OtherUser,
                        RequisitionId = ii.RequisitionId,
                        Text = ii.Text,
                    };
                    entity.InternalComments.Add(rqic);
                }
            }
        }
    }
}
