/*
 * Looks up order tests by test Id with a binary search over a TestId-sorted array, keeping a start
 * index that only moves forward. Ids must be requested in ascending order, since later searches
 * skip everything before the index.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Utils.Billing.BillingRules
{
    public class TestFinder
    {
        private readonly M2MOrderTest[] _orderTests;
        private int _currentIndex;

        public int RemainingTests => _orderTests.Length - _currentIndex - 1;

        public TestFinder(M2MOrderTest[] orderTests)
        {
            _orderTests = orderTests;
        }

        public M2MOrderTest GetTest(Test test)
        {
            if (_currentIndex >= _orderTests.Length)
            {
                return null;
            }

            // A hit leaves the index unchanged, so a repeated Id returns the same order test
            // again.
            var found = Array.BinarySearch(_orderTests, _currentIndex, _orderTests.Length - _currentIndex, new M2MOrderTest { TestId = test.Id }, new M2MTestComparer());

            if (found >= 0)
            {
                return _orderTests[found];
            }
            else
            {
                // A negative result's complement is the insertion point. Searching 5 in Ids [2, 4,
                // 7] gives ~2, so the next search starts at 7.
                _currentIndex = ~found;
                return null;
            }
        }
    }

    internal class M2MTestComparer : IComparer<M2MOrderTest>
    {
        public int Compare(M2MOrderTest x, M2MOrderTest y)
        {
            return x.TestId.CompareTo(y.TestId);
        }
    }
}
