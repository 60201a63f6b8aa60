/*
 * Turns order tests and requisition tests into the flat TreeTestInfo list that the tests tree
 * shows, and handles two small billing events. Both BuildTestTree overloads follow the same steps:
 * sort the input once, map each test to a node, attach the ordering physician found in orderModel,
 * and list the child ids for IMGP and IMGPT group tests. The two overloads differ only in the DTO
 * and filter types they use and in a few fields: only order tests carry CancelledDate, and only
 * requisition tests carry TestActive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable
    {
        #region Private methods

        /// <summary>
        /// Copies the catalogue fields one to one into a TestDefinition; AltNames becomes
        /// AlternativeNames.
        /// </summary>
        private TestDefinition ToRequisitionTestItem(TestOrderRequisitionDTO test)
        {
            return new TestDefinition()
            {
                Id = test.Id,
                Code = test.Code,
                Name = test.Name,
                Type = test.Type,
                ReferenceLab = test.ReferenceLab,
                AlternativeNames = test.AltNames,
                Active = test.Active
            };
        }
        private IEnumerable<TreeTestInfo> BuildTestTree(IEnumerable<M2MOrderTestDTO> tests)
        {
            var lvTreeTests = new List<TreeTestInfo>();

            // ToList fixes the sorted order once, so the loop and each child lookup below scan the
            // same sorted list without sorting again. Nodes are returned in this order.
            tests = tests.OrderBy(DelegateCache.Instance.GetOrderTestLevel).ToList();

            foreach (var test in tests)
            {
                // The row wraps the current test so its Matches* members can be passed as
                // predicates to the lookups below.
                var lvRow = new M2MTestRow { OrderTest = test };

                requisitionTests.SingleOrDefault(lvRow.MatchesOrderTestId);

                var lvTreeTest = new TreeTestInfo()
                {
                    Id = test.TestId,
                    BillingType = test.ReferenceLabBillingType,
                    Cancelled = test.Cancelled,
                    CancelledComments = test.CanceledComments,
                    CancelledDate = test.CancelledDate,
                    Level = test.Level,
                    ParentId = test.ParentTestId.GetValueOrDefault(),
                    TestType = test.TestType,
                    Code = test.TestCode,
                    EnteredManually = test.EnteredManually,
                    TestName = test.TestName,
                    OrderEntryAlert = test.OrderEntryAlert,
                    DocumentIds = test.Documents.ToList(),
                    ReferenceLab = test.ReferenceLabName,
                    ConfirmatoryMedicationIdOwner = test.ConfirmatoryMedicationOwnerId,
                    HasABN = test.FrequencyLimitations || test.ResearchOnly,
                    PlacerOrderNumber = test.PlacerOrderNumber,
                    HasAOEs = test.HasAOEs
                };

                if (test.PhysicianId.HasValue)
                {
                    // A physician is attached only when the test names one and exactly one match
                    // exists; no match leaves the node without one, and more than one match makes
                    // SingleOrDefault throw.
                    var lvPhysician = orderModel.GetPhysicians().SingleOrDefault(lvRow.MatchesPhysician);

                    if (lvPhysician != null)
                    {
                        lvTreeTest.TreeOrderingPhysicianInfo = lvPhysician;
                    }
                }

                if (test.TestType == TestType.IMGP || test.TestType == TestType.IMGPT)
                {
                    // Only group tests get children, found by scanning every test in the sorted
                    // list. Their ids therefore appear in the same sorted order.
                    lvTreeTest.ChildrenIds = tests.Where(lvRow.MatchesParentTest).Select(DelegateCache.Instance.GetOrderTestId).ToList();
                }

                lvTreeTests.Add(lvTreeTest);
            }

            return lvTreeTests;
        }
        private IEnumerable<TreeTestInfo> BuildTestTree(IEnumerable<RequisitionTestDTO> tests)
        {
            var lvTreeTests = new List<TreeTestInfo>();

            // Same single sort and reuse as the order-test overload, keyed by the requisition-test
            // level delegate.
            tests = tests.OrderBy(DelegateCache.Instance.GetRequisitionTestLevel).ToList();

            foreach (var test in tests)
            {
                var lvRow = new RequisitionTestFilter { RequisitionTest = test };

                requisitionTests.SingleOrDefault(lvRow.MatchesRequisitionTestId);

                var lvTreeTest = new TreeTestInfo()
                {
                    Id = test.TestId,
                    BillingType = test.ReferenceLabBillingType,
                    Cancelled = test.Cancelled,
                    CancelledComments = test.CanceledComments,
                    Level = test.Level,
                    ParentId = test.ParentTestId.GetValueOrDefault(),
                    TestType = test.TestType,
                    Code = test.TestCode,
                    EnteredManually = test.EnteredManually,
                    TestName = test.TestName,
                    OrderEntryAlert = test.OrderEntryAlert,
                    DocumentIds = test.Documents.ToList(),
                    HasABN = test.FrequencyLimitations || test.ResearchOnly,
                    ReferenceLab = test.ReferenceLabName,
                    ConfirmatoryMedicationIdOwner = test.ConfirmatoryMedicationOwnerId,
                    PlacerOrderNumber = test.PlacerOrderNumber,
                    TestActive = test.TestActive,
                    HasAOEs = test.HasAOEs
                };

                if (test.PhysicianId.HasValue)
                {
                    var lvPhysician = orderModel.GetPhysicians().SingleOrDefault(lvRow.MatchesRequisitionPhysician);

                    if (lvPhysician != null)
                    {
                        lvTreeTest.TreeOrderingPhysicianInfo = lvPhysician;
                    }
                }

                if (test.TestType == TestType.IMGP || test.TestType == TestType.IMGPT)
                {
                    // Child ids come from the requisition-specific parent filter, so this overload
                    // never mixes in order-test rows.
                    lvTreeTest.ChildrenIds = tests.Where(lvRow.MatchesRequisitionParentTest).Select(DelegateCache.Instance.GetRequisitionTestId).ToList();
                }

                lvTreeTests.Add(lvTreeTest);
            }

            return lvTreeTests;
        }

        #endregion

        #region Event handler

        /// <summary>
        /// Passes the chosen billing type to the requisition header; the first argument is ignored.
        /// </summary>
        private void ApplyBillingType(object ok, BillingType billingType)
        {
            requisitionHeader.SetBillingType(billingType);
        }
        /// <summary>
        /// Brings the billing tab to the front whenever the event is raised.
        /// </summary>
        private void ShowBillingTab(object sender, EventArgs e)
        {
            tabControl.SelectedTabPage = billingTabPage;
        }

        #endregion
    }
}
