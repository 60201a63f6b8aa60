using System.Collections.Generic;
using System.Linq;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;

namespace App.Billing
{
    internal partial class TestTreeControl
    {
        /// <summary>
        /// The tests the control holds, as a list.
        /// </summary>
        public List<TreeTestInfo> GetTests()
        {
            return testInfos.ToList();
        }

        /// <summary>
        /// Adds each physician whose Id is not listed yet; the lookup and the physician grid show
        /// the same list.
        /// </summary>
        public void SetPhysicians(List<TreeOrderingPhysicianInfo> physicians)
        {
            foreach (TreeOrderingPhysicianInfo physician in physicians)
            {
                if (!physicianRows.Any(p => p.Id == physician.Id))
                {
                    physicianRows.Add(physician);
                }
            }
        }

        /// <summary>
        /// Removes the physician from the list, and from the tests that carry it, since it can no
        /// longer be chosen.
        /// </summary>
        public void RemovePhysician(int physicianId)
        {
            TreeOrderingPhysicianInfo physician = physicianRows.FirstOrDefault(p => p.Id == physicianId);
            if (physician == null)
            {
                return;
            }

            physicianRows.Remove(physician);
            foreach (TreeTestInfo test in testInfos.Where(t => t.TreeOrderingPhysicianInfo != null && t.TreeOrderingPhysicianInfo.Id == physicianId))
            {
                test.TreeOrderingPhysicianInfo = null;
            }
        }

        /// <summary>
        /// Ids of the tests picked in the tree, the tubes whose labels get printed.
        /// </summary>
        public IEnumerable<int> SelectedTubes => GetFilteredNodes().Select(GetTestId);

        /// <summary>
        /// Empties the control for a new entry: no tests, no physicians.
        /// </summary>
        public void ResetState()
        {
            testInfos.Clear();
            physicianRows.Clear();
            UpdateSummaryText();
        }
    }
}
