using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace App.Billing
{
    internal partial class TestTreeControl
    {
        /// <summary>
        /// Writes the expected value into the selected property of each visited node's test.
        /// </summary>
        private sealed class NodeUpdateContext<T>
        {
            public TestTreeControl Owner;

            public Expression<Func<TreeTestInfo, T>> ValueSelector;

            public T ExpectedValue;

            internal void SetValueForNode(TreeListNode node)
            {
                TreeTestInfo info = Owner.testTree.GetDataRecordByNode(node) as TreeTestInfo;
                if (info != null)
                {
                    Owner.SetPropertyValue(info, ValueSelector, ExpectedValue);
                }
            }
        }

        /// <summary>
        /// Checks whether every direct child of a parent holds the expected value.
        /// </summary>
        private sealed class ParentUpdateContext<T>
        {
            public NodeUpdateContext<T> SelectorClosure;

            public bool AllMatch;

            public IEqualityComparer<T> Comparer;

            internal void CompareNodeValue(TreeListNode node)
            {
                TreeTestInfo info = SelectorClosure.Owner.testTree.GetDataRecordByNode(node) as TreeTestInfo;
                if (info == null)
                {
                    return;
                }
                T value = SelectorClosure.ValueSelector.Compile()(info);
                if (!Comparer.Equals(value, SelectorClosure.ExpectedValue))
                {
                    AllMatch = false;
                }
            }
        }

        /// <summary>
        /// Collects the nodes that carry a test but whose test data was not prepared yet.
        /// </summary>
        private sealed class NodeCollectionContext
        {
            public List<TreeNode> unmatchedNodes;

            internal WalkCommand CollectUnmatchedNode(TreeNode treeNode, TreeNode parentNode, int level)
            {
                if (treeNode != null && treeNode.Tag == null)
                {
                    unmatchedNodes.Add(treeNode);
                }
                return WalkCommand.Continue;
            }
        }

        /// <summary>
        /// Marks the nodes of confirmatory tests with the linked medication that owns them and
        /// collects them for preparation.
        /// </summary>
        private sealed class MedicationLinker
        {
            public List<TreeNode> unmatchedNodes;

            public List<Medication> medications;

            public List<Test> orderTests;

            internal WalkCommand LinkConfirmatoryMedication(TreeNode treeNode, TreeNode parentNode, int level)
            {
                int testId;
                if (treeNode == null || !int.TryParse(treeNode.Name, out testId) || !orderTests.Any(t => t.Id == testId))
                {
                    return WalkCommand.Continue;
                }
                OrderedTestSummary data = treeNode.Tag as OrderedTestSummary;
                Medication owner = medications.FirstOrDefault(m => m.ConfirmatoryTests.Any(t => t.Id == testId));
                if (data != null && owner != null)
                {
                    data.ConfirmatoryMedicationIdOwner = owner.Id;
                }
                unmatchedNodes.Add(treeNode);
                return WalkCommand.Continue;
            }
        }

        private sealed partial class TestOrderBuilder
        {
            /// <summary>
            /// The flat records built by AddTestOrder, one per visited node.
            /// </summary>
            public List<OrderedTest> Orders = new List<OrderedTest>();
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// First sort pass for collection-site requisitions: code, then name.
            /// </summary>
            internal void ApplyCodeNameDisplayFilter(GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Common.CollectionSites.CollectionSiteOrderRequisitionDTO> configurator)
            {
                configurator
                    .AddEditableColumn(s => s.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(s => s.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Second sort pass, for rows left tied: name, then code.
            /// </summary>
            internal void ApplyCodeNameDisplayOrder(GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Common.CollectionSites.CollectionSiteOrderRequisitionDTO> configurator)
            {
                configurator
                    .AddEditableColumn(s => s.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(s => s.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }
        }
    }
}
