/*
 * Turns tests the user picks into flat lists of tree entries and stores them in the order model.
 * The entries carry levels and parent/child ids, and afterwards the specimen lines, billing test
 * ids and printer tests are refreshed from that model. OnTestPicked looks each picked test up in
 * requisitionTests and expands Panel or Group tests into their children through the two builder
 * methods. It then hands each list to orderModel.AddOrUpdateTests before UpdateTreeView. Every
 * refresh reads orderModel, so the model must be updated first. billingControl and
 * printerComponent may be null and are skipped when absent.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable IDE1006 // Naming Styles
namespace App.Billing
{
    partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable
    {
        #region Event Handlers
        /// <summary>
        /// Forwards a selected id to the billing control as a one-element diagnosis list. It does
        /// this only when the control exists and reports IsReady; otherwise the id is dropped
        /// without being queued.
        /// </summary>
        private void NotifySpecimenSelected(object sender,
            int id)
        {
            if (this.billingControl != null)
            {
                var service = this.billingControl;

                if (service.IsReady())
                {
                    service.UpdateDiagnoses(new List<int> { id });
                }
            }
        }
        #endregion

        /// <summary>
        /// Handles a pick by first running both warning checks over the whole picked set. It then
        /// processes each picked test in turn under a locked splash screen. Each test gets its own
        /// model update and refresh.
        /// </summary>
        private void OnTestPicked(object sender, 
            TestPickedEventArgs args)
        {
            ShowRequisitionWarning(args.TestPicked);

            ShowDuplicateTestWarning(args.TestPicked);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(185217),
                    false, false, ParentFormState.Locked);

            // Each iteration starts a fresh list, so the model update and tree refresh below
            // receive only the entries built for this one picked test.
            using (var testPickedTestTyper = args.TestPicked.GetEnumerator())
            {
                while (testPickedTestTyper.MoveNext())
                {
                    var pickedTest = testPickedTestTyper.Current;

                    List<TreeTestInfo> treeTestInfo = new List<TreeTestInfo>();

                    // The picked item supplies only the Id; all copied fields come from the
                    // matching requisitionTests entry. If no entry has that Id, the list stays
                    // empty.
                    var test = this.requisitionTests.FirstOrDefault(
                        requisitionTest => requisitionTest.Id == pickedTest.Id);

                    // When the lookup fails, nothing is added, but AddOrUpdateTests and
                    // UpdateTreeView still run with the empty list, so specimen and billing data
                    // are refreshed anyway.
                    if (test != null)
                    {
                        switch (test.Type)
                        {
                            // A Panel becomes one level-0 entry plus its non-Panel children at
                            // level 2, as built by AddSingleTestNode.
                            case TestType.Panel:
                                AddSingleTestNode(test, treeTestInfo);
                                break;

                            // A Group is expanded two deep, with its Panel children and their own
                            // children, as built by AddPanelTestNodes.
                            case TestType.Group:
                                AddPanelTestNodes(test, treeTestInfo);
                                break;

                            // Every other type is a standalone test: a single level-0 entry with
                            // no ChildrenIds or ParentId.
                            default:
                                treeTestInfo.Add(new TreeTestInfo
                                {
                                    Id = test.Id,
                                    Code = test.Code,
                                    TestName = test.Name,
                                    ReferenceLab = test.ReferenceLab,
                                    LimitedCoverage = test.LimitedCoverage,
                                    OrderEntryAlert = test.OrderEntryAlert,
                                    EnteredManually = true,
                                    TestType = test.Type,
                                    BillingType = test.BillingType,
                                    HasABN = test.HasABN,
                                    HasAOEs = test.HasAOEs,
                                    Level = 0
                                });
                                break;
                        }
                    }

                    this.orderModel.AddOrUpdateTests(treeTestInfo);

                    UpdateTreeView(treeTestInfo);
                }
            }

            // Runs only after the loop finishes, so the parent form stays locked while all picked
            // tests are processed.
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Builds one level-0 entry for parentTest that keeps its ChildrenIds. It then adds the
        /// children found in requisitionTests as level-2 entries without a ParentId. For
        /// ChildrenIds {5, 7} where 7 is a Panel, only 5 is added.
        /// </summary>
        private void AddSingleTestNode(MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO parentTest,
            List<TreeTestInfo> testInfos)
        {

            var panelInfo = new TreeTestInfo
            {
                Id = parentTest.Id,
                Code = parentTest.Code,
                TestName = parentTest.Name,
                ReferenceLab = parentTest.ReferenceLab,
                LimitedCoverage = parentTest.LimitedCoverage,
                OrderEntryAlert = parentTest.OrderEntryAlert,
                EnteredManually = true,
                TestType = parentTest.Type,
                BillingType = parentTest.BillingType,
                Level = 0,
                ChildrenIds = parentTest.ChildrenIds,
                HasABN = parentTest.HasABN,
                HasAOEs = parentTest.HasAOEs
            };

            testInfos.Add(panelInfo);

            // The children are those requisitionTests whose Id appears in ChildrenIds. Ids with no
            // matching requisition test are silently skipped, and results follow requisitionTests
            // order, not ChildrenIds order.
            var tests = this.requisitionTests.Where(requisitionTest =>
                                parentTest.ChildrenIds.Contains(requisitionTest.Id));

            testInfos.AddRange(
                tests.Where(x => x.Type != TestType.Panel)
                    .Select(x =>
                            new TreeTestInfo
                            {
                                Id = x.Id,
                                Code = x.Code,
                                TestName = x.Name,
                                ReferenceLab = x.ReferenceLab,
                                LimitedCoverage = x.LimitedCoverage,
                                OrderEntryAlert = x.OrderEntryAlert,
                                EnteredManually = true,
                                TestType = x.Type,
                                BillingType = x.BillingType,
                                Level = 2,
                                HasABN = x.HasABN,
                                HasAOEs = x.HasAOEs
                            }).ToList()
                );
        }

        /// <summary>
        /// Expands a test in two tiers. Non-Panel children are added as level-0 entries that keep
        /// their ChildrenIds. Each Panel child becomes a level-1 entry whose ParentId is
        /// parentTest's Id, followed by all of its own children at level 2.
        /// </summary>
        private void AddPanelTestNodes(MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO parentTest,
            List<TreeTestInfo> testInfos)
        {

            var profileInfo = new TreeTestInfo
            {
                Id = parentTest.Id,
                Code = parentTest.Code,
                TestName = parentTest.Name,
                ReferenceLab = parentTest.ReferenceLab,
                LimitedCoverage = parentTest.LimitedCoverage,
                OrderEntryAlert = parentTest.OrderEntryAlert,
                EnteredManually = true,
                TestType = parentTest.Type,
                BillingType = parentTest.BillingType,
                Level = 0,
                ChildrenIds = parentTest.ChildrenIds,
                HasABN = parentTest.HasABN,
                HasAOEs = parentTest.HasAOEs
            };

            testInfos.Add(profileInfo);

            // Materialised with ToList because the list is enumerated twice, once for the
            // non-Panel children and once for the Panel loop below.
            List<TestOrderRequisitionDTO> panels = this.requisitionTests.Where(requisitionTest =>
                            parentTest.ChildrenIds.Contains(requisitionTest.Id)).ToList();

            testInfos.AddRange(
                panels.Where(x => x.Type != TestType.Panel)
                    .Select(x =>
                            new TreeTestInfo
                            {
                                Id = x.Id,
                                Code = x.Code,
                                TestName = x.Name,
                                ReferenceLab = x.ReferenceLab,
                                LimitedCoverage = x.LimitedCoverage,
                                OrderEntryAlert = x.OrderEntryAlert,
                                EnteredManually = true,
                                TestType = x.Type,
                                BillingType = x.BillingType,
                                Level = 0,
                                ChildrenIds = x.ChildrenIds,
                                HasABN = x.HasABN,
                                HasAOEs = x.HasAOEs
                            }).ToList()
               );

            // Each Panel child and its children are appended consecutively, so a level-2 run
            // always follows the level-1 entry it belongs to. Example: children {P (Panel with {a,
            // b}), t} give profile, t, P, a, b.
            foreach (TestOrderRequisitionDTO panel in panels.Where(childTest => childTest.Type == TestType.Panel))
            {
                TreeTestInfo panelInfo = new TreeTestInfo
                {
                    Id = panel.Id,
                    ParentId = profileInfo.Id,
                    Code = panel.Code,
                    TestName = panel.Name,
                    TestType = panel.Type,
                    ReferenceLab = panel.ReferenceLab,
                    BillingType = panel.BillingType,
                    LimitedCoverage = panel.LimitedCoverage,
                    OrderEntryAlert = panel.OrderEntryAlert,
                    Level = 1,
                    ChildrenIds = panel.ChildrenIds,
                    EnteredManually = true,
                    HasABN = panel.HasABN,
                    HasAOEs = panel.HasAOEs
                };

                testInfos.Add(panelInfo);

                // Unlike AddSingleTestNode, no type filter is applied here. A Panel nested inside
                // this Panel would also appear as a level-2 entry.
                var tests = this.requisitionTests.Where(requisitionTest =>
                                    panel.ChildrenIds.Contains(requisitionTest.Id));

                testInfos.AddRange(
                    tests.Select(x =>
                                new TreeTestInfo
                                {
                                    Id = x.Id,
                                    Code = x.Code,
                                    TestName = x.Name,
                                    ReferenceLab = x.ReferenceLab,
                                    LimitedCoverage = x.LimitedCoverage,
                                    OrderEntryAlert = x.OrderEntryAlert,
                                    EnteredManually = true,
                                    TestType = x.Type,
                                    BillingType = x.BillingType,
                                    Level = 2,
                                    HasABN = x.HasABN,
                                    HasAOEs = x.HasAOEs
                                }).ToList()
                   );
            }
        }

        /// <summary>
        /// Refreshes everything that depends on the model's current tests. The order is: the
        /// specimen lines, then the billing control's test ids, then the printer's available tests
        /// with its automatic selection.
        /// </summary>
        private void UpdateTreeView(List<TreeTestInfo> testInfos)
        {
            BuildSpecimenNodes();

            this.billingControl?.SetTestIds(this.orderModel.TestIds);

            if (this.printerComponent != null)
            {
                // The printer gets a copied list of the model's tests, so it must be reassigned
                // after each model change to see new tests.
                this.printerComponent.AvailableTests = this.orderModel.Tests.ToList();
                this.printerComponent.ApplyAutoSelectedTests();
            }
        }

        /// <summary>
        /// Performs the same refresh without touching the printer component, and it sets billing
        /// ids before rebuilding specimens.
        /// </summary>
        private void ShowSelectedTest(List<TreeTestInfo> testInfos)
        {
            this.billingControl?.SetTestIds(this.orderModel.TestIds);

            BuildSpecimenNodes();
        }

        /// <summary>
        /// Regenerates the checked specimen lines from the model's test ids. Lines the user added
        /// are kept as they are, while lines previously added by tests are dropped and recreated,
        /// so removing a test also removes its specimen lines.
        /// </summary>
        private void BuildSpecimenNodes()
        {
            List<int> testIds = this.orderModel.TestIds;
            List<SpecimenType> specimenTypes = GetSpecimenTypes(testIds);
            List<SpecimenTypeLine> specimenLines = new List<SpecimenTypeLine>();

            // Manual lines are those not flagged AddedByTest; they survive every rebuild
            // unchanged, including their Amount.
            List<SpecimenTypeLine> manualLines = this.orderModel.GetCheckedRecords()
                .Where(line => !line.AddedByTest)
                .ToList();

            foreach (SpecimenType specimenType in specimenTypes)
            {
                // A specimen type already present as a manual line is not duplicated. Example:
                // tests need types A and B while B was added manually, giving [A (auto, Amount 1),
                // B (manual)].
                if (manualLines.All(line => line.Id != specimenType.Id))
                {
                    specimenLines.Add(new SpecimenTypeLine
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

            specimenLines.AddRange(manualLines);

            // The whole checked set is replaced in one call, not merged with the previous lines.
            this.orderModel.SetCheckedRecords(specimenLines);
        }

        /// <summary>
        /// Wraps the id in a minimal entry and refreshes billing ids and specimen lines. The order
        /// model's tests are not changed by this path.
        /// </summary>
        private void SelectTestById(int testId)
        {
            List<TreeTestInfo> tti = new List<TreeTestInfo>();

            tti.Add(new TreeTestInfo
            {
                Id = testId
            });

            ShowSelectedTest(tti);
        }
    }
}
#pragma warning restore IDE1006 // Naming Styles
