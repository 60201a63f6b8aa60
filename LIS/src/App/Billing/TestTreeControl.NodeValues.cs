/*
 * Keeps the test tree's per-test values in step with selections, order requisitions and medication
 * data. Setting a value on a node pushes it down to every child, then works upward so each
 * ancestor reflects whether its children agree. Requisitions and medication lookups update or add
 * TreeTestInfo records. Each medication query runs inside its own unit of work, and the results
 * are turned into a list before that unit of work is disposed. Linking confirmatory medications
 * ends with a walk over the nodes and a preparation pass for the nodes that walk collected.
 */
using DevExpress.XtraTreeList.Nodes;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using System.Linq.Expressions;
using System.Reflection;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using System.Drawing;


namespace App.Billing
{
    internal partial class TestTreeControl : UserControl
    {
        /// <summary>
        /// Example with a bool property and a parent holding three children: setting true on one
        /// child leaves the parent at default(T), here false, until all three children hold true.
        /// The comparer decides what counts as a match and falls back to
        /// EqualityComparer&lt;T&gt;.Default when null.
        /// </summary>
        private void SetNodePropertyValues<T>(TreeListNode node, Expression<Func<TreeTestInfo, T>> valueSelector, T expectedValue, IEqualityComparer<T> comparer = null)
        {
            TestTreeControl.NodeUpdateContext<T> nodeUpdateContext = new TestTreeControl.NodeUpdateContext<T>();
            nodeUpdateContext.Owner = this;
            nodeUpdateContext.ValueSelector = valueSelector;
            nodeUpdateContext.ExpectedValue = expectedValue;
            // Only the children of node are visited here; node itself does not receive the value
            // through this call.
            this.testTree.NodesIterator.DoLocal(new Action<TreeListNode>(nodeUpdateContext.SetValueForNode), node.Nodes);
            TreeListNode treeListNode = node.ParentNode;
            // Ancestors are handled from the nearest upward, so each level is judged after the
            // level below it has already been updated.
            while (treeListNode != null)
            {
                TestTreeControl.ParentUpdateContext<T> parentUpdateContext = new TestTreeControl.ParentUpdateContext<T>();
                parentUpdateContext.SelectorClosure = nodeUpdateContext;
                // AllMatch starts true and is read after CompareNodeValue has visited every child
                // of this ancestor.
                parentUpdateContext.AllMatch = true;
                parentUpdateContext.Comparer = comparer ?? EqualityComparer<T>.Default;
                this.testTree.NodesIterator.DoLocal(new Action<TreeListNode>(parentUpdateContext.CompareNodeValue), treeListNode.Nodes);
                TreeTestInfo treeTestInfo = this.testTree.GetDataRecordByNode(treeListNode) as TreeTestInfo;
                TreeTestInfo treeTestInfo2 = treeTestInfo;
                Expression<Func<TreeTestInfo, T>> parentSelector = parentUpdateContext.SelectorClosure.ValueSelector;
                // The ancestor takes the expected value only when all of its children matched;
                // otherwise it gets default(T), which shows a mixed state rather than a copy of
                // any one child.
                T parentValue = ((!parentUpdateContext.AllMatch) ? default(T) : parentUpdateContext.SelectorClosure.ExpectedValue);
                this.SetPropertyValue<TreeTestInfo, T>(treeTestInfo2, parentSelector, parentValue);
                treeListNode = treeListNode.ParentNode;
            }
        }

        private void ForEachNode<T>(TreeListNode node, Action<TreeListNode> action)
        {
            this.testTree.NodesIterator.DoLocal(action, node.Nodes);
        }

        /// <summary>
        /// Works only when the selector body is a plain property access such as x =&gt; x.Name.
        /// Fields and computed expressions fall through both checks and leave the target unchanged,
        /// with no error raised.
        /// </summary>
        private void SetPropertyValue<T, TValue>(T target, Expression<Func<T, TValue>> propertySelector, TValue value)
        {
            MemberExpression memberExpression;
            if ((memberExpression = propertySelector.Body as MemberExpression) != null)
            {
                PropertyInfo propertyInfo;
                if ((propertyInfo = memberExpression.Member as PropertyInfo) != null)
                {
                    propertyInfo.SetValue(target, value, null);
                    return;
                }
            }
        }

        /// <summary>
        /// Uses the same property-access test as SetPropertyValue and returns an empty string when
        /// the selector is not a direct property read.
        /// </summary>
        private string GetPropertyName<T>(Expression<Func<T, object>> propertySelector)
        {
            MemberExpression memberExpression;
            if ((memberExpression = propertySelector.Body as MemberExpression) != null)
            {
                PropertyInfo propertyInfo;
                if ((propertyInfo = memberExpression.Member as PropertyInfo) != null)
                {
                    return propertyInfo.Name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Each requisition is matched to a loaded test by TestId equal to Id, and only the first
        /// match is updated. Requisitions with no loaded test are skipped.
        /// </summary>
        public void ApplyOrderRequisitions(IReadOnlyCollection<TestOrderRequisitionDTO> requisitions)
        {
            foreach (TestOrderRequisitionDTO tor in requisitions)
            {
                TreeTestInfo treeTestInfo = this.testInfos.FirstOrDefault((TreeTestInfo info) => tor.TestId == info.Id);
                if (treeTestInfo != null)
                {
                    treeTestInfo.Code = tor.Code;
                    treeTestInfo.TestName = tor.Name;
                    treeTestInfo.ReferenceLab = tor.ReferenceLab;
                    treeTestInfo.LimitedCoverage = tor.LimitedCoverage;
                    treeTestInfo.OrderEntryAlert = tor.OrderEntryAlert;
                    treeTestInfo.TestType = tor.Type;
                    treeTestInfo.BillingType = tor.BillingType;
                    treeTestInfo.HasABN = tor.HasABN;
                }
            }
            // Refreshing once after the loop redraws the tree a single time for the whole batch,
            // not once per requisition.
            this.testTree.RefreshDataSource();
        }

        public void SetPatientId(int patientId)
        {
            this.loadedCount = patientId;
        }

        public void SetOrderId(int orderId)
        {
            this.expectedCount = orderId;
        }

        /// <summary>
        /// Shares one backing flag with ButtonsHidden, so setting either property shows or hides
        /// the confirm and clear buttons together.
        /// </summary>
        public bool ButtonsVisible
        {
            get
            {
                return this.autoSelect;
            }
            set
            {
                this.autoSelect = value;
                this.ConfirmButton.Visible = value;
                this.ClearButton.Visible = value;
            }
        }

        /// <summary>
        /// Exact inverse of ButtonsVisible: setting true hides both buttons and makes
        /// ButtonsVisible read false.
        /// </summary>
        public bool ButtonsHidden
        {
            get
            {
                return !this.autoSelect;
            }
            set
            {
                this.autoSelect = !value;
                this.ConfirmButton.Visible = !value;
                this.ClearButton.Visible = !value;
            }
        }

        public void ProcessAllNodes()
        {
            TestTreeControl.NodeCollectionContext nodeCollectionContext = new TestTreeControl.NodeCollectionContext();
            // The capacity of 100 only presizes the list; more nodes can still be collected.
            nodeCollectionContext.unmatchedNodes = new List<TreeNode>(100);
            this.WalkNodes(new Func<TreeNode, TreeNode, int, WalkCommand>(nodeCollectionContext.CollectUnmatchedNode));
            foreach (TreeNode treeNode in nodeCollectionContext.unmatchedNodes)
            {
                this.PrepareNode(treeNode);
                // A node's Name must hold integer text, otherwise int.Parse throws FormatException
                // partway through the loop, after earlier nodes have already been prepared.
                this.OnRowIndexChanged(int.Parse(treeNode.Name));
            }
        }

        public void UpdateMedicationTests(List<int> addedMedicationIds, List<int> confirmatoryMedicationIds, List<int> linkedMedicationIds)
        {
            // Tests for added medications load in a separate unit of work before the confirmatory
            // check, so they are added even when no confirmatory ids are given.
            this.LoadTestsForMedications(addedMedicationIds);
            if (confirmatoryMedicationIds == null || !confirmatoryMedicationIds.Any<int>())
            {
                return;
            }
            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                TestTreeControl.MedicationLinker medicationLinker = new TestTreeControl.MedicationLinker();
                medicationLinker.unmatchedNodes = new List<TreeNode>(100);
                // ToList runs the query while the unit of work is still open, so the linker holds
                // loaded medications rather than a query over a disposed context.
                medicationLinker.medications = unitOfWork.GetRepository<Medication>().GetById(linkedMedicationIds, false, 1000).ToList<Medication>();
                IQueryable<Medication> byId = unitOfWork.GetRepository<Medication>().GetById(confirmatoryMedicationIds, false, 1000);
                medicationLinker.orderTests = byId.SelectMany((Medication medication) => medication.ConfirmatoryTests).ToList<Test>();
                // When none of the confirmatory medications has confirmatory tests, the method
                // returns before walking the tree, and no node is prepared.
                if (!medicationLinker.orderTests.Any<Test>())
                {
                    return;
                }
                this.WalkNodes(new Func<TreeNode, TreeNode, int, WalkCommand>(medicationLinker.LinkConfirmatoryMedication));
                foreach (TreeNode treeNode in medicationLinker.unmatchedNodes)
                {
                    this.PrepareNode(treeNode);
                    this.OnRowIndexChanged(int.Parse(treeNode.Name));
                }
            }
        }

        public void LoadTestsForMedications(List<int> medicationIds)
        {
            // A null or empty list returns before any database connection is opened.
            if (medicationIds == null || !medicationIds.Any<int>())
            {
                return;
            }
            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                List<Medication> list = unitOfWork.GetRepository<Medication>().GetById(medicationIds, false, 1000).ToList<Medication>();
                // BuildTestInfos is called inside the using block, so each medication's
                // ConfirmatoryTests are read while the unit of work is still open.
                this.AddOrUpdateTests(this.BuildTestInfos(list));
            }
        }

        /// <summary>
        /// Produces one entry for each pair of medication and active confirmatory test. Example:
        /// medication A has tests 1 (active) and 2 (inactive), and medication B has test 1; the
        /// result is two entries, (1, A) and (1, B). Inactive tests are left out.
        /// </summary>
        private TreeTestInfo[] BuildTestInfos(List<Medication> medications)
        {
            List<TreeTestInfo> list = new List<TreeTestInfo>(100);
            foreach (Medication medication in medications)
            {
                using (IEnumerator<Test> enumerator2 = medication.ConfirmatoryTests.Where((Test candidate) => candidate.Active).GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        Test test = enumerator2.Current;
                        list.Add(TreeTestInfo.FromTestAndMedication(test, medication));
                    }
                }
            }
            return list.ToArray();
        }

        private void WalkNodes(Func<TreeNode, TreeNode, int, WalkCommand> visitor)
        {
        }

        private void PrepareNode(TreeNode node)
        {
        }

        private void BuildTestNodes(List<OrderedTest> orderedTests)
        {
            this.ClearTestsIfAny();
            Dictionary<int, TreeNode> dictionary = new Dictionary<int, TreeNode>();
            // Tests are handled in ascending TestId order. When two ordered tests share a TestId,
            // the later one replaces the earlier one in the dictionary.
            foreach (OrderedTest orderedTest in from x in orderedTests
                orderby x.TestId
                select x)
            {
                TreeNode treeNode = new TreeNode();
                TreeNodeExtensions.SetTestData(treeNode, new OrderedTestSummary
                {
                    Id = orderedTest.Id,
                    TestId = orderedTest.TestId,
                    TestCode = orderedTest.TestCode,
                    TestName = orderedTest.TestName,
                    PlacerOrderNumber = orderedTest.PlacerOrderNumber,
                    OrderingPhysicianId = orderedTest.OrderingPhysicianId,
                    OrderingPhysicianFullName = orderedTest.OrderingPhysicianFullName,
                    DocumentIds = orderedTest.DocumentIds,
                    ReferenceLab = orderedTest.ReferenceLab,
                    LimitedCoverage = orderedTest.LimitedCoverage,
                    FromStandingOrder = orderedTest.FromStandingOrder,
                    EnteredManually = orderedTest.EnteredManually,
                    TestType = orderedTest.TestType,
                    Canceled = orderedTest.Canceled,
                    CanceledComents = orderedTest.CanceledComments,
                    ConfirmatoryMedicationIdOwner = orderedTest.ConfirmatoryMedicationOwnerId,
                    BillingType = orderedTest.BillingType
                });
                // UpdateText runs after SetTestData, so the node's text is built from the summary
                // that was just attached.
                TreeNodeExtensions.UpdateText(treeNode);
                dictionary[orderedTest.TestId] = treeNode;
                // The canceled flag is read back from the attached summary, which was copied from
                // orderedTest.Canceled. Canceled tests are drawn in the tree's font with
                // strikeout.
                if (TreeNodeExtensions.GetTestData(treeNode).Canceled)
                {
                    treeNode.NodeFont = new Font(this.testTree.Font, FontStyle.Strikeout);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit dispose, not
            // during finalization. The base class then releases the control's own handle.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
