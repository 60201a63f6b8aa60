/*
 * Maintains the additional copies attached to requisitions, and the tests selected on each copy,
 * through the shared _context. SetAdditionalCopiesTab replaces one requisition's copy list by
 * matching copies on Id. AddAdditionalCopies merges the same copies into many requisitions by
 * matching on Email and Fax. SetAdditionalCopyTests re-derives every copy's tests from the
 * requisition's test list. These public methods stage deletes, inserts and updates, then save them
 * with a single BulkCommit(true) at the end. Two small queries read a requisition's job status and
 * project requisitions to RequisitionToOrderDTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using System.Linq.Expressions;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Services.Requisitions
{
    public partial class DAORequisition : DAO<Requisition>, IDAORequisition
    {

        #region Methods
        /// <summary>
        /// Treats dtos as the complete desired list of copies. Stored copies whose Id is absent
        /// from dtos are deleted, a DTO whose Id matches a stored copy updates it, and any other
        /// DTO creates a copy. Example: stored copies 4 and 7 with DTO Ids 7 and 0 gives 4 deleted,
        /// 7 updated and one new copy inserted.
        /// </summary>
        public void SetAdditionalCopiesTab(int id, IList<RequisitionAdditionalCopyDTO> dtos)
        {
            //Get Entity
            Requisition entity = GetById(id);
            IRepository<RequisitionAdditionalCopy> repAC = _context.GetRepository<RequisitionAdditionalCopy>();

            //Remove deleted AC
            List<int> dtoIds = dtos.Select(x => x.Id).Distinct().ToList();
            // Snapshot taken before any change, so matching below sees only copies that existed
            // before this call. Deleted copies stay in the list but cannot match, because their
            // Ids are not in dtos. Two DTOs with the same unmatched Id therefore each insert a
            // copy.
            List<RequisitionAdditionalCopy> lstAC = entity.AdditionalCopies.ToList();
            foreach (RequisitionAdditionalCopy ac in lstAC.Where(a => !dtoIds.Contains(a.Id)).ToList())
            {
                repAC.Delete(ac);
            }

            //Add new and Update AC
            foreach (RequisitionAdditionalCopyDTO m2m in dtos)
            {
                RequisitionAdditionalCopy r = lstAC.FirstOrDefault(a => a.Id == m2m.Id);
                if (r == null)
                {
                    // New copies are always Active and bound to this requisition.
                    RequisitionAdditionalCopy ac = new RequisitionAdditionalCopy
                    {
                        Attention = m2m.Attention,
                        Body = m2m.Body,
                        DestinationId = m2m.DestinationId,
                        Email = m2m.Email,
                        Fax = m2m.Fax,
                        Active = true,
                        RequisitionId = entity.Id,
                        SelectAutomaticallyAllTests = m2m.SelectAutomaticallyAllTests,
                        Status = m2m.Status
                    };

                    // DTO tests are copied as given, including their Active and IsSelected flags.
                    // If the DTO has no test list, ac.Tests is left untouched.
                    if (m2m.Tests != null)
                    {
                        ac.Tests = new List<TestSelected>();
                        foreach (var test in m2m.Tests)
                        {
                            ac.Tests.Add(new TestSelected(){ Active = test.Active, IsSelected = test.IsSelected, Level = test.Level, TestId = test.TestId});
                        }
                    }

                    entity.AdditionalCopies.Add(ac);
                    repAC.Insert(ac);
                }
                else
                {
                    // Active and RequisitionId are kept as stored on update.
                    r.Status = m2m.Status;
                    r.Attention = m2m.Attention;
                    r.Body = m2m.Body;
                    r.DestinationId = m2m.DestinationId;
                    r.Email = m2m.Email;
                    r.Fax = m2m.Fax;
                    r.SelectAutomaticallyAllTests = m2m.SelectAutomaticallyAllTests;

                    // Tests are synced only when both the copy's and the DTO's test lists are
                    // non-null. If sync runs and leaves no tests, the copy itself is deleted.
                    if (r.Tests != null && m2m.Tests != null)
                    {
                        UpdateAdditionalCopySelectedTests(r, m2m.Tests.ToList());
                    }

                    repAC.Update(r);
                }
            }
            // All deletes, inserts and updates staged above are committed together by this one
            // call.
            _context.BulkCommit(true);
        }


        /// <summary>
        /// Copies with SelectAutomaticallyAllTests receive every test in tests. Other copies keep
        /// only the tests they already have that still appear in tests. A kept test retains the
        /// copy's IsSelected flag, and a test the copy lacks defaults to true.
        /// </summary>
        public void SetAdditionalCopyTests(int id, List<RequisitionTestDTO> tests)
        {
            List<RequisitionAdditionalCopy> entities = _context.GetRepository<RequisitionAdditionalCopy>().GetAll(false).Where(x => x.RequisitionId == id).ToList();

            // Only TestId and Level come from the requisition tests; IsSelected is filled per copy
            // below.
            List<TestSelectedDTO> testDTOs = tests.Select(x => new TestSelectedDTO() { TestId = x.TestId, Level = x.Level }).ToList();
            foreach (var ac in entities)
            {
                // Example: tests 1, 2 and 3 against a copy holding 2 (IsSelected false) and 5. An
                // automatic copy gets 1 true, 2 false and 3 true, so the helper deletes 5 and
                // inserts 1 and 3. A non-automatic copy gets only 2 false and loses 5.
                var data = (ac.SelectAutomaticallyAllTests ? testDTOs : testDTOs.Where(x => ac.Tests.Select(t => t.TestId).Contains(x.TestId)).ToList())
                    .Select(x => new TestSelectedDTO() { TestId = x.TestId, Level = x.Level, IsSelected = ac.Tests.Where(t => t.TestId == x.TestId).Select(t => t.IsSelected).DefaultIfEmpty(true).First() }).ToList();
                UpdateAdditionalCopySelectedTests(ac, data);
            }
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Diffs the copy's tests against the given list by TestId, staging changes on _context
        /// without committing. Tests missing from the list are deleted. New ones are inserted with
        /// IsSelected and Active forced to true. Shared ones take the list's Level and IsSelected.
        /// Single and SingleOrDefault throw if a TestId appears twice in either list.
        /// </summary>
        private void UpdateAdditionalCopySelectedTests(RequisitionAdditionalCopy entity, List<TestSelectedDTO> tests)
        {
            var dtoIds = tests.Select(x => x.TestId).ToList();
            var toInsert = dtoIds.Except(entity.Tests.Select(x => x.TestId)).ToList();
            var toDelete = entity.Tests.Select(x => x.TestId).Except(dtoIds).ToList();
            var toUpdate = entity.Tests.Select(x => x.TestId).Intersect(dtoIds).ToList();

            foreach (var testId in toDelete)
            {
                TestSelected deleted = entity.Tests.SingleOrDefault(x => x.TestId == testId);
                entity.Tests.Remove(deleted);
                _context.Delete(deleted);
            }

            foreach (var item in tests.Where(x => toInsert.Contains(x.TestId)))
            {
                TestSelected entityItem = new TestSelected { TestId = item.TestId, Level = item.Level, IsSelected = true, Active = true };
                entity.Tests.Add(entityItem);
                _context.Insert(entityItem);
            }


            foreach (var testId in toUpdate)
            {
                TestSelected entityItem = entity.Tests.Single(x => x.TestId == testId);
                TestSelectedDTO dto = tests.Single(x => x.TestId == testId);
                entityItem.Level = dto.Level;
                entityItem.IsSelected = dto.IsSelected;
                _context.Update(entityItem);
            }

            //If no tests selected delete request
            if (!entity.Tests.Any())
            {
                // The check runs after the diff on the in-memory collection. A copy left with no
                // tests, such as a non-automatic copy whose tests all left the requisition, is
                // deleted itself.
                _context.Delete(entity);
            }
        }

        /// <summary>
        /// Unlike SetAdditionalCopiesTab, copies already on a requisition but absent from dtos are
        /// kept. Matching uses the Email and Fax pair instead of Id.
        /// </summary>
        public void AddAdditionalCopies(IEnumerable<int> requisitionIds, IList<RequisitionAdditionalCopyDTO> dtos)
        {
            IEnumerable<Requisition> entities = this.GetById(requisitionIds, false, 1000);

            foreach (Requisition entity in entities)
            {
                //Add new and Update AC
                IRepository<RequisitionAdditionalCopy> repAC = _context.GetRepository<RequisitionAdditionalCopy>();
                // Existing copies are queried from the repository for each requisition rather than
                // taken from entity.AdditionalCopies.
                List<RequisitionAdditionalCopy> lstAC = repAC.GetAll(false).Where(x => x.RequisitionId == entity.Id).ToList();
                if (dtos == null)
                {
                    // This returns before anything is staged or committed, so a null dtos changes
                    // nothing.
                    return;
                }

                foreach (RequisitionAdditionalCopyDTO m2m in dtos)
                {
                    // Both values must be equal, nulls included. Stored Email a with Fax null
                    // matches a DTO with Email a and Fax null, but not one with Fax f, which
                    // inserts a new copy. Copies inserted here are not in lstAC, so two DTOs with
                    // the same pair both insert.
                    RequisitionAdditionalCopy dbAC = lstAC.FirstOrDefault(x => x.Email == m2m.Email && x.Fax == m2m.Fax);
                    if (dbAC == null)
                    {
                        RequisitionAdditionalCopy ac = new RequisitionAdditionalCopy
                        {
                            Attention = m2m.Attention,
                            Body = m2m.Body,
                            DestinationId = m2m.DestinationId,
                            Email = m2m.Email,
                            Fax = m2m.Fax,
                            Active = true,
                            RequisitionId = entity.Id,
                            SelectAutomaticallyAllTests = m2m.SelectAutomaticallyAllTests,
                            Status = m2m.Status
                        };

                        if (m2m.Tests != null)
                        {
                            ac.Tests = new List<TestSelected>();
                            foreach (var test in m2m.Tests)
                            {
                                ac.Tests.Add(new TestSelected() { Active = test.Active, IsSelected = test.IsSelected, Level = test.Level, TestId = test.TestId });
                            }
                        }

                        entity.AdditionalCopies.Add(ac);
                        repAC.Insert(ac);
                    }
                    else
                    {
                        // Email is not reassigned, because it already equals the DTO's value.
                        dbAC.Status = m2m.Status;
                        dbAC.Attention = m2m.Attention;
                        dbAC.Body = m2m.Body;
                        dbAC.DestinationId = m2m.DestinationId;
                        dbAC.Fax = m2m.Fax;
                        dbAC.SelectAutomaticallyAllTests = m2m.SelectAutomaticallyAllTests;

                        // Tests are replaced only when both the stored copy's Tests collection and
                        // the DTO's test list are non-null.
                        if (dbAC.Tests != null && m2m.Tests != null)
                        {
                            // Here tests are replaced wholesale, rather than diffed as
                            // UpdateAdditionalCopySelectedTests does.
                            UpdateAdditionalCopyTestSelected(dbAC, m2m);
                        }

                        repAC.Update(dbAC);
                    }
                }
            }
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Deletes every current TestSelected through the repository, then inserts one per DTO
        /// test. Each insert carries the DTO's Active and IsSelected flags instead of forcing them.
        /// </summary>
        private void UpdateAdditionalCopyTestSelected(RequisitionAdditionalCopy entity, RequisitionAdditionalCopyDTO dto)
        {
            //Update Tests FORCE REFRESH
            IRepository<TestSelected> repTest = _context.GetRepository<TestSelected>();
            foreach (TestSelected test in entity.Tests.ToList())
            {
                repTest.Delete(test);
            }
            foreach (var test in dto.Tests)
            {
                TestSelected ts = new TestSelected { Active = test.Active, IsSelected = test.IsSelected, Level = test.Level, TestId = test.TestId };
                entity.Tests.Add(ts);
                repTest.Insert(ts);
            }
        }

        public OrderRequisitionStatus GetRequisitionJobStatus(int requisitionId)
        {
            // If no requisition has this Id, the enum's default value is returned.
            return GetAll(false).Where(r => r.Id == requisitionId).Select(r => r.RequisitionStatusJob).FirstOrDefault();
        }

        public IEnumerable<RequisitionToOrderDTO> GetRequisitionToOrder(IEnumerable<int> ids)
        {
            // The projection delegate is applied to the query filtered by ids. An empty ids
            // sequence yields no results.
            return ProjectionRequisitionToOrder().Invoke(GetAll(true).Where(x => ids.Contains(x.Id)));
        }
        #endregion
    }
}
