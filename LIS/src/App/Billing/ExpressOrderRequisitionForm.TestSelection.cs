/*
 * Turns tests picked on the requisition form into rows of the tests tree and keeps the specimen
 * list, billing and ordering physicians in step with that tree. OnTestPicked looks up each picked
 * test in activeRequisitions, expands groups and panels into a flat list of rows with Level and
 * ParentId set, and adds it to testsTree. It then calls NotifySpecimensChanged, which rebuilds the
 * checked specimen lines from the tree's test ids and passes those ids to billingControl.
 * OnPhysicianChanged mirrors the physician list's selection into the tree.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class ExpressOrderRequisitionForm : ScannerForm, IGridSelectionHost, IDisposable
    {
        /// <summary>
        /// Handles a batch of picked tests: it builds one list of rows per picked test, adds it to
        /// the tree and then re-syncs specimens and billing. Five picked tests therefore cause five
        /// tree updates and five specimen syncs, all while the splash form is shown.
        /// </summary>
        private void OnTestPicked(object sender, TestPickedEventArgs e)
        {

            // Both calls get the whole picked collection and run before the splash opens and
            // before any row reaches the tree.
            ShowPanelsWithoutTest(e.TestPicked);
            WarnIfTestHasAoe(e.TestPicked);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(185217),
                   false, false, ParentFormState.Unlocked);

            foreach (var test in e.TestPicked)
            {
                // A new list for each picked test, so each tree update carries only that test and
                // its expanded children.
                List<TreeTestInfo> testTwoLevelTreeList = new List<TreeTestInfo>();

                // Only the first entry with a matching Id is used. A test missing from
                // activeRequisitions adds no rows, but the tree update and the sync below still
                // run with an empty list.
                var addedTestDetails = this.activeRequisitions.FirstOrDefault(x => x.Id == test.Id);

                if (addedTestDetails != null)
                {
                    //3 Levels Handling
                    if (addedTestDetails.Type == TestType.Group)
                    {
                        AddGroupTests(addedTestDetails, testTwoLevelTreeList);
                    }
                    else if (addedTestDetails.Type == TestType.Panel)
                    {
                        AddPanelTests(addedTestDetails, testTwoLevelTreeList);
                    }
                    else
                    {
                        // A plain test becomes a single top-level row with no ParentId and no
                        // ChildrenIds.
                        testTwoLevelTreeList.Add(new TreeTestInfo
                        {
                            Id = addedTestDetails.Id,
                            Code = addedTestDetails.Code,
                            TestName = addedTestDetails.Name,
                            ReferenceLab = addedTestDetails.ReferenceLab,
                            LimitedCoverage = addedTestDetails.LimitedCoverage,
                            OrderEntryAlert = addedTestDetails.OrderEntryAlert,
                            EnteredManually = true,
                            TestType = addedTestDetails.Type,
                            BillingType = addedTestDetails.BillingType,
                            HasABN = addedTestDetails.HasABN,
                            Level = 0,
                            HasAOEs = addedTestDetails.HasAOEs
                        });
                    }
                }

                // The tree and billing always get the full set of tree test ids, so a later pick
                // also refreshes the specimens of tests added earlier.
                testsTree.AddOrUpdateTests(testTwoLevelTreeList);
                NotifySpecimensChanged(testTwoLevelTreeList);

            }

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Adds the panel as a Level 0 row, followed by its direct plain tests as Level 1 rows
        /// whose ParentId is the panel. Children that are themselves panels or groups are filtered
        /// out and get no rows. Children come in activeRequisitions order, not ChildrenIds order:
        /// with ChildrenIds [3, 4] and activeRequisitions holding 4 before 3, the rows are 10 (L0),
        /// 4 (L1), 3 (L1).
        /// </summary>
        private void AddPanelTests(TestOrderRequisitionDTO addedTestDetails, List<TreeTestInfo> testAllLevelTreeInfoList)
        {
            var panelTestAdd = new TreeTestInfo
            {
                Id = addedTestDetails.Id,
                Code = addedTestDetails.Code,
                TestName = addedTestDetails.Name,
                ReferenceLab = addedTestDetails.ReferenceLab,
                LimitedCoverage = addedTestDetails.LimitedCoverage,
                OrderEntryAlert = addedTestDetails.OrderEntryAlert,
                EnteredManually = true,
                TestType = addedTestDetails.Type,
                BillingType = addedTestDetails.BillingType,
                Level = 0,
                ChildrenIds = addedTestDetails.ChildrenIds,
                HasABN = addedTestDetails.HasABN,
                HasAOEs = addedTestDetails.HasAOEs
            };
            testAllLevelTreeInfoList.Add(panelTestAdd);

            // A null ChildrenIds makes the `?.Contains(...) == true` test false, so the panel gets
            // no children and no exception is thrown. The query is deferred and runs once, at the
            // ToList below.
            var childTests = this.activeRequisitions.Where(
                                        test => (panelTestAdd.ChildrenIds?.Contains(test.Id) == true));

            var childTest = childTests.Where(test => test.Type != TestType.Panel && test.Type != TestType.Group)
                                        .Select(test => new TreeTestInfo
                                        {
                                            Id = test.Id,
                                            ParentId = panelTestAdd.Id,
                                            Code = test.Code,
                                            TestName = test.Name,
                                            TestType = test.Type,
                                            ReferenceLab = test.ReferenceLab,
                                            BillingType = test.BillingType,
                                            LimitedCoverage = test.LimitedCoverage,
                                            OrderEntryAlert = test.OrderEntryAlert,
                                            Level = 1,
                                            ChildrenIds = test.ChildrenIds,
                                            EnteredManually = true,
                                            HasABN = test.HasABN,
                                            HasAOEs = test.HasAOEs
                                        }).ToList();

            testAllLevelTreeInfoList.AddRange(childTest);
        }

        /// <summary>
        /// Builds up to three levels. The group is Level 0. Its plain tests come next at Level 1,
        /// then each child panel at Level 1, directly followed by that panel's children at Level 2.
        /// For group 1 with children [2 (plain), 5 (panel with [6, 7])], the rows are 1 (L0), 2
        /// (L1), 5 (L1), 6 (L2), 7 (L2). A group nested directly in a group matches neither branch
        /// and is dropped.
        /// </summary>
        private void AddGroupTests(TestOrderRequisitionDTO addedTestDetails, List<TreeTestInfo> testAllLevelTreeInfoList)
        {
            var groupTestAdd = new TreeTestInfo
            {
                Id = addedTestDetails.Id,
                Code = addedTestDetails.Code,
                TestName = addedTestDetails.Name,
                ReferenceLab = addedTestDetails.ReferenceLab,
                LimitedCoverage = addedTestDetails.LimitedCoverage,
                OrderEntryAlert = addedTestDetails.OrderEntryAlert,
                EnteredManually = true,
                TestType = addedTestDetails.Type,
                BillingType = addedTestDetails.BillingType,
                Level = 0,
                ChildrenIds = addedTestDetails.ChildrenIds,
                HasABN = addedTestDetails.HasABN,
                HasAOEs = addedTestDetails.HasAOEs
            };
            testAllLevelTreeInfoList.Add(groupTestAdd);

            // Materialized because it is enumerated twice, once for plain tests and once for
            // panels.
            var groupChildren = this.activeRequisitions.Where(
                                        test => (groupTestAdd.ChildrenIds?.Contains(test.Id) == true)).ToList();

            var singleTestList = groupChildren.Where(test => test.Type != TestType.Panel && test.Type != TestType.Group)
                                        .Select(test => new TreeTestInfo
                                        {
                                            Id = test.Id,
                                            ParentId = groupTestAdd.Id,
                                            Code = test.Code,
                                            TestName = test.Name,
                                            TestType = test.Type,
                                            ReferenceLab = test.ReferenceLab,
                                            BillingType = test.BillingType,
                                            LimitedCoverage = test.LimitedCoverage,
                                            OrderEntryAlert = test.OrderEntryAlert,
                                            Level = 1,
                                            ChildrenIds = test.ChildrenIds,
                                            EnteredManually = true,
                                            HasABN = test.HasABN,
                                            HasAOEs = test.HasAOEs
                                        }).ToList();
            testAllLevelTreeInfoList.AddRange(singleTestList);

            foreach (var panelTest in groupChildren.Where(x => x.Type == TestType.Panel))
            {
                var panelTestAdd = new TreeTestInfo
                {
                    Id = panelTest.Id,
                    ParentId = groupTestAdd.Id,
                    Code = panelTest.Code,
                    TestName = panelTest.Name,
                    TestType = panelTest.Type,
                    ReferenceLab = panelTest.ReferenceLab,
                    BillingType = panelTest.BillingType,
                    LimitedCoverage = panelTest.LimitedCoverage,
                    OrderEntryAlert = panelTest.OrderEntryAlert,
                    Level = 1,
                    ChildrenIds = panelTest.ChildrenIds,
                    EnteredManually = true,
                    HasABN = panelTest.HasABN,
                    HasAOEs = panelTest.HasAOEs
                };
                testAllLevelTreeInfoList.Add(panelTestAdd);

                var childTests = this.activeRequisitions.Where(
                                    test => (panelTest.ChildrenIds?.Contains(test.Id) == true));

                // No type filter at this level, so every child of the panel becomes a Level 2 row,
                // panels and groups included, and none of them is expanded further.
                testAllLevelTreeInfoList.AddRange(childTests
                                    .Select(test => new TreeTestInfo
                                    {
                                        Id = test.Id,
                                        ParentId = panelTest.Id,
                                        Code = test.Code,
                                        TestName = test.Name,
                                        TestType = test.Type,
                                        ReferenceLab = test.ReferenceLab,
                                        BillingType = test.BillingType,
                                        LimitedCoverage = test.LimitedCoverage,
                                        OrderEntryAlert = test.OrderEntryAlert,
                                        Level = 2,
                                        ChildrenIds = test.ChildrenIds,
                                        EnteredManually = true,
                                        HasABN = test.HasABN,
                                        HasAOEs = test.HasAOEs
                                    }).ToList());
            }
        }

        /// <summary>
        /// Specimens are synced before billing is updated. billingControl is read once into a
        /// local, so the null check and the call use the same reference.
        /// </summary>
        private void NotifySpecimensChanged(List<TreeTestInfo> tests)
        {
            SyncSpecimenTypes();
            var billing = billingControl;
            if (billing == null)
                return;

            billing.SetTestIds(testsTree.TestIds);
        }

        /// <summary>
        /// Does the same work as NotifySpecimensChanged in the reverse order: billing first, then
        /// specimens. Both take the ids from testsTree.TestIds.
        /// </summary>
        private void SetTestsAndRefresh(List<TreeTestInfo> tests)
        {
            if (billingControl != null)
            {
                billingControl.SetTestIds(testsTree.TestIds);
            }
            SyncSpecimenTypes();
        }

        /// <summary>
        /// Rebuilds the checked specimen lines from every test id now in the tree. Each specimen
        /// type derived from those ids becomes a line with Amount 1 and AddedByTest true, unless a
        /// manual line (AddedByTest false) already has that Id. Manual lines are then appended
        /// unchanged. Derived types [A, B] and a manual B with amount 3 give A (auto, 1) and B
        /// (manual, 3). Earlier auto lines that are no longer derived are dropped, because only
        /// manual lines are carried over.
        /// </summary>
        private void SyncSpecimenTypes()
        {
            List<int> testIds = testsTree.TestIds;
            List<SpecimenType> listSpecimenTypes = GetSpecimenTypes(testIds);
            List<SpecimenTypeLine> localSpecimens = new List<SpecimenTypeLine>();

            // The Where is deferred and filters the records again on each Any call in the loop and
            // on the AddRange below. All of these happen before SetCheckedRecords replaces the
            // records.
            var manualSpecimens = testsTree.GetCheckedRecords().Where(x => !x.AddedByTest);

            foreach (var specimenType in listSpecimenTypes)
            {
                if (!manualSpecimens.Any(x => x.Id == specimenType.Id))
                {
                    localSpecimens.Add(new SpecimenTypeLine
                    {
                        Id = specimenType.Id,
                        Active = specimenType.Active,
                        Amount = 1,
                        AddedByTest = true,
                        Code = specimenType.Code,
                        Name = specimenType.Name
                    });
                }
            }

            // Manual lines come after the derived ones and keep their own Amount and Active
            // values.
            localSpecimens.AddRange(manualSpecimens);
            testsTree.SetCheckedRecords(localSpecimens);
        }

        /// <summary>
        /// Wraps one id in a list for SetTestsAndRefresh, which reads ids from the tree. The test
        /// must already be in testsTree to show up in billing or specimens.
        /// </summary>
        private void SelectTest(int testId)
        {
            SetTestsAndRefresh(new List<TreeTestInfo>
            {
                new TreeTestInfo { Id = testId }
            });
        }

        /// <summary>
        /// Applies the physician list's change to the tree. Added ids are matched against the items
        /// selected now, and ids with no selected PhysicianDTO are skipped. Removed ids are taken
        /// out one at a time. An empty selection clears every physician left in the tree, even
        /// those not in e.Removed.
        /// </summary>
        private void OnPhysicianChanged(object sender, CollectionChangedEventArgs e)
        {
            var selectedPhysicians = physicianList.SelectedItems.Cast<PhysicianDTO>().ToList();
            var orderingPhysicians = new List<TreeOrderingPhysicianInfo>();

            foreach (int physicianId in e.Added)
            {
                var physician = selectedPhysicians.FirstOrDefault(x => x.Id == physicianId);
                if (physician != null)
                {
                    orderingPhysicians.Add(new TreeOrderingPhysicianInfo
                    {
                        Id = physician.Id,
                        Active = physician.Active,
                        FirstName = physician.FirstName,
                        LastName = physician.LastName
                    });
                }
            }

            // Skips SetPhysicians when no added id could be resolved.
            if (orderingPhysicians.Any())
            {
                testsTree.SetPhysicians(orderingPhysicians);
            }

            foreach (int physicianId in e.Removed)
            {
                testsTree.RemovePhysician(physicianId);
            }

            if (!selectedPhysicians.Any())
            {
                // The ids are copied with ToList first, so the loop runs over a fixed list while
                // RemovePhysician changes the tree.
                foreach (int physicianId in testsTree.GetPhysicians().Select(x => x.Id).ToList())
                {
                    testsTree.RemovePhysician(physicianId);
                }
            }
        }
    }
}
