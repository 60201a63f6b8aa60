/*
 * Helpers over requisition tests that split a set of tests into confidential and non-confidential
 * ones per client, walk the parent chain within a requisition, and produce sort keys and display
 * names. Parent lookups search only the owning requisition's non-cancelled tests, matching a
 * ParentTestId against TestId.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class RequisitionTestExtension
    {
        /// <summary>
        /// Tests are grouped by their requisition's client, and each group is passed together with
        /// that client's ConfidentialTests to FilterConfidentials; the results of all groups are
        /// concatenated.
        /// </summary>
        public static List<RequisitionTest> GetConfidentials(this IEnumerable<RequisitionTest> RequisitionTests)
        {
            var allConfidentials = new List<RequisitionTest>();
            foreach(var requisitionTestByClient in RequisitionTests.GroupBy(m => m.Requisition.PatientClient))
            {
                var confidentials = requisitionTestByClient.Key.ConfidentialTests.ToList().FilterConfidentials(requisitionTestByClient.ToList());
                allConfidentials.AddRange(confidentials);
            }
            return allConfidentials;
        }

        /// <summary>
        /// Keeps each test that Contains does not find in the confidential list computed from the
        /// same input.
        /// </summary>
        public static List<RequisitionTest> GetNoConfidentials(this List<RequisitionTest> RequisitionTests)
        {
            var confidential = RequisitionTests.GetConfidentials();
            return RequisitionTests.Where(m => !confidential.Contains(m)).ToList();
        }

        public static RequisitionTest Parent(this RequisitionTest self)
        {
            return self.ParentTestId.HasValue == false ? null : self.Requisition.NotCancelledTests().FirstOrDefault(t => t.TestId == self.ParentTestId.Value);
        }
        public static RatioFormula? RatioFormula(this RequisitionTest self)
        {
            return self.Test.RatioFormula == MIVITIX.Core.Shared.Enums.RatioFormula.None ? null : self.Test.RatioFormula;
        }
        /// <summary>
        /// Yields at most two ids: the direct parent's test id, then that parent's own parent id
        /// when the parent is found among the non-cancelled tests; deeper ancestors are never
        /// reached.
        /// </summary>
        public static IEnumerable<int> GetParentIds(this RequisitionTest test)
        {
            if (!test.ParentTestId.HasValue)
                yield break;

            yield return test.ParentTestId.Value;

            var parent = test.Requisition.NotCancelledTests().FirstOrDefault(t => t.TestId == test.ParentTestId.Value);
            if (parent != null && parent.ParentTestId.HasValue)
                yield return parent.ParentTestId.Value;
        }

        /// <summary>
        /// Walks up the chain, comparing each ParentTest id with testId, and stops when a parent
        /// cannot be found among the requisition's non-cancelled tests. A testId of zero or less
        /// returns false at once.
        /// </summary>
        public static bool HasParent(this RequisitionTest ntest, int testId)
        {
            if (testId <= 0)
            {
                return false;
            }

            var test = ntest;
            while (test != null && test.ParentTest != null)
            {
                if (test.ParentTest.Id == testId)
                {
                    return true;
                }

                test = ntest.Requisition.NotCancelledTests().FirstOrDefault(t => t.TestId == test.ParentTest.Id);
            }

            return false;
        }

        public static string RequisitionPhysicianName(this RequisitionTest self)
        {
            return self.PhysicianId == null ? "" : self.Physician.FullName();
        }

        /// <summary>
        /// A missing test group maps to int.MaxValue, so ungrouped tests sort after grouped ones in
        /// ascending order.
        /// </summary>
        public static int TestGroupSort(this RequisitionTest self)
        {
            return self.Test.TestGroup?.OrdinalNumber ?? int.MaxValue;
        }

        /// <summary>
        /// A Sort of zero or less is treated like a missing sort and maps to int.MaxValue, which
        /// places the test last.
        /// </summary>
        public static int TestSort(this RequisitionTest self)
        {
            return self.Test.Sort > 0 ? self.Test.Sort : int.MaxValue;
        }

        public static string Name(this RequisitionTest self)
        {
            return string.IsNullOrEmpty(self.Test.ShortName) == false ? self.Test.ShortName : string.IsNullOrEmpty(self.Test.Name) == false ? self.Test.Name : string.Empty;
        }
    }
}
