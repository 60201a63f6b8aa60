/*
 * Turns one node of the test tree into an OrderedTest and appends it to the builder's Orders list.
 * Most fields are copied from the node's test data. TestId comes from the node's Name,
 * ParentTestId from the parent node's Name, and Level from the depth passed in.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class TestTreeControl : UserControl
    {
        private sealed partial class LoadContext
        {
            public bool IsFirst;

            public int Position;
        }

        private sealed partial class TestOrderBuilder
        {
            /// <summary>
            /// Adds exactly one order per call and always returns WalkCommand.Continue, whatever
            /// the node holds.
            /// </summary>
            internal WalkCommand AddTestOrder(TreeNode treeNode, TreeNode parentNode, int level)
            {
                List<OrderedTest> orders = Orders;
                // The node's Name must hold an integer, since int.Parse throws otherwise, and in
                // that case nothing is added to Orders.
                OrderedTest order = new OrderedTest
                {
                    Id = TreeNodeExtensions.GetTestData(treeNode).Id,
                    TestId = int.Parse(treeNode.Name),
                    TestName = TreeNodeExtensions.GetTestData(treeNode).TestName,
                    TestCode = TreeNodeExtensions.GetTestData(treeNode).TestCode,
                    PlacerOrderNumber = TreeNodeExtensions.GetTestData(treeNode).PlacerOrderNumber
                };
                // A null parent marks a top-level test and gives a null ParentTestId; a parent
                // named "105" gives 105.
                order.ParentTestId = parentNode == null ? null : int.Parse(parentNode.Name);
                order.DocumentIds = TreeNodeExtensions.GetTestData(treeNode).DocumentIds;
                order.OrderingPhysicianId = TreeNodeExtensions.GetTestData(treeNode).OrderingPhysicianId;
                order.OrderingPhysicianFullName = TreeNodeExtensions.GetTestData(treeNode).OrderingPhysicianFullName;
                order.ReferenceLab = TreeNodeExtensions.GetTestData(treeNode).ReferenceLab;
                order.LimitedCoverage = TreeNodeExtensions.GetTestData(treeNode).LimitedCoverage;
                order.EnteredManually = TreeNodeExtensions.GetTestData(treeNode).EnteredManually;
                order.Level = level;
                order.TestType = TreeNodeExtensions.GetTestData(treeNode).TestType;
                order.Canceled = TreeNodeExtensions.GetTestData(treeNode).Canceled;
                order.CanceledComments = TreeNodeExtensions.GetTestData(treeNode).CanceledComents;
                order.ConfirmatoryMedicationOwnerId = TreeNodeExtensions.GetTestData(treeNode).ConfirmatoryMedicationIdOwner;
                order.BillingType = TreeNodeExtensions.GetTestData(treeNode).BillingType;
                // Orders keeps the order in which calls arrive, and duplicate tests are not
                // filtered out.
                orders.Add(order);
                return WalkCommand.Continue;
            }
        }
    }
}
