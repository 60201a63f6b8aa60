/*
 * Handles actions on the tests shown in testTree and on the testInfos list behind it. Ordering
 * opens a details dialog for the chosen test ids and, if that dialog reports an update, reloads
 * those tests from the test service and applies them. Physicians and document ids go onto the
 * chosen nodes, and for Profile and Panel tests also onto every child node. Removal first asks for
 * confirmation, then either attaches each chosen test to an earlier parent in testInfos or deletes
 * it and repeats the same step for its direct children. testInfos is shared, and most of these
 * methods change it and then refresh the tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using DevExpress.XtraTreeList;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class TestTreeControl : UserControl
    {
        private void OrderSelectedTests(object sender, EventArgs e)
        {
            var selectedTests = GetFilteredNodes()
                .Select(node => testTree.GetDataRecordByNode(node) as TreeTestInfo)
                .ToList();

            List<int> selectedIds;
            // If GetFilteredNodes yields nothing, every entry in testInfos is used. In that case
            // selectedTests stays empty even though selectedIds is full.
            if (!selectedTests.Any())
                selectedIds = testInfos.Select(x => x.Id).ToList();
            else
                selectedIds = selectedTests.Select(x => x.Id).ToList();

            SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(375065), false, false);

            // The dialog gets a filter on the chosen ids, not the ids themselves. The splash
            // closes once the form is built and before it is shown.
            using (var testDetailsForm = new TestDetailsForm(test => selectedIds.Contains(test.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(testDetailsForm, ParentForm);

                // If the dialog made no update, nothing is loaded or raised.
                if (!testDetailsForm.Updated)
                    return;

                using (var testService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
                {
                    // Split(1000) splits the ids into groups, and each group runs its own
                    // GetAll().Where(Contains) query. The results are joined in group order.
                    var requisitions = selectedIds
                        .Split(1000)
                        .SelectMany(ids => testService.GetAll().Where(t => ids.Contains(t.Id)))
                        .ToList();

                    ApplyOrderRequisitions(requisitions);

                    // Listeners get selectedTests, which is an empty list when the fallback to all
                    // testInfos was used.
                    ordersSubmitted?.Invoke(this, selectedTests);
                }
            }
        }

        private void AssignPhysician(TreeOrderingPhysicianInfo physicianInfo)
        {
            // The nodes are copied to a list first, so the loop does not enumerate
            // GetFilteredNodes while records change.
            foreach (var node in GetFilteredNodes().ToList())
            {
                var treeTestInfo = testTree.GetDataRecordByNode(node) as TreeTestInfo;
                treeTestInfo.TreeOrderingPhysicianInfo = physicianInfo;

                // Only Profile and Panel tests pass the physician down to their child nodes. Other
                // tests change only their own record.
                if (treeTestInfo.TestType != TestType.Profile && treeTestInfo.TestType != TestType.Panel)
                    continue;

                ForEachNode<TreeListNode>(node, childNode =>
                {
                    // Child nodes whose record is not a TreeTestInfo are skipped.
                    if (testTree.GetDataRecordByNode(childNode) is TreeTestInfo childInfo)
                        childInfo.TreeOrderingPhysicianInfo = physicianInfo;
                });
            }
        }

        private void ApplyIdsToNodes(List<TreeListNode> nodes, IEnumerable<int> orderingIds)
        {
            foreach (var node in nodes)
            {
                var treeTestInfo = testTree.GetDataRecordByNode(node) as TreeTestInfo;
                // This calls AddDocumentIds on each node. ApplyIdsToNode below calls
                // SetDocumentIds instead.
                treeTestInfo.AddDocumentIds(orderingIds);

                if (treeTestInfo.TestType != TestType.Profile && treeTestInfo.TestType != TestType.Panel)
                    continue;

                ForEachNode<TreeListNode>(node, childNode =>
                {
                    if (testTree.GetDataRecordByNode(childNode) is TreeTestInfo childInfo)
                        childInfo.AddDocumentIds(orderingIds);
                });
            }
        }

        private void ApplyIdsToNode(TreeListNode node, IEnumerable<int> orderingIds)
        {
            // Unlike ApplyIdsToNodes, a node without a TreeTestInfo record is tolerated here, and
            // no child is visited.
            var treeTestInfo = testTree.GetDataRecordByNode(node) as TreeTestInfo;
            treeTestInfo?.SetDocumentIds(orderingIds);

            if (treeTestInfo != null && (treeTestInfo.TestType == TestType.Profile || treeTestInfo.TestType == TestType.Panel))
            {
                ForEachNode<TreeListNode>(node, childNode =>
                {
                    if (testTree.GetDataRecordByNode(childNode) is TreeTestInfo childInfo)
                        childInfo.SetDocumentIds(orderingIds);
                });
            }
        }

        /// <summary>
        /// Cambiar Médico desde el TreeList
        /// </summary>
        private void AssignPhysicianToAll(TreeOrderingPhysicianInfo orderingPhysicianInfo)
        {
            // This changes every entry in testInfos, not only the filtered nodes. The Refresh call
            // then repaints the tree.
            foreach (var treeTestInfo in testInfos)
            {
                treeTestInfo.TreeOrderingPhysicianInfo = orderingPhysicianInfo;
            }

            testTree.Refresh();
        }


        /// <summary>
        /// Cambiar Médico desde el TreeList con expression.
        /// </summary>
        private void AssignPhysicianWhere(Expression<Func<TreeTestInfo, bool>> expression, TreeOrderingPhysicianInfo orderingPhysicianInfo)
        {
            // The expression is compiled again on each call.
            foreach (var orderingTreeTestInfo in testInfos.Where(expression.Compile()))
            {
                orderingTreeTestInfo.TreeOrderingPhysicianInfo = orderingPhysicianInfo;
            }

            testTree.Refresh();
        }





        private void CollapseTree()
        {
            this.testTree.CollapseAll();
        }




        private void ClearTestsIfAny()
        {
            // If the confirmation is declined, testInfos is left as it was.
            if (!ConfirmSelectedTests(testInfos))
                return;

            testInfos.Clear();
        }


        public void CheckAllNodes()
        {
            testTree.SelectAll();

            // Checkbox states change only when the tree uses the Check style. Selection is set in
            // either style.
            if(testTree.OptionsView.CheckBoxStyle == DefaultNodeCheckBoxStyle.Check)
            {
                foreach (var node in testTree.NodesIterator.All)
                {
                    node.CheckState = CheckState.Checked;
                }
            }
        }



        public void UncheckAllNodes()
        {
            var multiCont = testTree.Selection;

            // Clearing the Selection deselects every node before any checkboxes are unchecked.
            multiCont.Clear();

            if (testTree.OptionsView.CheckBoxStyle == DefaultNodeCheckBoxStyle.Check)
            {
                foreach (var node in testTree.NodesIterator.All)
                {
                    node.CheckState = CheckState.Unchecked;
                }
            }
        }





        private void ResetInsertedFlags()
        {
            foreach (var currentTestInfo in testInfos)
            {
                currentTestInfo.IsAlreadyInserted = false;
            }
        }

        private void RebuildTestTree()
        {
            var currentTestInfoList = GetFilteredNodes().Select(GetTestInfo).ToList();

            // Both confirmations run before anything changes. Declining either one leaves
            // testInfos and every IsAlreadyInserted flag untouched.
            if (!ConfirmSelection(currentTestInfoList))
                return;

            if (!ConfirmSelectedTests(currentTestInfoList))
                return;

            // The flags on every entry are reset before any removal, not only on the removed ones.
            ResetInsertedFlags();

            foreach (var currentTestInfo in currentTestInfoList)
            {
                RemoveTestAndChildren(currentTestInfo);
            }

            // The data source is refreshed once, after all removals and reattachments.
            testTree.RefreshDataSource();
        }


        private void RemoveTestAndChildren(TreeTestInfo currentTestInfo)
        {
            if (currentTestInfo == null)
                return;

            // When a parent is found, the test is kept and re-parented, not removed. Its children
            // are then left as they are.
            if (TryAttachToParent(currentTestInfo))
            {
                OnRowIndexChanged(currentTestInfo.Id);

                return;
            }
            else if (currentTestInfo.HasChildren)
            {
                // The direct children are captured before their parent is removed. Each child then
                // goes through the same attach-or-remove step.
                var firstChildren = testInfos
                    .Where(x => x.ParentId == currentTestInfo.Id)
                    .ToList();

                testInfos.Remove(currentTestInfo);

                OnRowIndexChanged(currentTestInfo.Id);

                foreach (var firstChildrenTestInfo in firstChildren)
                {
                    RemoveTestAndChildren(firstChildrenTestInfo);
                }
            }
            else
            {
                testInfos.Remove(currentTestInfo);
                OnRowIndexChanged(currentTestInfo.Id);
            }
        }

        /// <summary>
        /// Assigns the parentId and the level of the given test when its parent is found in the list.
        /// </summary>
        private bool TryAttachToParent(TreeTestInfo currentTestInfo)
        {
            // A candidate parent must have a smaller Id than the test. It must also have Id
            // greater than its own ParentId, which rules out entries with Id equal to ParentId.
            var parents = testInfos
                .Where(x => currentTestInfo.Id > x.Id);

            var parentInfo = parents
                .Where(x => x.Id > x.ParentId)
                .FirstOrDefault(x => currentTestInfo.ParentId == x.Id);

            var parentId = parentInfo?.Id;

            // The same match is run again to read the parent's Level. For example, a test with Id
            // 12 and ParentId 5, with entry 5 at Level 2 and ParentId 1, gets ParentId 5 and Level
            // 3.
            var newlevelOfTheParent = testInfos
                .Where(x => currentTestInfo.Id > x.Id)
                .Where(x => x.Id > x.ParentId)
                .FirstOrDefault(x => currentTestInfo.ParentId == x.Id)?.Level;

            if (!parentId.HasValue)
                return false;

            // Single throws unless the test's Id occurs exactly once in testInfos.
            var treeTestInfo = testInfos.Single(x => x.Id == currentTestInfo.Id);

            treeTestInfo.ParentId = parentId.Value;
            treeTestInfo.Level = newlevelOfTheParent.Value + 1;

            return true;
        }

        private bool ConfirmSelection(IEnumerable<TreeTestInfo> testInfoList)
        {
            // Entries whose Id equals their ParentId trigger the notification. Without any such
            // entry, no dialog is shown and the check passes.
            if(!testInfoList.Where(x => x.Id == x.ParentId).Select(x => x.TestName).ToList().Any())
               return true;

            return NotificationDialogs
               .ShowNotification(ItemStyle.Pinnable, DialogResult.Yes, ParentForm) == DialogResult.Yes;
        }
    }
}
