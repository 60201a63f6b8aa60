using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace App.Billing
{
    internal static partial class BillableItemBuilder
    {
        /// <summary>
        /// An order test that hangs directly under the given parent test and is not cancelled.
        /// Parent 0 stands for the top level, i.e. tests without a parent test.
        /// </summary>
        private static bool IsActiveChildTest(M2MOrderTest orderTest, int parentTestId)
        {
            return (orderTest.ParentTestId ?? 0) == parentTestId && !orderTest.Cancelled;
        }

        /// <summary>
        /// An active child of the given parent that is itself a panel: other tests of the same
        /// order hang under it, so its own children are collected one level deeper.
        /// </summary>
        private static bool IsActiveChildTypedTest(M2MOrderTest orderTest, int parentTestId)
        {
            return IsActiveChildTest(orderTest, parentTestId)
                && orderTest.Order.Tests.Any(child => child.ParentTestId == orderTest.TestId);
        }
    }
}
