/*
 * Records one test's selection state for an additional copy: IsSelected, Level and TestId, plus Id
 * and Active from the entity.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;

namespace MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies
{
    [Serializable]
    public class TestSelectedDTO : LISDTO
    {
        public TestSelectedDTO()
        {
        }

        public TestSelectedDTO(TestSelected t)
        {
            Id = t.Id;
            IsSelected = t.IsSelected;
            Level = t.Level;
            TestId = t.TestId;
            Active = t.Active;
        }

        public bool IsSelected { get; set; }

        public int Level { get; set; }

        public int TestId { get; set; }

        /// <summary>
        /// The entity constructor never sets this, so it stays null until a caller fills it.
        /// </summary>
        public string TestName { get; set; }
    }
}
