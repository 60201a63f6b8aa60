/*
 * Carries the tests a user picked as event data and defines the test record those events hold.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class TestPickedEventArgs : EventArgs
    {
        public TestPickedEventArgs(IEnumerable<TestDefinition> testPicked)
        {
            TestPicked = testPicked;
        }

        /// <summary>
        /// Only the constructor sets this, and it keeps the sequence as passed, so a lazy query
        /// runs again on each enumeration.
        /// </summary>
        public IEnumerable<TestDefinition> TestPicked { get; private set; }
    }

    internal class TestDefinition : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        public string Name { get; set; }
        public string AlternativeNames { get; set; }
        public string Code { get; set; }
        public string ReferenceLab { get; set; }
        public TestType Type { get; set; }
        /// <summary>
        /// Joins Code and Name with one space, and a null part becomes empty text.
        /// </summary>
        public override string ToString()
        {
            return this.Code + " " + this.Name;
        }
    }
}
