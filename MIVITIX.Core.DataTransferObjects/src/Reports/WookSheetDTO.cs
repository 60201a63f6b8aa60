/*
 * Holds one test line on a worksheet, with its client, order and patient. Sort orders lines by
 * test group first, then by test within the group.
 */
using MIVITIX.Core.DataTransferObjects.Reports.Common;

namespace MIVITIX.Core.DataTransferObjects.Reports
{
    public class WookSheetDTO : LISDTO
    {
        public ClientDTO Client { get; set; }
        public OrderDTO Order { get; set; }
        public PatientDTO Patient { get; set; }
        public int TestId { get; set; }
        public string TestName { get; set; }
        public int TestSort { get; set; }
        public int? WorkSheetId { get; set; }
        public string WorkSheetName { get; set; }
        public int TestGroupSort { get; set; }
        public int Sort
        {
            get
            {
                // Weights the group by 1000, so group 2 with test sort 15 gives 2015. Lines stay
                // grouped only while TestSort stays between 0 and 999.
                return TestGroupSort * 1000 + TestSort;
            }
        }
    }
}
