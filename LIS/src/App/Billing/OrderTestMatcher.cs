/*
 * Finds microbiology tests that occur in two orders with the same TestId but whose final or
 * preliminary results do not match, and asks the user to confirm those pairs. Both enumerators
 * read each order's single, not-pending micro tests and pair tests with equal TestId. They keep a
 * pair only when AreTestsDifferent returns false, which happens when the results differ. Each
 * yielded tuple holds the first order, first test, second order and second test.
 * ConfirmUnmatchedResults takes a list of such tuples, drops repeated pairs and lists them in a
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using LIS.Properties;

namespace App.Billing
{
    internal static class OrderTestMatcher
    {
        /// <summary>
        /// Yields one tuple for each mismatched test pair between order and each entry of orders.
        /// If a TestId occurs in several tests of one order, every combination is yielded. The work
        /// runs lazily, only while the result is enumerated.
        /// </summary>
        internal static IEnumerable<Tuple<Order, Test, Order, Test>> EnumerateOrderTestPairs(Order order,
            List<Order> orders)
        {
            // Materialized once so the query is not rerun for every order in the outer loop.
            var m2mOrders = order.SingleNotPendingMicroTests().ToList();
            foreach (var o in orders)
            {
                var m2mOrders0 = o.SingleNotPendingMicroTests().ToList();
                foreach (var m2mOrder in m2mOrders)
                {
                    foreach (var m2mOrder0 in m2mOrders0)
                    {
                        // The TestId check skips the deep result comparison for unrelated tests.
                        if (m2mOrder.TestId == m2mOrder0.TestId && !AreTestsDifferent(m2mOrder, m2mOrder0))
                        {
                            yield return new Tuple<Order, Test, Order, Test>(m2mOrder.Order, m2mOrder.Test, m2mOrder0.Order, m2mOrder0.Test);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like EnumerateOrderTestPairs for a single test. Only the first test in each order
        /// with targetTest's TestId is checked, so each order yields at most one tuple.
        /// </summary>
        internal static IEnumerable<Tuple<Order, Test, Order, Test>> EnumerateTestPairs(M2MOrderTest targetTest,
            List<Order> orders)
        {
            foreach (var o in orders)
            {
                var m2mOrder0 = o.SingleNotPendingMicroTests().FirstOrDefault(e => e.TestId == targetTest.TestId);
                if (m2mOrder0 != null && !AreTestsDifferent(targetTest, m2mOrder0))
                {
                    yield return new Tuple<Order, Test, Order, Test>(targetTest.Order, targetTest.Test, m2mOrder0.Order, m2mOrder0.Test);
                }
            }
        }

        /// <summary>
        /// Returns false at the first difference between results and true when every check passes.
        /// It also returns true when the TestIds differ, so callers match TestId before calling it.
        /// </summary>
        internal static bool AreTestsDifferent(M2MOrderTest m2mOrder, M2MOrderTest m2mOrder0)
        {
            if (m2mOrder.TestId != m2mOrder0.TestId) return true;
            // When NullComparer rejects either the final or the preliminary result pair, the tests
            // count as mismatched.
            if (!m2mOrder.MicrobiologyFinalResult.NullComparer(m2mOrder0.MicrobiologyFinalResult, it => true) ||
                !m2mOrder.MicrobiologyPreliminaryResult.NullComparer(m2mOrder0.MicrobiologyPreliminaryResult, it => true)) 
                return false;

            //Check Organism
            if (m2mOrder.MicrobiologyFinalResult != null && m2mOrder0.MicrobiologyFinalResult != null)
            {
                // The organism lists are compared through IsEqual with the lambda below. If any
                // organism pair fails the lambda, the results count as mismatched.
                if (!m2mOrder.MicrobiologyFinalResult.Organisms.ToList().IsEqual(
                    m2mOrder0.MicrobiologyFinalResult.Organisms.ToList(),
                    (e, other) =>
                    {
                        if (e.OrganismId == other.OrganismId)
                        {
                            if (e.CultureQuantity.NullComparer(other.CultureQuantity))
                            {
                                // Once NullComparer has passed, a null CultureQuantity on e is
                                // accepted. Otherwise the quantity ids must be equal.
                                if (e.CultureQuantity == null|| e.CultureQuantity.Id == other.CultureQuantity.Id)
                                {
                                    return e.M2MAntibioticM2MOrganismMicrobiologyFinalResults.ToList().IsEqual(
                                        other.M2MAntibioticM2MOrganismMicrobiologyFinalResults.ToList(),
                                        (antibiotic, otherAntibiotic) =>
                                    {
                                        if (antibiotic.Antibiotic.NullComparer(otherAntibiotic.Antibiotic))
                                        {
                                            if (antibiotic.Antibiotic == null ||
                                                antibiotic.Antibiotic.Id == otherAntibiotic.Antibiotic.Id)
                                            {
                                                // Dosage, MIC and interpretation must all be equal.
                                                // For example, the same antibiotic with a different
                                                // MIC makes the organism, and so the whole result,
                                                // mismatch.
                                                if (antibiotic.Dossage == otherAntibiotic.Dossage &&
                                                    antibiotic.Mic == otherAntibiotic.Mic &&
                                                    antibiotic.InterpretationType == otherAntibiotic.InterpretationType)
                                                {
                                                    return true;
                                                }
                                            }
                                        }

                                        return false;
                                    },
                                        list => list.Count == 0);
                                }
                            }
                        }
                        return false;
                    })) return false;
            }

            // Preliminary findings are compared only when both tests carry a preliminary result.
            if (m2mOrder.MicrobiologyPreliminaryResult != null && m2mOrder0.MicrobiologyPreliminaryResult != null)
            {
                if (!m2mOrder.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.ToList().IsEqual(
                    m2mOrder0.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.ToList(),
                    (e, other) =>
                    {
                        if (e.CultureQuantity.NullComparer(other.CultureQuantity))
                        {
                            if (e.CultureQuantity == null || e.CultureQuantity.Id == other.CultureQuantity.Id)
                            {
                                // Findings match only when the culture quantities agree and the
                                // FindingId is equal.
                                return e.FindingId == other.FindingId;
                            }
                        }
                        return false;
                    })) return false;
            }
            return true;
        }


        /// <summary>
        /// Returns true without showing a dialog when changes is empty.
        /// </summary>
        internal static bool ConfirmUnmatchedResults(List<Tuple<Order, Test, Order, Test>> changes)
        {
            if (changes.Any())
            {
                var dialog = new ConfirmListDialog
                {
                    MessageText = Resources.NotMatchResults
                };
                var notMatch = new List<Tuple<Order, Test, Order, Test>>();
                // The Where predicate fills notMatch while AddItems enumerates, so a tuple equal
                // under UnorderedPairComparer to an earlier one is listed once. Each line reads
                // first order code, second order code, test name, e.g. "A1-B2-Culture".
                dialog.AddItems(changes.Where(it =>
                {
                    if (notMatch.Contains(it, new UnorderedPairComparer())) return false;
                    notMatch.Add(it);
                    return true;
                }).Select(e =>
                    string.Format("{0}-{1}-{2}", e.Item1.CodeValue, e.Item3.CodeValue, e.Item2.Name)));
                // Only DialogResult.Yes confirms; any other dialog result returns false.
                return WinFormsHelpers.ShowDialogTracked(dialog, null) == DialogResult.Yes;
            }
            return true;
        }
    }
}
