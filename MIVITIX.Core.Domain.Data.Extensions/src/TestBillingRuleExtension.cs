/*
 * Helpers for a billing rule that covers a range of test counts. They measure how far a count is
 * from the range start, check whether a count falls inside the range, and turn the rule's
 * semicolon-separated test type codes into TestType values.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class TestBillingRuleExtension
    {
        public static int GetDistance(this TestBillingRule self, int testCount)
        {
            // Distance is from FromTestCount only. For example, From 10 and a count of 7 give 3.
            return Math.Abs(self.FromTestCount - testCount);
        }

        public static List<TestType> GetTestTypes(this TestBillingRule self)
        {
            string[] values = self.TestTypesValue?.Split(';');
            // A null TestTypesValue means the rule applies to all five types. An empty string
            // splits into one empty element instead, which matches no case and returns an empty
            // list.
            if (values == null || values.Length == 0)
            {
                return new List<TestType>
                {
                    TestType.Microbiology,
                    TestType.Economic,
                    TestType.Cytology,
                    TestType.BloodBank,
                    TestType.Molecular
                };
            }

            List<TestType> testTypes = new List<TestType>();
            foreach (string s in values)
            {
                // Codes outside "1" to "5" are skipped without error, and repeated codes add
                // repeated entries. For example, "1;4;9" yields Microbiology and BloodBank.
                switch (s)
                {
                    case "1":
                        testTypes.Add(TestType.Microbiology);
                        break;
                    case "2":
                        testTypes.Add(TestType.Economic);
                        break;
                    case "3":
                        testTypes.Add(TestType.Cytology);
                        break;
                    case "4":
                        testTypes.Add(TestType.BloodBank);
                        break;
                    case "5":
                        testTypes.Add(TestType.Molecular);
                        break;
                }
            }

            return testTypes;
        }

        public static bool FulFillTestCount(this TestBillingRule self, int testCount)
        {
            // Both bounds are inclusive. With From 5 and To 10, counts 5 and 10 both fulfill the
            // rule.
            return testCount >= self.FromTestCount && testCount <= self.ToTestCount;
        }
    }
}
