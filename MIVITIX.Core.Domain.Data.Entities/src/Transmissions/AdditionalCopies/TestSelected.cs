/*
 * Selection state of one Test within an AdditionalCopy, with a level value; the three-argument
 * constructor sets the test Id, level and selection flag, while the parameterless one leaves them
 * at their defaults.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies
{
    public class TestSelected : LISEntity
    {
        public TestSelected(int testId, int level, bool isSelected)
        {
            TestId = testId;
            Level = level;
            IsSelected = isSelected;
        }

        public TestSelected()
        {
        }

        public bool IsSelected { get; set; }
        public int Level { get; set; }
        public virtual int TestId { get; set; }
        public virtual Test Test { get; set; }
        public virtual AdditionalCopy AdditionalCopy { get; set; }
    }
}
