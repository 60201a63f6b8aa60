/*
 * Event payload that carries a list of lab tests and an index, both set once in the constructor
 * and read-only to handlers.
 */
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal class FilteredTestsEventArgs : EventArgs
    {
        private List<LabTest> filteredTests;
        private int identicalIndex;

        public FilteredTestsEventArgs(IEnumerable<LabTest> tests, int identicalIndex)
        {
            if (tests != null)
            {
                // Copies into a new list, so later additions or removals in the caller's
                // collection do not change this list.
                FilteredTests = new List<LabTest>(tests);
            }
            else
            {
                // A null sequence becomes an empty list, so handlers can enumerate without a null
                // check.
                FilteredTests = new List<LabTest>();
            }
            IdenticalIndex = identicalIndex;
        }

        public List<LabTest> FilteredTests
        {
            get => filteredTests;
            private set => filteredTests = value;
        }

        public int IdenticalIndex
        {
            get => identicalIndex;
            private set => identicalIndex = value;
        }
    }
}
