/*
 * Holds the confirmation details recorded for a critical result: specimen integrity, labeling, the
 * confirmation reason and comments.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class CriticalResultInfoDTO : LISDTO, ICloneable
    {
        public string SpecimenIntegrity { get; set; }

        public bool ProperlyLabeled { get; set; }

        public ResultConfirmationReason ConfirmationReason { get; set; }

        public string Comments { get; set; }

        /// <summary>
        /// Builds a new instance that copies Id, Active and the four fields above; the strings are
        /// shared, which is harmless because strings are immutable.
        /// </summary>
        public object Clone()
        {
            return new CriticalResultInfoDTO()
            {
                Id = this.Id,
                SpecimenIntegrity = this.SpecimenIntegrity,
                ProperlyLabeled = this.ProperlyLabeled,
                ConfirmationReason = this.ConfirmationReason,
                Comments = this.Comments,
                Active = this.Active
            };
        }
    }
}
