/*
 * Holds internal and report comments attached to an updated result.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class UpdatedResultAdditionalInfoDTO : LISDTO, ICloneable
    {
        public string InternalComments { get; set; }
        public string ReportComments { get; set; }

        /// <summary>
        /// Copies only Id, Active and the two comment strings into a new instance; the return type
        /// is object, so callers must cast.
        /// </summary>
        public object Clone()
        {
            return new UpdatedResultAdditionalInfoDTO
            {
                Id = Id,
                InternalComments = InternalComments,
                ReportComments = ReportComments,
                Active = Active
            };
        }
    }
}
