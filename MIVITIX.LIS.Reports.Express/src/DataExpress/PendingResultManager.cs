/*
 * Builds one PendingResultViewModel per order, listing the names of tests that still await
 * results, split into alpha, standard, micro, pathology and toxicology groups. The constructor
 * maps every order right away through GetPendingResultViewModel, which calls GetPendingNames once
 * per group with the order's not-cancelled tests. ToList then returns the built list as a
 * non-generic IList.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aoe;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels;


namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    public class PendingResultManager
    {
        /// <summary>
        /// One row per order (PendingResultBuilder); the standard region (Level2) lists the tests of the normal type.
        /// </summary>
        public PendingResultManager(IEnumerable<Order> items)
        {
            // Must be assigned before the next line, because ToList runs GetPendingNames at once
            // and its default branch, which serves Level2, reads this array.
            _testTypesToFilter = new[] { TestType.Normal };
            _pendingResultViewModels = items.Select(GetPendingResultViewModel).ToList();
        }

        public IList ToList()
        {
            // The cast succeeds because the field holds a List<T>, and callers receive that same
            // list instance.
            return (IList)_pendingResultViewModels;
        }
        
        #region Fields

        private readonly IList<PendingResultViewModel> _pendingResultViewModels;
        private TestType[] _testTypesToFilter;

        #endregion Fields

        #region Private Methods

        private string GetPendingNames(IEnumerable<M2MOrderTest> testOrders, ResultLevel resultLevel)
        {
            // Turns the sequence into an array once, so that Any and the later filtering do not
            // enumerate the source twice. An array that is passed in is used as it is.
            var orderedTestOrders = testOrders as M2MOrderTest[] ?? testOrders.ToArray();
            
            if (!orderedTestOrders.Any()) return string.Empty;

            System.Func<M2MOrderTest, bool> testTypePredicate;

            switch (resultLevel)
            {
                case ResultLevel.Level0:
                    // Level0 selects by result type rather than test type, so a Normal test with
                    // an alpha result is listed here and under Level2.
                    testTypePredicate = x => x.Test.ResultType == ResultType.Alpha;

                    break;
                
                case ResultLevel.Level1:
                    testTypePredicate = x => x.Test.Type == TestType.Microbiology;
                    
                    break;

                case ResultLevel.Level3:
                    testTypePredicate = x => x.Test.Type == TestType.Pathology;
                    break;
                
                case ResultLevel.Level4:
                    testTypePredicate = x => x.Test.Type == TestType.Toxicology || x.Test.Type == TestType.DrugMonitoring;
                    
                    break;

                default:
                    testTypePredicate = x => _testTypesToFilter.Contains(x.Test.Type);
                    break;
            }
            
            // Applies the shared filter first: the test must be active, must not be an Organism or
            // Antibiotic, and must have no result. The level's predicate is applied after that.
            // Each test uses its short name when one is set, otherwise its full name; for example,
            // "CBC" and a test named "Glucose" with no short name give "CBC, Glucose".
            return string.Join(", ", orderedTestOrders.Where(x => x.Active && x.Test.Type != TestType.Organism && x.Test.Type != TestType.Antibiotic && !x.HasResult()).Where(testTypePredicate).Select(y => string.IsNullOrEmpty(y.Test.ShortName)? y.Test.Name : y.Test.ShortName));
        }
        
        private PendingResultViewModel GetPendingResultViewModel(Order order)
        {
            var pendingResult = new PendingResultViewModel
            {
                Client  = ClientInfoManager.Get(order),
                Patient = PatientInfoManager.Get(order),
                Order   = OrderInfoManager.Get(order, null),

                PendingAlphaResults      = GetPendingNames(order.NotCancelledTests(), ResultLevel.Level0),
                PendingStandardResults   = GetPendingNames(order.NotCancelledTests(), ResultLevel.Level2),
                PendingMicroResults      = GetPendingNames(order.NotCancelledTests(), ResultLevel.Level1),
                PendingPathologyResults  = GetPendingNames(order.NotCancelledTests(), ResultLevel.Level3),
                PendingToxicologyResults = GetPendingNames(order.NotCancelledTests(), ResultLevel.Level4)
            };

            return pendingResult;
        }
        #endregion Private Methods
    }
}
