/*
 * Generates and maintains requisitions from standing orders, with all reads and writes going
 * through a shared IUnitOfWork. ModifyOrCreateRequisition picks a pooled or dedicated requisition
 * for a collection date and links it to the standing order. UpdateRequisitionFromStandingOrder
 * then copies patient data, comments, physicians, the standing order's test tree and its
 * additional copies onto it, and CalculateSpeciments rebuilds its specimens. Cancelling removes
 * the tests a standing order owns, re-adds tests other active standing orders still need, and
 * cancels the requisition with the "SO" reason once no tests remain. Changes monitors are started
 * before edits and turned into action logs afterwards; schedule updates commit as they generate
 * requisitions.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor.Base;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    /// <summary>
    /// This static class is used to help the handling of Standing orders using the model instances retrieved from the Context.
    /// </summary>
    [Obsolete("This wont be used anymore.", false)]
    public static class StandingOrderHelper
    {
        #region Private

        #region "UpdateRequisitionsFromStandingOrder()"

        /// <summary>
        /// Applies one standing order to one requisition. A cancelled standing order strips its
        /// owned tests and returns; otherwise patient data, comments, physicians, tests and
        /// additional copies are merged in that order. changePhysician only affects tests that
        /// already exist on the requisition.
        /// </summary>
        private static void UpdateRequisitionFromStandingOrder(IUnitOfWork context,
            StandingOrder standingOrder,
            Requisition requisition,
            IEnumerable<Observation> excludedTests,
            bool changePhysician = false
        )
        {
            // A cancelled standing order returns right after its tests are removed, so patient
            // data, comments and LastModifiedDate are left as they were.
            if (standingOrder.Status == StandingOrderStatus.Cancelled)
            {
                CancelStandingOrderRequisitions(context, standingOrder, requisition);
                return;
            }

            // Patient and comment updates come before the test merge, which does not depend on
            // them. Physicians are also added before tests, so the requisition's physician list
            // holds the standing order's physician before new tests point at it.
            UpdatePatientInfoFromStandingOrder(standingOrder, requisition);
            UpdateRequisitionsComment(standingOrder, requisition);
            UpdateSpecimenComments(standingOrder, requisition);
            UpdatePhysicians(standingOrder, requisition);

            UpdateRequisitionTestsFromStadingOrder(context, standingOrder, requisition, excludedTests, changePhysician);
            UpdateRequisitionAdditionalCopiesFromStandingOrder(context, standingOrder, requisition);
            // The timestamp comes from the server and is set on every non-cancelled pass, even
            // when nothing else changed.
            requisition.LastModifiedDate = context.GetServerTime();
        }

        /// <summary>
        /// Adds the standing order's physician only when it has one and no physician with that Id
        /// is already listed. Physicians are never removed, so after switching from physician 3 to
        /// 5 the list holds both 3 and 5.
        /// </summary>
        private static void UpdatePhysicians(StandingOrder standingOrder, Requisition requisition)
        {
            if (standingOrder.PhysicianId.HasValue)
            {
                if (requisition.Physicians == null) requisition.Physicians = new List<Physician>();
                if (requisition.Physicians.All(t => t.Id != standingOrder.PhysicianId))
                    requisition.Physicians.Add(standingOrder.Physician);
            }
        }

        public static void UpdateDXs(IUnitOfWork context, StandingOrder standingOrder, Requisition requisition)
        {
            if (standingOrder.Diagnostics != null && standingOrder.Diagnostics.Count > 0)
            {
                var dxs = standingOrder.Diagnostics.ToList();
            }
        }

        #region Helper "UpdateSpecimenComments()"

        /// <summary>
        /// Appends the standing order's specimen comments to the requisition's through SetValue, so
        /// repeated runs do not stack the same text.
        /// </summary>
        public static void UpdateSpecimenComments(StandingOrder standingOrder, Requisition requisition)
        {
            SetValue(standingOrder.SpecimenComments, requisition.SpecimenComments,
                val => requisition.SpecimenComments = val);
        }

        #endregion

        #region Helper "UpdateRequisitionsComment()"

        /// <summary>
        /// All requisition comment handling is delegated to RequisitionHelper with the standing
        /// order as source.
        /// </summary>
        public static void UpdateRequisitionsComment(StandingOrder standingOrder, Requisition requisition)
        {
            RequisitionHelper.SetTestFromSORequisitionComment(requisition, standingOrder);
        }

        #endregion

        #region Helper "UpdateRequisitionAdditionalCopiesFromStandingOrder()"

        /// <summary>
        /// Appends appendValue on a new line unless it is blank or already contained in oldValue.
        /// For example, old "A" and append "B" gives "A\nB", and running again leaves it unchanged.
        /// With a null oldValue C# concatenation treats null as empty, so the result is "\nB".
        /// </summary>
        private static void SetValue(string appendValue, string oldValue, Action<string> setter)
        {
            if (string.IsNullOrWhiteSpace(appendValue)) return;

            // Containment is a plain substring test, so "B" is also skipped when the old text is
            // "ABC".
            if (oldValue != null && oldValue.Contains(appendValue)) return;

            setter(oldValue + "\n" + appendValue);
        }

        /// <summary>
        /// For each standing-order additional copy, merges into a requisition copy with the same
        /// destination when one exists, otherwise converts it and adds a new one. Copies already on
        /// the requisition are never removed.
        /// </summary>
        public static void UpdateRequisitionAdditionalCopiesFromStandingOrder(IUnitOfWork context,
            StandingOrder standingOrder,
            Requisition requisition
        )
        {
            // The list must exist before MergeAdditionalCopy searches it.
            if (requisition.AdditionalCopies == null) requisition.AdditionalCopies = new List<RequisitionAdditionalCopy>();
            foreach (var so in standingOrder.AdditionalCopies)
            {
                if (!MergeAdditionalCopy(context, requisition, so))
                {
                    // Only when no destination matched is the standing-order copy converted into a
                    // requisition copy.
                    var reqAddCopy = AdditionalCopyHelper.ConvertFromStandingToRequisition(so);
                    AddNewAdditionalCopy(context, requisition, reqAddCopy);
                }
            }
        }

        /// <summary>
        /// The converted copy is cloned, and the clone is the one linked to the requisition,
        /// inserted and added to its collection.
        /// </summary>
        private static void AddNewAdditionalCopy(IUnitOfWork context, Requisition requisition,
            RequisitionAdditionalCopy additionalCopy)
        {
            var newReqAddCopy = AdditionalCopyHelper.Clone(additionalCopy);
            newReqAddCopy.Requisition = requisition;
            context.Insert(newReqAddCopy);
            requisition.AdditionalCopies.Add(newReqAddCopy);
        }

        /// <summary>
        /// Returns false when no requisition copy has the same destination, which tells the caller
        /// to add a new one. Destinations are compared by their ToString text with ordinal
        /// comparison, and two null destinations compare equal because string.Compare(null, null)
        /// is 0.
        /// </summary>
        private static bool MergeAdditionalCopy(IUnitOfWork context, Requisition requisition,
            AdditionalCopy additionalCopy)
        {
            var dstAdditionalCopy = requisition.AdditionalCopies.FirstOrDefault(
                t => string.Compare(t.Destination?.ToString(), additionalCopy.Destination?.ToString(),
                         StringComparison.Ordinal) == 0
            );

            if (dstAdditionalCopy == null)
                return false;

            // The test list is created on demand so the lookups below never run against null.
            if (dstAdditionalCopy.Tests == null)
                dstAdditionalCopy.Tests = new List<TestSelected>();

            // Tests already on the matched copy get their IsSelected value overwritten; unknown
            // tests are added through AdditionalCopyHelper. Tests missing from the standing order
            // are left in place.
            foreach (var tech in additionalCopy.Tests)
            {
                var dstTech = dstAdditionalCopy.Tests.FirstOrDefault(t => t.TestId == tech.TestId);
                if (dstTech != null)
                {
                    dstTech.IsSelected = tech.IsSelected;
                    continue;
                }

                AdditionalCopyHelper.AddNewTest(dstAdditionalCopy, tech, context);
            }

            return true;
        }

        #endregion

        #region Helper "UpdateRequisitionTestsFromStadingOrder()"

        /// <summary>
        /// Merges the standing order's test tree into the requisition. It walks the tree
        /// depth-first, so each node comes before its children. A node that appears in
        /// excludedTests claims an existing unowned observation instead of adding a new one. Any
        /// other node is added as a new RequisitionTest or updated in place. The SingleOrDefault
        /// lookup throws if the requisition already holds two tests with the same TestId.
        /// </summary>
        private static void UpdateRequisitionTestsFromStadingOrder(IUnitOfWork context,
            StandingOrder standingOrder,
            Requisition requisition,
            IEnumerable<Observation> excludedTests,
            bool changePhysician = false
        )
        {
            // A standing order without a root test has nothing to merge.
            if (!standingOrder.TestId.HasValue) return;

            if (requisition.Tests == null)
                requisition.Tests = new List<RequisitionTest>();

            //Map Tests to Exclude
            var excludedTestsMap = new Dictionary<int, List<Observation>>();
            // Groups the excluded observations by TestId; several requisition tests with the same
            // TestId end up in one list.
            foreach (var excludedTest in excludedTests)
            {
                if (!excludedTestsMap.ContainsKey(excludedTest.TestId))
                    excludedTestsMap.Add(excludedTest.TestId, new List<Observation>());
                excludedTestsMap[excludedTest.TestId].Add(excludedTest);
            }

            #region Add missing observations in Requisitions

            //Add the new ones, by walking through the DisplayTest tree
            TestHelper.ChildrenDFS(standingOrder.Test,
                (cur, par, deep) =>
                {
                    // Excluded observations are single tests the patient already has pending (see
                    // GetPatientPendingSingleTests). For these, the existing test is taken over
                    // rather than ordered a second time on this requisition.
                    if (excludedTestsMap.ContainsKey(cur.Id))
                    {
                        List<Observation> observations;
                        if (!excludedTestsMap.TryGetValue(cur.Id, out observations))
                            return WalkCommand.PruneChildren;

                        // Only an observation with no owner is claimed. If every matching
                        // observation is already owned by a standing order, this node adds nothing
                        // and changes nothing.
                        var excluded = observations.FirstOrDefault(o => !o.StandingOrderOwnerId.HasValue);

                        if (excluded != null)
                        {
                            // ObservationId is a RequisitionTest Id. The row may belong to another
                            // requisition, and that row is the one marked as owned by this
                            // standing order.
                            var obs = context.GetRepository<RequisitionTest>().GetById(excluded.ObservationId);
                            if (obs != null)
                            {
                                obs.StandingOrderOwnerId = standingOrder.Id;
                                context.Update(obs);

                                // A saved requisition gets a link row, which is inserted only if
                                // the standing order is not yet linked to it.
                                if (requisition.Id > 0)
                                {
                                    if (standingOrder.Requisitions.All(m => m.RequisitionId != requisition.Id))
                                    {
                                        var standingRequisition = new
                                            RequisitionStandingOrder
                                        {
                                            RequisitionId = requisition.Id,
                                            StandingOrderId = standingOrder
                                                .Id
                                        };
                                        standingOrder.Requisitions.Add(standingRequisition);
                                        context.Insert(standingRequisition);
                                    }
                                }

                                // For an unsaved requisition the link uses the navigation property
                                // because no Id exists yet. It is added only when none of the
                                // standing order's links already has RequisitionId 0.
                                if (requisition.Id == 0)
                                {
                                    if (standingOrder.Requisitions.All(m => m.RequisitionId != 0))
                                    {
                                        var newRequisition = new
                                            RequisitionStandingOrder { Requisition = requisition, StandingOrderId = standingOrder.Id };

                                        standingOrder.Requisitions.Add(newRequisition);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        //try to update the leave
                        var child = requisition.Tests.SingleOrDefault(m => m.TestId == cur.Id);

                        // The new test takes its parent from the walk and its Level from the walk
                        // depth. For example, a panel's child sits at depth 1 with ParentTestId
                        // set to the panel's id.
                        if (child == null)
                        {
                            var test = new RequisitionTest { TestId = cur.Id, ParentTestId = par?.Id, PhysicianId = standingOrder.PhysicianId, StandingOrderOwnerId = standingOrder.Id, Level = deep };

                            requisition.Tests.Add(test);
                            context.Insert(test);
                        }
                        else
                        {
                            // The physician is replaced only when the caller asks for it and the
                            // standing order has one; otherwise the existing test keeps its
                            // physician.
                            if (changePhysician && standingOrder.PhysicianId != null)
                            {
                                child.PhysicianId = standingOrder.Physician?.Id;
                                child.Physician = standingOrder.Physician;
                            }

                            // An existing owner is kept; the test is only claimed when it had
                            // none. The row is updated either way.
                            if (child.StandingOrderOwnerId == null)
                                child.StandingOrderOwnerId = standingOrder.Id;

                            context.Update(child);
                        }
                    }

                    // Continue lets the walk visit the whole tree, including the children of
                    // claimed excluded nodes.
                    return WalkCommand.Continue;
                });
            #endregion
        }

        #endregion

        #region Helper "CancelStandingOrderRequisitions()

        /// <summary>
        /// Removes what this standing order contributed to a requisition. Owned tests are found
        /// first, and their remaining children are re-rooted before the owned rows are deleted.
        /// Tests still needed by other active standing orders are then restored, and the
        /// requisition is cancelled if it ends up empty. The order matters: re-rooting must see the
        /// intact parent links, and the empty check must follow the restore.
        /// </summary>
        private static void CancelStandingOrderRequisitions(IUnitOfWork context, StandingOrder standingOrder,
            Requisition requisition)
        {
            // ToList takes a snapshot because deleting removes items from requisition.Tests, which
            // the lazy query reads from.
            var nodes = GetNodesToDelete(requisition, standingOrder.Id).ToList();

            // With no owned tests the method returns early, and LastCancelDate is not stamped.
            if (!nodes.Any())
                return;

            // This must run while the owned nodes are still in requisition.Tests, because the walk
            // follows ParentTestId links through that collection.
            FixFutureOrphanChild(requisition, nodes, standingOrder.Id);

            #region Remove Owned Nodes

            DeleteResultNodes(context, requisition, nodes);
            #endregion

            // The full node list, including manually entered tests that were kept, is what decides
            // which branches of other standing orders get restored.
            RestoreExcludingStandingOrder(context, requisition,
                standingOrder.Id, nodes);

            // The count is checked after the restore, so a requisition refilled by other standing
            // orders stays active.
            if (requisition.Tests.Count == 0)
                CancelRequisitionByStandingOrder(context, requisition);

            standingOrder.LastCancelDate = context.GetServerTime();
        }

        /// <summary>
        /// Returns the tests owned by the standing order, ordered by Level so that parents come
        /// before their descendants. FixFutureOrphanChild relies on this order.
        /// </summary>
        private static IEnumerable<RequisitionTest> GetNodesToDelete(Requisition requisition, int standingOrderId)
        {
            return requisition.Tests.Where(r => r.StandingOrderOwnerId == standingOrderId)
                .OrderBy(r => r.Level);
        }

        /// <summary>
        /// Makes Orphan Childs into Real Parents
        /// </summary>
        private static void FixFutureOrphanChild(Requisition requisition,
            IEnumerable<RequisitionTest> nodes, int standingOrderId)
        {
            // Records the Id of every owned node already walked. A subtree reached from a higher
            // owned node is then not walked again.
            var mapping = new HashSet<int>();

            foreach (var node in nodes)
            {
                // Owned nodes met inside an earlier subtree were already handled.
                if (mapping.Contains(node.Id))
                    continue;

                // Children are found by matching ParentTestId to the parent's TestId, not to its
                // row Id.
                TreeWalks.DFS(node, par => requisition.Tests.Where(cur => cur.ParentTestId == par.TestId),
                    (cur, par, deep) =>
                    {
                        // The walk starts at an owned node, so it always takes this branch first.
                        // Owned descendants are only marked, because they will be deleted too.
                        if (cur.StandingOrderOwnerId == standingOrderId)
                        {
                            if (mapping.Contains(cur.Id))
                                return WalkCommand.PruneChildren;

                            mapping.Add(cur.Id);

                            return WalkCommand.Continue;
                        }

                        // A non-owned child of an owned parent would lose its parent, so it
                        // becomes a root at level 0. Deeper non-owned nodes are renumbered from
                        // their parent's new level. For example, owned A(0) → B(1) → C(2) becomes
                        // B(0) → C(1).
                        if (par.StandingOrderOwnerId == standingOrderId)
                        {
                            cur.ParentTestId = null;
                            cur.Level = 0;
                        }
                        else
                        {
                            cur.Level = par.Level + 1;
                        }

                        return WalkCommand.Continue;
                    });
            }
        }

        /// <summary>
        /// Builds a flat list of TestDependency entries for a test tree, keeping only nodes that
        /// pass filter plus all of their ancestors. The pre-order step records each node with its
        /// parent and depth. The post-order step marks a node's parent as included once the node is
        /// included. For example, with P → Q → R and only R passing, all three are returned.
        /// Dictionary.Add throws if the same test Id appears twice in the tree.
        /// </summary>
        private static IEnumerable<TestDependency> GetFilteredTree(Test root, Func<Test, bool> filter)
        {
            var mapping = new Dictionary<int, TestDependency>();

            TestHelper.ChildrenDFS(root,
                (cur, par, deep) =>
                {
                    //this wont unlink if not included; just set the right flags
                    mapping.Add(cur.Id,
                        new TestDependency
                        {
                            TestId = cur.Id,
                            ParentTestId = par?.Id,
                            Level = deep,
                            Include = filter(cur)
                        }
                    );
                },
                (cur, par, deep) =>
                {
                    // At the root par is null, so there is no parent to mark.
                    if (mapping.TryGetValue(cur.Id, out var childTestDependency) && childTestDependency.Include && par != null)
                        mapping[par.Id].Include = true;
                }
            );

            // Only included entries are returned, as a lazy sequence that the caller materializes.
            return mapping.Values.Where(e => e.Include);
        }

        #region Helper "RestoreExcludingStandingOrder()"

        /// <summary>
        /// Re-creates a filtered dependency tree as requisition tests owned by standingId and
        /// ordered by physicianId. A breadth-first walk from the single level-0 entry means each
        /// parent is handled before its children. Tests already on the requisition are skipped.
        /// </summary>
        private static void InsertDependencies(IUnitOfWork context, Requisition requisition,
            IList<TestDependency> dependencyTree, int standingId, int? physicianId)
        {
            // Single throws when the tree has no level-0 entry or more than one.
            var rootTestDependency = dependencyTree.Single(e => e.Level == 0);

            if (rootTestDependency == null)
                throw new Exception("No root dependency found.");

            TreeWalks.BFS(rootTestDependency, s => dependencyTree.Where(e => e.ParentTestId == s.TestId),
                (cur, par, deep) =>
                {
                    //test could already be in there, so let's make sure
                    if (requisition.Tests.SingleOrDefault(r => r.TestId == cur.TestId) != null)
                        return;
                    // New tests are owned by the restoring standing order. The root keeps the
                    // default Level.
                    var test = new RequisitionTest
                    {
                        TestId = cur.TestId, ParentTestId = par?.TestId, PhysicianId = physicianId,
                        StandingOrderOwnerId = standingId
                    };

                    // The parent's row was either already on the requisition or added earlier in
                    // this walk, so Single finds it. It throws only if two rows share that TestId.
                    if (par != null)
                    {
                        var parTmp = requisition.Tests.Single(r => r.TestId == par.TestId);
                        test.Level = parTmp.Level + 1;
                    }

                    requisition.Tests.Add(test);
                    context.Insert(test);
                }
            );
        }

        #endregion

        #region Helper "DeleteResultNodes()"

        /// <summary>
        /// Manually entered tests survive cancellation and only lose their owner. All other owned
        /// tests are removed from the requisition and deleted.
        /// </summary>
        private static void DeleteResultNodes(
            IUnitOfWork context,
            Requisition requisition,
            IList<RequisitionTest> nodes
        )
        {
            // The loop indexes the separate nodes list, so removing from requisition.Tests does
            // not disturb it.
            for (var t = 0; t < nodes.Count; t++)
            {
                var testToUpdate = nodes[t];
                if (testToUpdate.EnteredManually)
                {
                    testToUpdate.StandingOrderOwnerId = null;
                    context.Update(testToUpdate);
                }
                else
                {
                    requisition.Tests.Remove(testToUpdate);
                    context.Delete(testToUpdate);
                }
            }
        }

        #endregion

        /// <summary>
        /// After a standing order's tests are removed, puts back the branches that other active
        /// standing orders on the same requisition still include. For example, if the cancelled
        /// order and an active one both held test X under panel P, X and P return, now owned by the
        /// active order.
        /// </summary>
        private static void RestoreExcludingStandingOrder(IUnitOfWork context, Requisition requisition,
            int excludeStandingOrderId, IEnumerable<RequisitionTest> nodes)
        {
            //create dependency tree
            var standingOrders = requisition.StandingOrders
                .Select(r => r.StandingOrder)
                .Where(
                    s =>
                        s.Id != excludeStandingOrderId &&
                        s.Status == StandingOrderStatus.Active
                );

            // The cancelled order and inactive orders are excluded, so only active orders can
            // reclaim tests.
            foreach (var standingOrder in standingOrders)
            {
                var activeTest = GetFilteredTree(standingOrder.Test,
                    t => nodes.Any(r => r.TestId == t.Id)
                    ).ToList();
                // A standing order whose tree shares no test with the removed nodes adds nothing.
                if(activeTest.Count == 0) continue;

                InsertDependencies(context, requisition, activeTest, standingOrder.Id, standingOrder.PhysicianId);
            }
        }

        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Saves the changes detected by the monitor as an action log performed by the system.
        /// </summary>
        /// <param name="changeMonitor">Monitor that tracks the entity.</param>
        /// <param name="context">Manages the current Context.</param>
        public static void LogSystemChanges<T>(
            ObjectChangesMonitor<T> changeMonitor,
            IUnitOfWork context = null
        )
            where T : LISEntity
        {
            // The system location and a null user mark the log as made by the system; the log is
            // saved only when the monitor found changes.
            SaveActionLog(changeMonitor.CheckObjectForChanges(
                new ActionLogMetadata {Location = LocationType.System, UserId = null}), context);
        }

        /// <summary>
        /// Starts monitoring a new entity and saves the log that StartMonitoringObject returns,
        /// which records its creation.
        /// </summary>
        private static void LogSystemCreation<T>(ObjectChangesMonitor<T> changeMonitor, T entity,
            IUnitOfWork context = null)
            where T : LISEntity =>
            SaveActionLog(changeMonitor.StartMonitoringObject(entity,
                new ActionLogMetadata {Location = LocationType.System, UserId = null}), context);

        /// <summary>
        /// Empty logs are not inserted.
        /// </summary>
        private static void SaveActionLog(ActionLog requisitionActionLog, IUnitOfWork context)
        {
            if (requisitionActionLog.Changes.Count > 0)
                context.Insert(requisitionActionLog);
        }

        /// <summary>
        /// Attaches the shared "SO" cancellation reason and lets RequisitionHelper recompute the
        /// requisition's status from it.
        /// </summary>
        private static void CancelRequisitionByStandingOrder(IUnitOfWork context, Requisition requisition)
        {
            var reason = GetOrCreateStandingOrderCancellationReason(context.GetRepository<CancellationReason>());
            requisition.CancellationReasons.Add(reason);
            RequisitionHelper.UpdateStatus(requisition);
        }

        /// <summary>
        /// Name, gender, address, bed, civil status and medical record id are overwritten only when
        /// the standing order has a non-null value. The id and location fields after them are
        /// always copied, including null values.
        /// </summary>
        private static void UpdatePatientInfoFromStandingOrder(StandingOrder standingOrder, Requisition requisition)
        {
            requisition.PatientId = standingOrder.PatientId;
            if (standingOrder.PatientFirstName != null)
                requisition.PatientFirstName = standingOrder.PatientFirstName;

            if (standingOrder.PatientLastName != null)
                requisition.PatientLastName = standingOrder.PatientLastName;

            if (standingOrder.PatientMiddleName != null)
                requisition.PatientMiddleName = standingOrder.PatientMiddleName;

            if (standingOrder.PatientGender != null)
                requisition.PatientGender = standingOrder.PatientGender;

            if (standingOrder.PatientAddress != null)
                requisition.PatientAddress = standingOrder.PatientAddress;

            if (standingOrder.PatientBed != null)
                requisition.PatientBed = standingOrder.PatientBed;

            if (standingOrder.PatientCivilStatus != null)
                requisition.PatientCivilStatus = standingOrder.PatientCivilStatus;

            if (standingOrder.PatientMedicalRecordId != null)
                requisition.PatientMedicalRecordId = standingOrder.PatientMedicalRecordId;

            requisition.PatientClientId = standingOrder.PatientClientId;
            requisition.PatientPrimaryPhysicianId = standingOrder.PatientPrimaryPhysicianId;
            requisition.PatientRoomId = standingOrder.PatientRoomId;
            requisition.PatientUnitId = standingOrder.PatientUnitId;
            requisition.PatientZipCodeId = standingOrder.PatientZipCodeId;
            requisition.PatientZipCodeExtra = standingOrder.PatientZipCodeExtra;
            requisition.PatientCityId = standingOrder.PatientCityId;
            requisition.PatientStateId = standingOrder.PatientStateId;
            requisition.PatientCountryId = standingOrder.PatientCountryId;
        }

        /// <summary>
        /// This will create a <see cref="Requisition"/>: 
        /// If any <see cref="StandingOrder"/> has <see cref="StandingOrder.DoNotPool"/> enabled,this will create a new Requisition;
        /// otherwise, will look up and reuse an existing compatible 
        /// <see cref="Requisition"/>, found using <see cref="Requisition.PatientId"/>,
        /// <see cref="Requisition.PatientClientId"/>, <see cref="Requisition.DoNotPool" /> (Must Be false) and 
        /// <see cref="Requisition.CollectionDate"/>.
        /// </summary>
        /// <remarks>
        /// This function is tied to the given context; no changes performed will be persisted until 
        /// Context.Commit() is called.
        /// </remarks>
        /// <param name="standingOrder">The standing order to use a base for Requisitions tests</param>
        /// <param name="date">The moment when the Requisition will be executed</param>
        /// <returns></returns>
        public static Requisition ModifyOrCreateRequisition(this IUnitOfWork context, StandingOrder standingOrder,
            DateTime date)
        {
            // DoNotPool always gets a fresh requisition; otherwise a compatible existing one is
            // reused when found.
            var requisition = standingOrder.DoNotPool ? CreateDontPoolRequisition(context, standingOrder, date) : GetOrCreatePoolRequisition(context, standingOrder, date);
            List<Observation> excludedTests;
            // A saved requisition is edited under a changes monitor, so the edits below are logged
            // as system changes.
            if (requisition.Id > 0)
            {
                using (var m = new RequisitionChangesMonitor(context))
                {
                    m.StartMonitoringObject(requisition);
                    // The notification flag can be turned on here but never turned off.
                    if (standingOrder.SendNotification)
                    {
                        requisition.SendNotification = true;
                    }
                    // The date is replaced in two cases. The first is when the requisition does
                    // not notify and sits at exactly 00:00. The second is when the standing order
                    // notifies or the new date has a time of day, and the new date is earlier. For
                    // example, a requisition at 00:00 without notification moves to 08:30. One at
                    // 10:00 moves to 08:00. One at 08:00 stays put when the new date is 10:00.
                    if (!(requisition.SendNotification ?? false)
                            && requisition.CollectionDate.Hour == 0 && requisition.CollectionDate.Minute == 0
                        || (standingOrder.SendNotification || date.Hour != 0 || date.Minute != 0)
                            && date < requisition.CollectionDate
                    )
                        requisition.CollectionDate = date;

                    // The pool lookup only returns pending requisitions or ones cancelled solely
                    // by the "SO" reason. A non-pending one here is therefore reopened by removing
                    // that reason.
                    if (requisition.Status != RequisitionStatus.Pending)
                    {
                        var cancellationReason =
                            GetOrCreateStandingOrderCancellationReason(context.GetRepository<CancellationReason>());
                        requisition.CancellationReasons.Remove(cancellationReason);
                        requisition.Status = RequisitionStatus.Pending;
                    }

                    // The update is marked before logging, so the log reflects the final state of
                    // the requisition.
                    context.Update(requisition);

                    LogSystemChanges(m, context);
                }
            }
            else
            {
                // A new requisition takes the notification flag and the patient and client
                // requisition comments before its creation is logged.
                requisition.SendNotification = standingOrder.SendNotification;
                RequisitionHelper.SetPatientRequisitionComment(requisition, standingOrder.Patient.RequisitionsComment);
                RequisitionHelper.SetClientRequisitionComment(requisition, standingOrder.PatientClient.RequisitionsComment);
                
                // Monitoring starts on the new entity to log its creation, and the monitor is
                // disposed right after.
                using (var r = new RequisitionChangesMonitor(context))
                    LogSystemCreation(r, requisition, context);
                context.Insert(requisition);
            }

            // The list is created on demand so the link check below can run.
            if (standingOrder.Requisitions == null)
                standingOrder.Requisitions = new List<RequisitionStandingOrder>();

            //When it's a new requisition, there is no need to compare, so let's skip it
            if (requisition.Id == 0 || standingOrder.Requisitions.All(t => t.RequisitionId != requisition.Id))
            {
                // The link is made when the requisition is unsaved or not yet linked to this
                // standing order, so no duplicate links are created.
                var so = new RequisitionStandingOrder { StandingOrder = standingOrder, Requisition = requisition };
                context.Insert(so);
                standingOrder.Requisitions.Add(so);
            }

            // A dedicated requisition excludes nothing. A pooled one excludes the patient's
            // pending single tests on that date, so those are claimed instead of added again.
            excludedTests = standingOrder.DoNotPool
                ? Enumerable.Empty<Observation>().ToList()
                : GetPatientPendingSingleTests(context, standingOrder.PatientId, date).ToList();
            UpdateRequisitionFromStandingOrder(context, standingOrder, requisition, excludedTests);
            // Specimens are rebuilt from every test now on the requisition, including tests from
            // other standing orders.
            CalculateSpeciments(context, requisition);

            return requisition;
        }

        /// <summary>
        /// Auxiliary function that creates a Requisition that wont share other Standing Orders.
        /// </summary>
        /// <param name="standingOrder">Candidate/Standing Order</param>
        /// <param name="date">Collection Date</param>
        /// <returns></returns>
        private static Requisition CreateDontPoolRequisition(IUnitOfWork context, StandingOrder standingOrder, DateTime date)
        {
            // Uses the default requisition and marks it as DoNotPool, which keeps the pool lookup
            // from ever picking it up.
            var requisition = CreateDefaultRequisition(context, standingOrder, date);
            requisition.DoNotPool = true;

            return requisition;
        }

        /// <summary>
        /// Auxiliary function that May create or retrieve a Requisition that will be shared with other Standing Orders.
        /// </summary>
        /// <param name="context">Unit of Work Context</param>
        /// <param name="standingOrder">Candidate/Standing Order</param>
        /// <param name="date">Collection Date</param>
        /// <returns></returns>
        private static Requisition GetOrCreatePoolRequisition(IUnitOfWork context, StandingOrder standingOrder,
            DateTime date)
        {
            // The "SO" reason is looked up (or created) first, because the query below compares
            // reason ids against it.
            var cancellationReason =
                GetOrCreateStandingOrderCancellationReason(context.GetRepository<CancellationReason>());

            // Matches the same patient and client, a pooled requisition, and a status that is
            // either pending or cancelled only by the "SO" reason. The collection date must fall
            // where DbFunctions.DiffMinutes with date is zero. With no ordering, any one match may
            // be returned.
            var requisition = context.GetRepository<Requisition>().GetAll(false)
                //This will filter out any possibility of mixing Standing Orders
                .FirstOrDefault(t => t.PatientId == standingOrder.PatientId &&
                                     t.PatientClientId == standingOrder.PatientClientId &&
                                     t.DoNotPool == false && //when it's not pooling, it will have exactly one SO; no need to check it here
                                     (t.Status == RequisitionStatus.Pending ||
                                      t.CancellationReasons.Count > 0 &&
                                      t.CancellationReasons.All(m => m.Id == cancellationReason.Id)) &&
                                     t.CollectionDate != null &&
                                     DbFunctions.DiffMinutes(t.CollectionDate, date) == 0
                );

            if (requisition != null)
            {
                return requisition;
            }

            // No match means a new pooled requisition built from the defaults.
            requisition = CreateDefaultRequisition(context, standingOrder, date);
            requisition.DoNotPool = false;
            return requisition;
        }

        /// <summary>
        /// Auxiliary function that will return the default attributes for <see cref="Requisition"/>, given a 
        /// <see cref="StandingOrder"/> and <see cref="DateTime"/>.
        /// </summary>
        /// <param name="context">Unit of Work; holds reference to a single execution of a database query</param>
        /// <param name="standingOrder">The Standing order to work with (Output depends on this Param)</param>
        /// <param name="date">The moment the requisition will be taken to Execution</param>
        /// <returns></returns>
        private static Requisition CreateDefaultRequisition(IUnitOfWork context, StandingOrder standingOrder,
            DateTime date)
        {
            // CreationDate uses UTC, while LastModifiedDate below uses server time. The test and
            // standing-order collections start empty.
            var requisition = new Requisition
            {
                CollectionDate = date,
                CreationDate = DateTime.UtcNow,
                Priority = EnumHelper.ValueToString(OrderPriority.Routine),
                Fasting = ClinicalInfo.None,
                RequisitionStatusJob = OrderRequisitionStatus.Transmitted,
                //Being a new one, it wont be tied other stuff, so let's start it up
                StandingOrders = new List<RequisitionStandingOrder>()
            };

            // Projects only the patient fields needed, in a single query.
            var info = context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient>().GetAll(false)
                .Where(p => p.Id == standingOrder.PatientId)
                .Select(p => new
                {
                    p.FirstName,
                    p.MiddleName,
                    p.LastName,
                    p.Gender,
                    p.Address,
                    p.Bed,
                    p.CivilStatus,
                    p.MedicalRecordId,
                    p.ClientId,
                    p.PrimaryPhysicianId,
                    p.RoomId,
                    p.ZipCodeId,
                    p.ZipCodeExtra,
                    p.CityId,
                    p.StateId,
                    p.CountryId,
                    Billings = p.BillingInformation
                        .OrderBy(b => b.BillingOrder)
                        .Where(b =>
                            (b.StarDate == null || date.Date >= b.StarDate) &&
                            (b.EndDate == null || date.Date <= b.EndDate)
                        )
                })
                .FirstOrDefault();

            // When the patient is not found, the requisition is returned with defaults only and
            // without a PatientId.
            if (info == null) return requisition;

            requisition.PatientId = standingOrder.PatientId;

            requisition.PatientFirstName = info.FirstName;
            requisition.PatientMiddleName = info.MiddleName;
            requisition.PatientLastName = info.LastName;
            requisition.PatientGender = info.Gender;
            requisition.PatientAddress = info.Address;
            requisition.PatientBed = info.Bed;
            requisition.PatientCivilStatus = info.CivilStatus;
            requisition.PatientMedicalRecordId = info.MedicalRecordId;

            // The client comes from the standing order rather than from the patient record.
            requisition.PatientClientId = standingOrder.PatientClientId;
            requisition.PatientPrimaryPhysicianId = info.PrimaryPhysicianId;
            requisition.PatientRoomId = info.RoomId;
            requisition.PatientZipCodeId = info.ZipCodeId;
            requisition.PatientZipCodeExtra = info.ZipCodeExtra;
            requisition.PatientCityId = info.CityId;
            requisition.PatientStateId = info.StateId;
            requisition.PatientCountryId = info.CountryId;
            requisition.LastModifiedDate = context.GetServerTime();
            return requisition;
        }

        /// <summary>
        /// Deletes any existing specimens and creates one specimen per specimen type that
        /// TestHelper resolves for the requisition's current tests, each with Ammount 1.
        /// </summary>
        private static void CalculateSpeciments(IUnitOfWork context, Requisition requisition)
        {
            if (requisition.Specimens == null)
            {
                requisition.Specimens = new List<RequisitionSpecimen>();
            }
            else
            {
                ClearSpecimens(requisition, context);
            }

            // Every test on the requisition counts, whatever its owner.
            int[] allTests = requisition.Tests.Select(t => t.TestId).ToArray();

            var specimenTypes = TestHelper.GetSpecimenTypes(context.GetRepository<LabelTestGroup>(), allTests);

            foreach (var t in specimenTypes)
            {
                var reqSpeciment = new RequisitionSpecimen()
                {
                    SpecimenTypeId = t.Id,
                    Ammount = 1
                };
                requisition.Specimens.Add(reqSpeciment);
            }
        }

        private static void ClearSpecimens(Requisition requisition, IUnitOfWork context)
        {
            // Iterates a copy, so the loop does not depend on whether deleting changes the
            // collection.
            foreach (var repecemin in requisition.Specimens.ToArray())
            {
                context.Delete(repecemin);
            }
        }

        /// <summary>
        /// Re-applies a standing order to each of its pending requisitions, for example after the
        /// order was edited or cancelled. A single monitor is restarted per requisition and logged
        /// right after that requisition's update.
        /// </summary>
        public static void UpdateGeneratedRequisitions(
            IUnitOfWork context,
            StandingOrder standingOrder,
            bool changePhysician = false
        )
        {
            using (var m = new RequisitionChangesMonitor(context))
            {
                // Materialized first, because updating can add links to
                // standingOrder.Requisitions.
                var requisitions = GetPendingRequisitions(standingOrder).ToList();

                foreach (var requisition in requisitions)
                {
                    // Exclusions are looked up for the requisition's own collection date rather
                    // than a scheduled one.
                    var date = requisition.CollectionDate;

                    /*Existing requisitions wont match the planned schedule. If that's the case, testwise walk with respect of DoNotPool will not be needed*/
                    List<Observation> excludedTests = standingOrder.DoNotPool
                        ? Enumerable.Empty<Observation>().ToList()
                        : GetPatientPendingSingleTests(context, standingOrder.PatientId, date).ToList();

                    m.StartMonitoringObject(requisition);
                    UpdateRequisitionFromStandingOrder(context, standingOrder, requisition, excludedTests,
                        changePhysician);

                    LogSystemChanges(m, context);
                }
            }
        }

        /// <summary>
        /// Cancels several standing orders at once. The requisitions, the "SO" reason and monitors
        /// for both standing orders and requisitions are gathered before anything changes. For each
        /// requisition, the links and owned tests to delete are collected, and the requisition is
        /// cancelled when every test would go. Deletes, specimen rebuilds and logs run after the
        /// loop.
        /// </summary>
        public static void MassStandingOrderCancellation(IUnitOfWork context, IEnumerable<int> ids,
            ActionLogMetadata actionLogMetadata)
        {
            var requisitionRepo = context.GetRepository<Requisition>();
            var cancellationReasonRepo = context.GetRepository<CancellationReason>();
            var standingOrderRepo = context.GetRepository<StandingOrder>();

            var requisitions = GetPendingRequisitions(requisitionRepo, ids);
            var cancellationReason = GetOrCreateStandingOrderCancellationReason(cancellationReasonRepo);

            var standingOrders = standingOrderRepo.GetById(ids, false, 1000).ToList();
            var itemsToDelete = new ConcurrentBag<LISEntity>();

            var requisitionMonitors =
                new ConcurrentDictionary<int, RequisitionChangesMonitor>();
            // Monitors start before statuses change, so the final logs capture the cancellation.
            var standingOrdersMonitors = StartStandingOrderMonitors(standingOrders, context);

            // Each requisition is processed one at a time, because the unit of work is shared.
            // Deletions and monitors go into concurrent collections and are applied after the loop
            // on a single thread.
            Parallel.ForEach(requisitions, new ParallelOptions { MaxDegreeOfParallelism = 1 }, requisition =>
            {
                //This prevents standing orders from being deleted when they dont belong to a foreign standing order
                var modifiedTestsSet = new HashSet<int>(
                    requisition.Tests.Select(t => t.TestId));
                // Collects the root test ids of the cancelled standing orders that appear on this
                // requisition.
                var standingOrderTestIds = new HashSet<int>();
                // Collects RequisitionTest row ids (not test ids) to delete, covering three
                // levels: root, children and grandchildren.
                var standingOrderOrderTestIds = new HashSet<int>();

                // The requisition's monitor is started before any change to it.
                AddNewRequisitionMonitor(requisitionMonitors, requisition, context);

                foreach (var standingOrderRequisitions in requisition.StandingOrders.Where(t =>
                    t.StandingOrder != null &&
                    ids.Contains(t.StandingOrderId)).ToList())
                {
                    if (standingOrderRequisitions.StandingOrder.TestId != null)
                        standingOrderTestIds.Add(standingOrderRequisitions.StandingOrder.TestId.Value);
                    // Every link between this requisition and a cancelled standing order is queued
                    // for deletion.
                    itemsToDelete.Add(standingOrderRequisitions);
                }

                // Root rows have no parent, match a cancelled order's root test, and are owned by
                // one of the cancelled orders.
                foreach (var reqTest in requisition.Tests.Where(t =>
                        standingOrderTestIds.Contains(t.TestId) && t.ParentTestId == null &&
                        t.StandingOrderOwnerId != null && ids.Contains(t.StandingOrderOwnerId.Value))
                    .Select(t => t.Id))
                    standingOrderOrderTestIds.Add(reqTest);

                // Level-1 rows hang under one of those root tests (ParentTestId holds a test id)
                // and are owned by a cancelled order.
                var requisitionLevel1Tests = requisition.Tests.Where(t =>
                        t.ParentTestId != null && standingOrderTestIds.Contains(t.ParentTestId.Value) &&
                        t.StandingOrderOwnerId != null && ids.Contains(t.StandingOrderOwnerId.Value))
                    .Select(t => new
                    {
                        t.Id,
                        t.TestId
                    });

                var requisitionLevel1TestIds = new List<int>();
                foreach (var reqTest in requisitionLevel1Tests)
                {
                    standingOrderOrderTestIds.Add(reqTest.Id);
                    requisitionLevel1TestIds.Add(reqTest.TestId);
                }

                // Grandchildren are taken by parent test id alone, without an ownership check.
                foreach (var lastTestId in requisition.Tests.Where(t =>
                        t.ParentTestId != null && requisitionLevel1TestIds.Contains(t.ParentTestId.Value))
                    .Select(t => t.Id))
                    standingOrderOrderTestIds.Add(lastTestId);


                // Rows are queued rather than deleted, and are applied after the loop.
                foreach (var observationToDelete in
                    requisition.Tests.Where(t => standingOrderOrderTestIds.Contains(t.Id))
                        .ToList())
                    itemsToDelete.Add(observationToDelete);

                // The number of queued rows is compared with the number of distinct TestIds on the
                // requisition. For example, with 5 tests and 3 queued, the requisition stays
                // pending and only loses those rows.
                if (standingOrderOrderTestIds.Count != modifiedTestsSet.Count)
                    return;


                // When everything goes, the requisition is cancelled with the "SO" reason and its
                // status is recomputed.
                requisition.CancellationReasons.Add(cancellationReason);
                RequisitionHelper.UpdateStatus(requisition);
            });

            foreach (var standingOrder in standingOrders)
            {
                // Each loaded standing order is marked cancelled and stamped with server time.
                standingOrder.Status = StandingOrderStatus.Cancelled;
                standingOrder.LastCancelDate = context.GetServerTime();
                context.Update(standingOrder);
            }

            // Queued items are deleted here; any other entity type is ignored.
            foreach (var item in itemsToDelete)
                switch (item)
                {
                    case RequisitionStandingOrder requisitionStandingOrder:
                        context.DeleteAttached(requisitionStandingOrder);
                        break;
                    case RequisitionTest requisitionTest:
                        context.DeleteAttached(requisitionTest);
                        break;
                    default:
                        break;
                }

            // Specimens are rebuilt after the deletions, so they reflect the remaining tests, and
            // then each requisition's changes are logged.
            foreach (var requisition in requisitions)
            {
                CalculateSpeciments(context, requisition);
                LogSystemRequisitionChanges(requisition, requisitionMonitors, context);
            }

            // Standing-order logs use the caller's metadata and skip monitors that found no
            // change.
            GetStandingOrdersChanges(standingOrdersMonitors, actionLogMetadata).ForEach(
                l => context.Insert(l)
            );
        }

        /// <summary>
        /// Logs a requisition only when a monitor was started for it.
        /// </summary>
        private static void LogSystemRequisitionChanges(Requisition requisition,
            IDictionary<int, RequisitionChangesMonitor> requisitionMonitors,
            IUnitOfWork context)
        {
            if (!requisitionMonitors.ContainsKey(requisition.Id))
                return;

            LogSystemChanges(requisitionMonitors[requisition.Id], context);
        }

        /// <summary>
        /// Keeps the first monitor per requisition id, so a later call cannot restart the snapshot.
        /// </summary>
        private static void AddNewRequisitionMonitor(IDictionary<int, RequisitionChangesMonitor> dictionary,
            Requisition requisition,
            IUnitOfWork context)
        {
            if (dictionary.ContainsKey(requisition.Id)) return;
            var monitor = new RequisitionChangesMonitor(context);
            monitor.StartMonitoringObject(requisition);
            dictionary[requisition.Id] = monitor;
        }

        /// <summary>
        /// Starts one monitor per standing order, in the list's order, before anything is modified.
        /// </summary>
        private static List<StandingOrderChangesMonitor> StartStandingOrderMonitors(List<StandingOrder> standingOrders,
            IUnitOfWork context)
        {
            var monitors = new List<StandingOrderChangesMonitor>(standingOrders.Count);

            for (var i = 0; i < standingOrders.Count; i++)
            {
                var monitor = new StandingOrderChangesMonitor(context);
                monitor.StartMonitoringObject(standingOrders[i]);
                monitors.Add(monitor);
            }

            return monitors;
        }

        /// <summary>
        /// Returns only logs that contain changes.
        /// </summary>
        private static List<ActionLog> GetStandingOrdersChanges(
            List<StandingOrderChangesMonitor> monitors,
            ActionLogMetadata actionLogMetadata
        ) =>
            monitors.Select(m => m.CheckObjectForChanges(actionLogMetadata))
                .Where(log => log.Changes.Any())
                .ToList();

        /// <summary>
        /// Builds a query for active, pending requisitions linked to any of the given standing
        /// orders. It eager-loads physicians, links with their standing orders and root tests, and
        /// tests with their test, physician and parent test, which the cancellation walks.
        /// </summary>
        public static IQueryable<Requisition> GetPendingRequisitions(IRepository<Requisition> repo,
            IEnumerable<int> standingOrderIds)
        {
            const RequisitionStatus pending = RequisitionStatus.Pending;

            return repo.GetActives().Include(t => t.Physicians)
                .Include(t => t.StandingOrders)
                .Include(t => t.StandingOrders.Select(p => p.StandingOrder))
                .Include(t => t.StandingOrders.Select(p => p.StandingOrder.Test))
                .Include(t => t.Tests)
                .Include(t => t.Tests.Select(p => p.Test))
                .Include(t => t.Tests.Select(p => p.Physician))
                .Include(t => t.Tests.Select(p => p.ParentTest))
                .Where(t => t.Status == pending
                            && t.StandingOrders.Any(s => standingOrderIds.Contains(s.StandingOrderId))
                );
        }

        /// <summary>
        /// Reads pending requisitions from the loaded navigation collection, so each link's
        /// Requisition must already be available.
        /// </summary>
        public static IList<Requisition> GetPendingRequisitions(StandingOrder standingOrder)
        {
            const RequisitionStatus pending = RequisitionStatus.Pending;

            return standingOrder.Requisitions.Where(t => t.Requisition.Status == pending).Select(t => t.Requisition).ToList();
        }

        /// <summary>
        /// Finds pending requisitions through active, non-cancelled test rows that are owned by the
        /// standing order and have the given test. A requisition with several such rows appears
        /// once per row.
        /// </summary>
        public static IList<Requisition> GetPendingRequisitions2(IUnitOfWork context, int standingOrderId, int testId)
        {
            const RequisitionStatus pending = RequisitionStatus.Pending;

            return context.GetRepository<RequisitionTest>().GetActives()
                .Where(m => m.Cancelled == false && m.StandingOrderOwnerId == standingOrderId && m.TestId == testId &&
                            m.Requisition.Status == pending)
                .Select(m => m.Requisition).ToList();
        }

        /// <summary>
        /// Looks up the reason with code "SO" and inserts a new one when it is missing. Callers
        /// share this reason, and its id is what the pool and exclusion queries test against.
        /// </summary>
        public static CancellationReason GetOrCreateStandingOrderCancellationReason(IRepository<CancellationReason> repo)
        {
            var cancellationReason = repo.GetAll(false)
                .FirstOrDefault(c => c.Code == "SO");

            if (cancellationReason == null)
            {
                cancellationReason = repo.New();
                cancellationReason.Code = "SO";
                cancellationReason.Name = "Standing Order Cancelled";
                cancellationReason.Comments = "An asociated Standing Order has been cancelled";
                repo.Insert(cancellationReason);
            }

            return cancellationReason;
        }

        /// <summary>
        /// Gets or creates a Cancellation Reason for a Standing Order by reason code
        /// </summary>
        /// <param name="repo">Cancellation Reason Repository</param>
        /// <param name="cancellationReason">Cancellation Reason</param>
        /// <param name="cancellationReasonCode">Cancellation Reason Code</param>
        /// <returns></returns>
        public static CancellationReason GetOrCreateStandingOrderCancellationReason(IRepository<CancellationReason> repo, string cancellationReasonCode, CancellationReason cancellationReason)
        {
            // The code argument is only used for the lookup. A new entity copies Code, Name and
            // Comments from the cancellationReason template.
            var cancellationReasonEntity = repo.GetAll(false)
                .FirstOrDefault(c => c.Code == cancellationReasonCode);

            if (cancellationReasonEntity == null)
            {
                cancellationReasonEntity = repo.New();
                cancellationReasonEntity.Code = cancellationReason.Code;
                cancellationReasonEntity.Name = cancellationReason.Name;
                cancellationReasonEntity.Comments = cancellationReason.Comments;

                repo.Insert(cancellationReasonEntity);
            }

            return cancellationReasonEntity;
        }

        /// <summary>
        /// Loads the standing order by id and returns silently when it is missing or the recurrence
        /// has no SeriesInfo.
        /// </summary>
        public static void UpdateScheduleStandingOrder(
            IUnitOfWork context,
            int standingOrderId,
            RecurrenceValues recurrence,
            int? notifyBeforeTime,
            ActionLogMetadata actionLogMetadata,
            bool force = false
        )
        {
            var standingOrder = context.GetRepository<StandingOrder>().GetById(standingOrderId);
            if (standingOrder == null || recurrence == null || recurrence.SeriesInfo == null)
                return;
            UpdateScheduleStandingOrder(context, standingOrder, recurrence, notifyBeforeTime, actionLogMetadata, force);
        }

        /// <summary>
        /// Replaces a standing order's schedule and generates requisitions up to the notify-before
        /// horizon. If the series is unchanged and not forced, it returns when the notify time is
        /// also unchanged. Otherwise, onlyUpdateSo becomes false and generation resumes after the
        /// last generated date. A new series, or force, cancels the order's tests on all pending
        /// requisitions and regenerates from today.
        /// </summary>
        private static void UpdateScheduleStandingOrder(
            IUnitOfWork context,
            StandingOrder standingOrder,
            RecurrenceValues recurrence,
            int? notifyBeforeTime,
            ActionLogMetadata actionLogMetadata,
            bool force = false
        )
        {
            try
            {
                var smchm = new StandingOrderChangesMonitor(context);
                smchm.StartMonitoringObject(standingOrder);

                var onlyUpdateSo = true;
                var schedule = standingOrder.Schedule;

                // Null notify times count as 0 in the comparison, so null and 0 are treated as
                // equal.
                if (schedule?.SeriesInfo != null &&
                    schedule.SeriesInfo == recurrence.SeriesInfo &&
                    !force
                )
                {
                    // no changes, nothing to do

                    if ((schedule.NotifyBeforeTime ?? 0) == (notifyBeforeTime ?? 0))
                        return;

                    onlyUpdateSo = false;
                }

                // The recurrence is reset before it is stored, and a null notify time is stored as
                // 0.
                standingOrder.Schedule = new StandingOrderRecurrence(recurrence.Reset())
                    { NotifyBeforeTime = notifyBeforeTime ?? 0};

                var requisitionsToRevert = new List<Requisition>();
                // Generation starts at today's local midnight; endDate is derived from it by the
                // schedule's AddBeforeTime.
                var startDate = DateTime.Today;
                var endDate = standingOrder.Schedule.AddBeforeTime(startDate);
                
                if (onlyUpdateSo)
                {
                    // Every pending requisition first loses this order's tests and is committed.
                    // It is remembered so its specimens can be recomputed if it is not
                    // regenerated.
                    using (var chm = new RequisitionChangesMonitor(context))
                    {
                        foreach (var requisition in GetPendingRequisitions(standingOrder))
                        {
                            chm.StartMonitoringObject(requisition);
                            CancelStandingOrderRequisitions(context, standingOrder, requisition);
                            LogSystemChanges(chm, context);
                            requisitionsToRevert.Add(requisition);
                        }

                        context.Commit(true);
                    }
                }
                else if (schedule?.LastGenerationDate != null)
                {
                    // AddTicks(1) makes generation start just after the last generated moment. For
                    // example, with LastGenerationDate at 10:00 tomorrow, start becomes 10:00 plus
                    // one tick instead of today.
                    startDate = startDate > schedule.LastGenerationDate.Value
                        ? startDate
                        : schedule.LastGenerationDate.Value.AddTicks(1);
                }

                // Nothing is generated when the start already lies beyond the horizon.
                if (startDate <= endDate)
                {
                    var recurrences = standingOrder.Schedule.Recurrence
                        .JumpTo(startDate)
                        .Until(endDate);

                    // Dates are materialized before the loop. Each date is committed on its own,
                    // so a requisition created for one date has an Id and can be found by the pool
                    // lookup for the next date.
                    foreach (var recurrence1 in recurrences.Dates().ToList())
                    {
                        var requisition = ModifyOrCreateRequisition(context, standingOrder, recurrence1);
                        // LastGenerationDate is set to the horizon, not to the date just
                        // generated.
                        standingOrder.Schedule.LastGenerationDate = endDate;

                        context.Commit(true);

                        // A regenerated requisition already had its specimens rebuilt by
                        // ModifyOrCreateRequisition, so it is dropped from the list.
                        if (requisition.Id > 0)
                        {
                            requisitionsToRevert.RemoveAll(t => t.Id == requisition.Id);
                        }
                    }
                }

                // Requisitions that only lost tests get their specimens recomputed here.
                foreach (var requisitionToCalculate in requisitionsToRevert)
                {
                    CalculateSpeciments(context, requisitionToCalculate);
                }

                // The standing order's log uses the caller's metadata and is inserted without
                // checking for changes.
                var log = smchm.CheckObjectForChanges(actionLogMetadata);
                context.Insert(log);
                context.Commit(true);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Replaces the schedule with the given recurrence without resetting it, commits, and
        /// returns the stored recurrence. Returns null when the standing order does not exist.
        /// </summary>
        public static RecurrenceValues CloneScheduleStandingOrder(
            IUnitOfWork context,
            int standingOrderId,
            RecurrenceValues recurrence
        )
        {
            var standingOrder = context.GetRepository<StandingOrder>().GetById(standingOrderId);
            if (standingOrder == null)
                return null;

            standingOrder.Schedule = new StandingOrderRecurrence(recurrence);
            context.Update(standingOrder);
            context.Commit();
            return standingOrder.Schedule.Recurrence;
        }

        /// <summary>
        /// Each overload loads whichever schedulers are given by id and returns null when either
        /// one is missing. Otherwise it copies the fields and returns dst.
        /// </summary>
        public static Scheduler CopySchedulerData(IRepository<Scheduler> repo, int srcSchedulerId, int dstSchedulerId)
        {
            var src = repo.GetById(srcSchedulerId);
            var dst = repo.GetById(dstSchedulerId);

            if (src == null || dst == null) return null;

            return CopySchedulerData(src, dst);
        }

        public static Scheduler CopySchedulerData(IRepository<Scheduler> repo, int srcSchedulerId,
            Scheduler dst)
        {
            var src = repo.GetById(srcSchedulerId);

            if (src == null || dst == null) return null;

            return CopySchedulerData(src, dst);
        }

        public static Scheduler CopySchedulerData(IRepository<Scheduler> repo, Scheduler src,
            int dstSchedulerId)
        {
            var dst = repo.GetById(dstSchedulerId);

            if (src == null || dst == null)
                return null;

            return CopySchedulerData(src, dst);
        }

        /// <summary>
        /// Copies the fields onto dst in place and returns it; nothing is inserted, updated or
        /// committed here.
        /// </summary>
        private static Scheduler CopySchedulerData(Scheduler src, Scheduler dst)
        {
            dst.StartDate = src.StartDate;
            dst.Repeat = src.Repeat;
            dst.EndType = src.EndType;
            dst.After = src.After;
            dst.EndType = src.EndType;
            dst.EndDate = src.EndDate;
            dst.BeforeNotificationValue = src.BeforeNotificationValue;
            dst.Type = src.Type;
            dst.IsMinute = src.IsMinute;
            dst.Sunday = src.Sunday;
            dst.Monday = src.Monday;
            dst.Tuesday = src.Tuesday;
            dst.Wednesday = src.Wednesday;
            dst.Thursday = src.Thursday;
            dst.Friday = src.Friday;
            dst.Saturday = src.Saturday;
            dst.First = src.First;
            dst.Second = src.Second;
            dst.Third = src.Third;
            dst.Fourth = src.Fourth;
            dst.Last = src.Last;
            dst.C1 = src.C1;
            dst.C2 = src.C2;
            dst.C3 = src.C3;
            dst.C4 = src.C4;
            dst.C5 = src.C5;
            dst.C6 = src.C6;
            dst.C7 = src.C7;
            dst.C8 = src.C8;
            dst.C9 = src.C9;
            dst.C10 = src.C10;
            dst.C11 = src.C11;
            dst.C12 = src.C12;
            dst.C13 = src.C13;
            dst.C14 = src.C14;
            dst.C15 = src.C15;
            dst.C16 = src.C16;
            dst.C17 = src.C17;
            dst.C18 = src.C18;
            dst.C19 = src.C19;
            dst.C20 = src.C20;
            dst.C21 = src.C21;
            dst.C22 = src.C22;
            dst.C23 = src.C23;
            dst.C24 = src.C24;
            dst.C25 = src.C25;
            dst.C26 = src.C26;
            dst.C27 = src.C27;
            dst.C28 = src.C28;
            dst.C29 = src.C29;
            dst.C30 = src.C30;
            dst.C31 = src.C31;

            return dst;
        }

        /// <summary>
        /// Applies the same recurrence to each positive id and ignores ids of zero or below. The
        /// recurrence is reset after each use, so the next order starts from a fresh state. Each
        /// schedule update commits on its own, and the method always returns true.
        /// </summary>
        public static bool UpdateFrequency(
            IUnitOfWork context,
            IEnumerable<int> selectedIds,
            RecurrenceValues recurrence,
            int? notifyBeforeTime,
            ActionLogMetadata actionLogMetadata
        )
        {
            foreach (var i in selectedIds.Where(i => i > 0))
            {
                UpdateScheduleStandingOrder(context, i, recurrence, notifyBeforeTime, actionLogMetadata);
                recurrence.Reset();
            }

            return true;
        }

        /// <summary>
        /// Adds one internal comment per standing order. All share one local timestamp and are
        /// committed together once at the end.
        /// </summary>
        public static void AddStandingOrderInternalComments(
            IUnitOfWork context,
            string comment,
            IEnumerable<int> standingOrderIds,
            int? userId,
            LocationType? formType = null
        )
        {
            var d = DateTime.Now;
            foreach (var standingOrderId in standingOrderIds)
            {
                var sc = context.New<StandingOrderInternalComment>();
                // The comment is inserted first and filled afterwards.
                context.Insert(sc);
                sc.FillWith(comment, d, userId, standingOrderId, formType, "");
            }

            context.Commit();
        }

        /// <summary>
        /// Narrows a query to active standing orders.
        /// </summary>
        public static IQueryable<StandingOrder> FilterByStatusValueActive(IQueryable<StandingOrder> query)
        {
            return query.Where(t => t.Status == StandingOrderStatus.Active);
        }

        /// <summary>
        /// Lists the patient's tests on active requisitions that are pending or cancelled only by
        /// the "SO" reason, with a null CollectionDate or one exactly equal to dayDate. Profiles,
        /// panels and virtual tests are left out. Each row becomes an Observation carrying its
        /// RequisitionTest Id, TestId and owner. As a side effect, the "SO" reason is created if it
        /// is missing.
        /// </summary>
        private static IEnumerable<Observation> GetPatientPendingSingleTests(
            IUnitOfWork context,
            int patientId,
            DateTime dayDate
        )
        {
            var exceptTypes = new[] { TestType.ProfileOrPanel, TestType.VirtualTest };

            var cancellationReason =
                GetOrCreateStandingOrderCancellationReason(context.GetRepository<CancellationReason>());

            var tests = context.GetRepository<Requisition>().GetAll(false)
                .Where(r => r.Active
                            && r.PatientId == patientId && 
                            (r.Status == RequisitionStatus.Pending ||
                             r.CancellationReasons.Count > 0 &&
                             r.CancellationReasons.All(m => m.Id == cancellationReason.Id))
                            && (r.CollectionDate == null || r.CollectionDate == dayDate
                            )
                )
                .SelectMany(r => r.Tests)
                .Select(t => new { t.Id, t.TestId, t.StandingOrderOwnerId, t.Test.Type })
                .Where(t => exceptTypes.All(type => type != t.Type))
                .Select(t => new Observation
                    { ObservationId = t.Id, TestId = t.TestId, StandingOrderOwnerId = t.StandingOrderOwnerId });

            // The query runs only when enumerated; callers materialize it with ToList.
            return tests;
        }
    }
}
