/*
 * Handles the test tree's document-picking and label-printing actions. SelectDocuments takes the
 * filtered nodes and opens a picker dialog. The picker is seeded with existing document ids only
 * when exactly one node is selected, and the picked ids are written back to that node or to every
 * selected node. PrintLabels runs InitializeAsync, which builds label DTOs from the filtered
 * nodes' test ids and sends them to either the requisition or the order print workflow. A splash
 * form covers each loading step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoMapper;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using MIVITIX.Core.BusinessLogic.Utils;
using static MIVITIX.Core.BusinessLogic.Utils.Converters;
using MIVITIX.Core.DataTransferObjects.Common.Labels;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.ExpressBasicForm;

namespace App.Billing
{
    internal partial class TestTreeControl : UserControl
    {
        /// <summary>
        /// Because this is async void, callers cannot await it and get control back at the first
        /// await.
        /// </summary>
        private async void PrintLabels()
        {
            await InitializeAsync();
        }

        private async void SelectDocuments()
        {
            var selectedNodes = GetFilteredNodes().ToList();

            if (!selectedNodes.Any())
                return;

            var selectedNodesCount = selectedNodes.Count;
            var singleNodeMode = selectedNodesCount == 1;
            // The seed comes from the one node's record, or is empty if that record is not a
            // TreeTestInfo or has no ids. With two or more nodes the picker always opens with no
            // preselection.
            var selectedTestsIds = singleNodeMode
                ? ((testTree.GetDataRecordByNode(selectedNodes[0]) as TreeTestInfo)?.DocumentIds ?? Enumerable.Empty<int>())
                : Enumerable.Empty<int>();

            SplashHelper.ShowSplashForm(ParentForm, true, true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(391333), false, false, ParentFormState.Unlocked);

            using (var tSelector = new DocumentPickerForm())
            {
                await tSelector.LoadDataByIds(selectedTestsIds);

                // The splash is closed after loading and before the modal dialog opens, so the
                // dialog is not shown behind it.
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(tSelector, ParentForm);

                // On cancel, no node is changed.
                if (tSelector.DialogResult != DialogResult.OK)
                    return;

                // The ids are read inside the using block, before the picker is disposed.
                selectedTestsIds = tSelector.GetAllPickerIds().ToList();
            }

            if (singleNodeMode)
                ApplyIdsToNode(selectedNodes.FirstOrDefault(), selectedTestsIds);
            else
                ApplyIdsToNodes(selectedNodes, selectedTestsIds);
        }

        private async Task<List<int>> CollectParentTestIds()
        {
            var selectedTestsIds = new List<int>();

            // Only nodes one level below the root are visited, and only those that have child
            // nodes add their TestId. For example, a root node with tests A (two children) and B
            // (none) yields just A's id.
            foreach (TreeNode testNode in testTree.Nodes.Cast<TreeNode>().SelectMany(patientNode => patientNode.Nodes.Cast<TreeNode>()))
            {
                if (testNode.Nodes.Count <= 0)
                    continue;

                selectedTestsIds.Add(TreeNodeExtensions.GetTestData(testNode).TestId);
            }

            return selectedTestsIds;
        }

        private async Task<List<OrderedTest>> CollectWalkResults()
        {
            // One flat record per visited node, built by TestOrderBuilder.AddTestOrder.
            var builder = new TestOrderBuilder();
            // AddTestOrder is called back once for each node that WalkNodes visits.
            WalkNodes(builder.AddTestOrder);
            return builder.Orders;
        }

        private async Task InitializeAsync()
        {
            SplashHelper.ShowSplashForm(ParentForm, true, true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(399708), false, false, ParentFormState.Unlocked);

            var labels = new List<LabelDTO>();
            var selectedTestsIds = GetFilteredNodes().Select(GetTestId).ToList();

            if (selectedTestsIds.Any())
            {
                var freeLabelFromLimsCommentId = CollectTestIds(selectedTestsIds);

                labels = GetLabelsForTests(freeLabelFromLimsCommentId);

                // The requisition branch wins when both conditions hold. If neither holds, nothing
                // is printed, but the splash still closes below.
                if (expectedCount > 0 || ButtonsHidden)
                    await LabelPrintWorkflow.PrintRequisitionLabelsFromDto(expectedCount,
                        selectedTestsIds, labels, ParentForm, LabelPrintPreferenceScope.Fixed, true);
                else if (loadedCount > 0 || ButtonsVisible)
                    await LabelPrintWorkflow.PrintOrderLabelsFromDto(loadedCount,
                        selectedTestsIds, labels, ParentForm, LabelPrintPreferenceScope.Session, true);
            }
            else
            {
                // With nothing selected, CollectTestIds gets an empty list, and its result stands
                // in for the test ids in both print calls.
                var sampleLabelFromLimsCommentId = CollectTestIds(new List<int>());

                labels = GetLabelsForTests(sampleLabelFromLimsCommentId);

                if (expectedCount > 0 || ButtonsHidden)
                    await LabelPrintWorkflow.PrintRequisitionLabelsFromDto(expectedCount,
                        sampleLabelFromLimsCommentId, labels, ParentForm, LabelPrintPreferenceScope.Fixed, true);
                else if (loadedCount > 0 || ButtonsVisible)
                    await LabelPrintWorkflow.PrintOrderLabelsFromDto(loadedCount,
                        sampleLabelFromLimsCommentId, labels, ParentForm, LabelPrintPreferenceScope.Session, true);
            }

            SplashHelper.CloseSplash(true);
        }
    }
}
